using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns one CumEme copy two seconds after start.
/// </summary>
public class thaCum : MonoBehaviour
{
    public GameObject CumEme;
    public Transform PosCumEme;
    public Vector3 pos_Add;
    public bool xoCumEme;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(delaythacum(2));
    }

    // Update is called once per frame
    void Update()
    {


    }
    public void xoCumOnly()
    {
        // xoCumEme guards against a second spawn; setting it in the Inspector beforehand stops the
        // spawn entirely.
        if (xoCumEme == false)
        {
            Instantiate(CumEme, PosCumEme.transform.position + pos_Add, PosCumEme.transform.rotation);
            xoCumEme = true;
        }
    }
    IEnumerator delaythacum(int sau2s)
    {
        yield return new WaitForSeconds(sau2s);
        xoCumOnly();
    }
}
