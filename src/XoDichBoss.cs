/*
 * Holds boss prefabs and spawns one on request. Start appends every GameObject under the Resources
 * path "DichPrefab/LoadBoss" to listBoss, after any entries already set in the inspector.
 * InstantiateEmemy uses its code both as the list index and to pick a spawn point and rotation.
 * Each spawned boss is parented under boxBos, and codes not tested below spawn nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class XoDichBoss: MonoBehaviour {
    [HideInInspector]
    public Vector3 SetingPos = new Vector3(0, 0, 0);

    public Transform certerO;
    public Transform enemyTranf;
    public Transform posboss21;   
    public Transform posboss19;
    public Transform vitri06;
    public Transform posbossSmIII;
    public Transform posBos12;
    public GameObject boxBos;

    [SerializeField]
    public List<GameObject> listBoss;

    void Start () {
        GameObject[] prefabs = Resources.LoadAll<GameObject>("DichPrefab/LoadBoss");
        foreach (GameObject prefab in prefabs)
        {
            listBoss.Add(prefab);
        }
    }
	
    /// <summary>
    /// maBos must be below listBoss.Count, or indexing throws ArgumentOutOfRangeException. The
    /// tested codes are disjoint, so a call spawns at most one boss.
    /// </summary>
    public void InstantiateEmemy(int maBos) {
     
        if(maBos == 1 || maBos == 4 || maBos == 6 || maBos == 10 || maBos == 9)
        {
            // Places the boss 180 units from certerO along z and 3 up, facing as this spawner.
            Vector3 pos = new Vector3(0, 3f, 180);
            GameObject YouObject = Instantiate(listBoss[maBos], certerO.position + pos, transform.rotation);
            YouObject.transform.parent = boxBos.transform;

        }

        if(maBos == 2)
        {
            Vector3 pos = new Vector3(0, 0, -180);
            GameObject YouObject = Instantiate(listBoss[maBos], enemyTranf.position + pos, enemyTranf.rotation);
            YouObject.transform.parent = boxBos.transform;

        }
        
        if(maBos == 17)
        {
            // The integer Random.Range excludes its upper bound, so x lies in -188..187 and z in
            // 225..299. For example, the result could be vitri06 plus (-40, 20, 250).
            Vector3 pos = new Vector3(Random.Range(-188,188), 20, Random.Range(225, 300));
            GameObject YouObject = Instantiate(listBoss[maBos], vitri06.position + pos, vitri06.rotation);
            YouObject.transform.parent = boxBos.transform;            

        }

        if(maBos == 7 || maBos == 18)
        {
            Vector3 pos = new Vector3(0, -8, 0);
            GameObject YouObject = Instantiate(listBoss[maBos], vitri06.position + pos, vitri06.rotation);
            YouObject.transform.parent = boxBos.transform;

        }

        if(maBos == 19)
        {
            GameObject YouObject = Instantiate(listBoss[maBos], posboss19.position, posboss19.rotation);
            YouObject.transform.parent = boxBos.transform;

        }

        if(maBos == 21)
        {
            GameObject YouObject = Instantiate(listBoss[maBos], posboss21.position, posboss21.rotation);
            YouObject.transform.parent = boxBos.transform;

        }

        if (maBos == 12 || maBos == 15)
        {
            Vector3 pos = new Vector3(0, 3f, 180);
            // Same point as codes 1, 4, 6, 9 and 10, but facing as posBos12.
            GameObject YouObject = Instantiate(listBoss[maBos], certerO.position + pos, posBos12.rotation);
            YouObject.transform.parent = boxBos.transform;

        }

        if(maBos == 26 || maBos == 13 || maBos == 22)
        {
            GameObject YouObject = Instantiate(listBoss[maBos], enemyTranf.position, enemyTranf.rotation);
            YouObject.transform.parent = boxBos.transform;

        }

        if(maBos == 28)
        {
            GameObject YouObject = Instantiate(listBoss[maBos], posbossSmIII.position, posbossSmIII.rotation);
            YouObject.transform.parent = boxBos.transform;
        }

        
    }

}
