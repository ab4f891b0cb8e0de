/*
 * Caches this object's Rigidbody in Start, then reacts to trigger entries by the other collider's
 * tag: Boundary returns at once, and of the remaining tags only Rocket, LineLaserRender and
 * LaserRed log a message.
 */
using UnityEngine;

public class AddComponectByCs : MonoBehaviour {
    public Rigidbody Rigi;
	// Use this for initialization
	void Start () {
        // Overwrites any value assigned to the public field in the Inspector, and stays null if no
        // Rigidbody is attached.
        Rigi = GetComponent<Rigidbody>();
	}

    // Update is called once per frame
    void Update()
    {
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Boundary")
        {
            return;
        }
        else
        {
            // These are separate ifs rather than else-if, so every tag check runs, and the empty
            // ones do nothing.
            if (other.tag == "cuaHam")
            {
            
            }
            if (other.tag == "phico2ong3")
            {

            }
            if (other.tag == "Protection")
            {

            }
            if (other.tag == "Rocket")
            {
                Debug.Log("Rocket test thanh cong ");
 
            }
            if (other.tag == "LineLaserRender")
            {
                 
                Debug.Log("LineLaserRende ");
            }
            if (other.tag == "LaserRed")
            {
                Debug.Log("LaserRed ");
            
            }
            if (other.tag == "LaserGreen")
            {
              
            }
            if (other.tag == "LaserWhite")
            {
             
            }
        }
    }


}
