/*
 * Moves an object by two independent switches checked every unpaused frame: isDich24a lerps it
 * toward "PlayerWipe" plus an offset whose z shrinks over time, changing only y and z, and
 * isDich24 translates it along its local y and z with speeds that grow once it is low. Both may
 * run in the same frame.
 */
using UnityEngine;

public class Ai_ufi24 : MonoBehaviour
{
    public float moviTransZ;
    public float moviTransY;
    public bool isDich24;
    public bool isDich24a;

    GameObject target;
    Vector3 tagerPos;
    public Vector3 changerPos;
    public float tocDoXY;
    public float speedtime = 5f;

    // Start is called before the first frame update
    void Start()
    {
        target = GameObject.Find("PlayerWipe");
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale == 0)
        {
            return;
        }
        bos24_Atack();
    }


    void bosAttack()
    {
        // With speedtime 5 the z offset falls 4 units per second.
        changerPos.z += -0.8f * Time.deltaTime * speedtime;
        tagerPos = Vector3.Lerp(this.gameObject.transform.position, target.transform.position  + changerPos , Time.deltaTime * this.tocDoXY);
        transform.position = new Vector3(transform.position.x, tagerPos.y, tagerPos.z);
    }

    void bos24_Atack()
    {
        if (isDich24a)
        {
            bosAttack();
        }

        if (isDich24)
        {
            transform.Translate(0, moviTransY * Time.deltaTime, moviTransZ * Time.deltaTime);
            // At height 8 or below, each frame adds 0.2 to moviTransY and 0.25 to moviTransZ while
            // moviTransY is under 3, plus 0.1 to moviTransZ while it is at most 12.
            if (transform.position.y <= 8)
            {
                if (moviTransY < 3)
                {
                    moviTransY += 0.2f;
                    moviTransZ += 0.25f;
                }
                if (moviTransZ <= 12)
                {
                    moviTransZ += 0.1f;
                }
            }
        }
    }
}
