/*
 * On any trigger entry, pushes the Ai_followZ target on the same object further along z by kcRaXa,
 * which is 12 by default.
 */
using UnityEngine;

public class DayRaXa : MonoBehaviour
{ 
    public int kcRaXa =12;
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other) 
    {
          GetComponent<Ai_followZ>().ememyPos.z += kcRaXa;
        Debug.Log("is vang ra ruo");
    }
    public void vangxa()
    {
    }
}
