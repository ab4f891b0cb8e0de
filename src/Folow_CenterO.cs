using UnityEngine;

public class Folow_CenterO : MonoBehaviour
{
     public float speed_folow;

    /// <summary>
    /// Holds only data here. No behaviour uses it in this class.
    /// </summary>
    public Vector3 ememyPos;
    void Start()
    {
         
    }

    // Update is called once per frame
    void Update()
    {

    }
}
