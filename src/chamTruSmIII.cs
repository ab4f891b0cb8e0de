/*
 * Any trigger except Boundary spawns enffet at this object's position with the prefab's rotation,
 * then destroys this object.
 */
using UnityEngine;

public class chamTruSmIII : MonoBehaviour {
    public GameObject enffet;
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Boundary")
        {
            return;
        }
        Instantiate(enffet, gameObject.transform.position + new Vector3(0f, 0f, 0f), enffet.transform.rotation);
        Destroy(gameObject);
    }
}
