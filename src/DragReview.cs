/*
 * Turns the object about the vertical axis while the mouse drags over it, including in edit mode.
 */
using UnityEngine;
[ExecuteInEditMode]
public class DragReview : MonoBehaviour
{
   
    float rotX;
    float rotSpeed = 500f;
    void Start()
    {
        
    }
     void OnMouseDrag() 
     {
          // Rotate takes degrees, so one unit of Mouse X turns the object 500 × Deg2Rad, about 8.7
          // degrees.
          rotX = Input.GetAxis("Mouse X") * rotSpeed * Mathf.Deg2Rad;
          transform.Rotate(Vector3.down, rotX);
     }

    
}
