/*
 * On entering a trigger with one of the listed enemy or laser tags, spawns enffet_HamDa at the
 * other collider's position; Boundary hits are ignored.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class chamHamDa : MonoBehaviour {
    public GameObject enffet_HamDa;
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Boundary")
        {
            return;
        }
        if (other.tag == "BossDich" || other.tag == "Dich" || other.tag == "LaserWhite" ||
            other.tag == "LaserRed" || other.tag == "LaserGreen" || other.tag == "phico2ong3")
        {

            // Adding this offset back to transform.position gives exactly the other object's
            // position.
            Vector3 worldPos = other.transform.position - gameObject.transform.position;
            Instantiate(enffet_HamDa, transform.position + worldPos, transform.rotation);
        }
    }
  
}
