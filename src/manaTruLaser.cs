/*
 * Once the attached Ai_followZ's delayWait reaches timeCho, clears its setXz each frame;
 * hieuUngHuy spawns prefabNo at this object's position.
 */
using UnityEngine;

public class manaTruLaser : MonoBehaviour
{
    VeTinhDich ememy_;                                                                
    Ai_followZ AiZ_;
    public GameObject prefabNo;
    void Start()
    {
        AiZ_ = GetComponent<Ai_followZ>();
    }

    void Update()
    {
       
        if (AiZ_.delayWait >= AiZ_.timeCho)
        {
            AiZ_.setXz = false;            
        }
       
    }
    //Boss13
    public void hieuUngHuy()
    {
        Instantiate(prefabNo,transform.position,prefabNo.transform.rotation);
    }
}
