/*
 * Follows playMove while keeping the offset the two had at start.
 */
using UnityEngine;

public class ForCamera : MonoBehaviour
{
    public Transform playMove;
    public float speed;
    public float Pos_y;
    public Vector3 offset =new Vector3(0f,0f,0f);
    // Start is called before the first frame update
    void Start()
    {
        offset = transform.position - playMove.transform.position; 
    
    }
    void Update() 
    {
        // Moves a fraction speed of the remaining gap each frame; Lerp clamps that fraction, so 1
        // snaps to the target and 0 never moves.
        transform.position = Vector3.Lerp(transform.position,playMove.position+offset,speed);
    }
      
}
