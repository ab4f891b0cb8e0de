/*
 * Trails "PlayerWipe" at the combined offset changerPos + Pos_Kc + posSinCos. It sweeps sideways
 * between two x limits and bobs in z. It removes itself once the boss object found in Start no
 * longer exists.
 */
using UnityEngine;

public class Ai_Nhom : MonoBehaviour
{
    public bool autoTraiphai;
    public float changeSpeedxy = .25f;
    GameObject target;
    GameObject targetBoss;
    Vector3 tagerPos;
    public Vector3 changerPos;
    public Vector3 Pos_Kc;
    public Vector3 posSinCos;
    public float vertical;
    public float rateDong;
    public float tagerSpeedZ;
    public Vector3 speedchung;
    public float sautime;
    public float tienvePlay;
    float demtime;
    float swichCongTru;

    void Start()
    {
        // Random.Range(0, 2) on ints returns 0 or 1, so each sweep range has a 50% chance.
        autoTraiphai = Random.Range(0, 2) == 0;
        swichCongTru = changeSpeedxy;
        target = GameObject.Find("PlayerWipe");
        // Unity's == null is true for a destroyed object, so Update notices when the boss is
        // destroyed. It also treats a failed lookup here the same way.
        targetBoss = GameObject.Find("BoxBos/17B_UF440(Clone)");
    }

    void Update()
    {
        if (Time.timeScale == 0) return;
        if (targetBoss == null)
        {
            // Destroy takes effect at the end of the frame, so bosAttack still runs once more.
            Destroy(this.gameObject);
        }

        bosAttack();

    }
    void bosAttack()
    {
        // The limits are tested against the previous frame's position, tagerPos.x. With true, the
        // sweep runs between -15 and 5; with false, between -5 and 15.
        if (autoTraiphai)
        {
            if (tagerPos.x > 5f)
            {
                swichCongTru = -changeSpeedxy;
            }
            if (tagerPos.x < -15f)
            {
                swichCongTru = changeSpeedxy;
            }
        }
        else if (!autoTraiphai)
        {
            if (tagerPos.x > 15f)
            {
                swichCongTru = -changeSpeedxy;
            }
            if (tagerPos.x < -5f)
            {
                swichCongTru = changeSpeedxy;
            }
        }
        // Multiplying by 60 makes changeSpeedxy a per-frame step at 60 fps: 0.25 gives 15 units
        // per second.
        changerPos.x += swichCongTru * Time.deltaTime * 60f;
        // Accumulates a sine term, so the z offset swings back and forth over time.
        posSinCos.z += Mathf.Sin(Time.realtimeSinceStartup * vertical) * rateDong * Time.deltaTime;
        tagerPos = Vector3.Lerp(gameObject.transform.position, target.transform.position + changerPos + Pos_Kc + posSinCos, Time.deltaTime * tagerSpeedZ);
        transform.position = tagerPos;
        return;
    }




}
