using UnityEngine;

public class BaoveHpEme : MonoBehaviour
{
    public int PosProtec25Hp;
    // Start is called before the first frame update
    void Start()
    {
        PosProtec25Hp = GetComponent<AutoWeapBos>().LayChild;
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
            transform.GetChild(PosProtec25Hp).gameObject.SetActive(false);
        }
    }
}
