/*
 * On entering any trigger not tagged Boundary, spawns enffet at its own position with the prefab's
 * rotation, then destroys itself.
 */
using UnityEngine;

public class TruDen : MonoBehaviour {

    public GameObject enffet;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Boundary")
        {
            return;
        }
        Instantiate(enffet, this.gameObject.transform.position, enffet.transform.rotation);
        Destroy(this.gameObject);
    }
}
