using UnityEngine;

public class BaoveHpEme : MonoBehaviour
{
    public int PosProtec25Hp;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Shows the child just past the weapon groups while HP is under 25%.
        if(GetComponent<ememy>().Phantram_Hp < 25f)
        {
            PosProtec25Hp = GetComponent<AutoWeapBos>().LayChild;

            transform.GetChild(PosProtec25Hp).gameObject.SetActive(true);
        }      
        else
        {
            // PosProtec25Hp stays 0 until HP first drops below 25%, so until then this hides child
            // 0.
            transform.GetChild(PosProtec25Hp).gameObject.SetActive(false);
        }
    }
}
