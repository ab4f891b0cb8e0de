/*
 * While the mouse drags over this object's collider, pushes its Rigidbody along the camera's right
 * and up axes in proportion to mouse movement.
 */
using UnityEngine;

public class Swipe : MonoBehaviour
{
    public GameObject theCam;
    public float speedX;
    public float speedY;
    public float nguoc;

    private float giohanX;
    private void OnMouseDrag()
    {
        GetComponent<Rigidbody>().AddForce(theCam.transform.right * Input.GetAxis("Mouse X") * speedX, ForceMode.VelocityChange);
        // Horizontal motion is a mass-independent velocity change, while vertical motion is an
        // impulse, so heavier bodies move less vertically.
        GetComponent<Rigidbody>().AddForce(theCam.transform.up * Input.GetAxis("Mouse Y") * speedY, ForceMode.Impulse);
    }
    void Update()
    {
      
    }
}
