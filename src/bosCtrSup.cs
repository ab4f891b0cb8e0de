/*
 * Boss helper that activates child objects by index, spawns the roiChay and fireBos prefabs as
 * children at its own pose, and swaps the renderer's shared material. Awake stores the instance in
 * the static InsAiSup, so that property returns the most recently awakened one.
 */
using UnityEngine;
using UnityEngine.UI;


public class bosCtrSup : MonoBehaviour {
    public static bosCtrSup InsAiSup { get; set; }
    public Material[] material;
    public GameObject objRendMateri;
    public GameObject roiChay;
    public GameObject fireBos;
    private Renderer rend;
    GameObject child_childBos;
    private int SoLenght;
    public int CheckingSo;
    public int soHinh;
    private float isWait;
    public float timeWaitChekso = 3f;

    void Start()
    {
        rend = objRendMateri.GetComponent<Renderer>();
        rend.enabled = true;
    }

    void Awake()
    {
        InsAiSup = this;
    }

    public void CtrlSupClas1(int child_1)
    {
        child_childBos = gameObject.transform.GetChild(child_1).gameObject;
        child_childBos.SetActive(true);
    }

    public void CtrlSupClas2(int child, int sup_Child)
    {
        // Both indices must exist under this object or GetChild throws.
        child_childBos = gameObject.transform.GetChild(child).transform.GetChild(sup_Child).gameObject;
        child_childBos.SetActive(true);
    }

    public void CtrlSupCon()
    {
        GameObject river_1 = Instantiate(roiChay, transform.position, transform.rotation);
        river_1.transform.parent = gameObject.transform;

        if (rend != null)
        {
            // material must hold at least two entries.
            rend.sharedMaterial = material[1];
        }
        else
        {
            Debug.Log("rend : redering null" + rend);
        }
    }

    public void AddBosFire(int typeBos)
    {
        GameObject fire_1 = Instantiate(fireBos, transform.position, transform.rotation);
        fire_1.transform.parent = gameObject.transform;

    }


}
