/*
 * Flickers the LineRenderer on this object by giving both ends a new random alpha each frame.
 */
using UnityEngine;

public class LineColosChange : MonoBehaviour
{
    LineRenderer lineRend;
    public float alpha;
    public Color startChange = Color.white;
	public Color endChange = new Color32(101, 0, 0,255);
    
    void Start()
    {
         lineRend = gameObject.GetComponent<LineRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Both ends share the same alpha, from 0.5 to 2, while keeping their own colour: white at
        // the start and dark red at the end.
        alpha = Random.Range(.5f, 2f);
        Color c1 = startChange;
         c1.a = alpha;
        
        Color c2 = endChange;
        c2.a = alpha;
        lineRend.SetColors(c1,c2);
    }
}
