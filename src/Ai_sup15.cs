/*
 * Keeps an object at offset ememyPos from an anchor chosen by supYZX, lerping a fraction deltaTime
 * * tocDoFollowZ of the gap each frame while its ememy component has HpEmemy above 0. Without that
 * component, or once HP is gone, the offset drifts each frame by small random x and z steps and
 * height is frozen.
 */
using UnityEngine;

public class Ai_sup15 : MonoBehaviour
{
    public GameObject target;

    Vector3 tagerPos;
    public  Vector3 ememyPos;

    public float tocDoFollowZ;

    float khoanCachZ;

    public int supYZX;
    // Start is called before the first frame update
    void Start()
    {
        // Values 1 to 4 pick an anchor by name; any other value keeps the target set in the
        // Inspector.
        if(supYZX == 1)
        {
            target = GameObject.Find("CubeY");
        }else if(supYZX == 2)
        {
            target = GameObject.Find("CubeZ");
        }
        else if (supYZX == 3)
        {
            target = GameObject.Find("CubeX");
        }
        else if (supYZX == 4)
        {
            target = GameObject.Find("CubeZ2");
        }

        // Float Random.Range includes both ends, so the z drift is -0.6 to 0.1 per frame, mostly
        // negative.
        radomX = Random.Range(-0.12f, 0.12f);
        radomZ = Random.Range(-0.6f, 0.1f);
    }

    float radomX;
    float radomZ;
    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale == 0)
        {
            return;
        }
        if (GetComponent<ememy>() != null && GetComponent<ememy>().HpEmemy > 0)
        {
            tagerPos = Vector3.Lerp(this.gameObject.transform.position, target.transform.position + ememyPos, Time.deltaTime * tocDoFollowZ);
            transform.position = new Vector3(tagerPos.x, tagerPos.y , tagerPos.z);
        }
        else
        {   ememyPos.x += radomX;
            ememyPos.z += radomZ;
            tagerPos = Vector3.Lerp(this.gameObject.transform.position, target.transform.position + ememyPos, Time.deltaTime * tocDoFollowZ);
            transform.position = new Vector3(tagerPos.x, transform.position.y, tagerPos.z);
        }
    }

    /// <summary>
    /// Measures from the parent's z and pushes the offset forward by 2 at 20 or less, back by 0.4
    /// at 80 or more.
    /// </summary>
    void KCach_z()
    {
        khoanCachZ = transform.parent.position.z - target.transform.position.z;
        if (khoanCachZ <= 20f)
        {
            ememyPos.z += 2; 
        }
        else if (khoanCachZ >= 80f)
        {
            ememyPos.z -= 0.4f;
        }
    }
}
