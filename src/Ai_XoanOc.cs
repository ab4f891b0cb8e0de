/*
 * Moves only in z. The object eases toward the "PlayerWipe" z plus ememyPos.z, and after delay
 * seconds ememyPos.z drops by Z_EmeLui every frame.
 */
using UnityEngine;

public class Ai_XoanOc : MonoBehaviour
{
    GameObject target;
    Vector3 tagerPos;
    public Vector3 ememyPos;
    public float tocDoFollowZ;
    public float Z_EmeLui;
    float nextEnemy;
    float delayWait, delay = 4f;
    public bool ememyAlow;
    bool onlyone;

    void Start()
    {
        target = GameObject.Find("PlayerWipe");
        
    }

    void Update()
    {
        if (!ememyAlow)
        {
            // onlyone is reset whenever itemSpeed is not 2, so each return to 2 halves delay again
            // and multiplies the speed by 1.5 again. For example, delay goes 4, 2, 1.
            if (cubeMove.InscubeMove.itemSpeed == 2f)
            {
                if (!onlyone)
                {
                    delay /= 2f;
                    tocDoFollowZ *= 1.5f;
                    onlyone = true;
                    
                }
            }
            else
            {
                onlyone = false;
            }
            delayWait += Time.deltaTime;
            if (delayWait >= delay)
            {

                ememyPos.z += -Z_EmeLui;
            }

            tagerPos = Vector3.Lerp(gameObject.transform.position, target.transform.position + ememyPos, Time.deltaTime * tocDoFollowZ);
            // x and y stay where they are.
            transform.position = new Vector3(transform.position.x, transform.position.y,tagerPos.z);
        }
    }

}
