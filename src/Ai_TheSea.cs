/*
 * Tracks the HP percentage of its ememy component. For each 10% lost, it shows the next child
 * object and hides the previous one. While the player's HP is 0 or less, the current child is
 * hidden, and it is shown again afterwards. While alive, the object only starts following
 * "PlayerWipe" + ememyPos after timeDelay seconds. Once dead, it follows slowly and spins.
 */
using UnityEngine;

public class Ai_TheSea : MonoBehaviour
{
    GameObject target;
    public Vector3 tagerPos;
    public Vector3 ememyPos;
    public float tocDoFollowZ;
    float timerun;
    float radomX;
    float radomY;
    float radomZ;
    public ememy hpHienTai;
    public float hpTong;
    public float PhantramHp;
    GameObject BoCuc_child;
    int luuMaBC;
    float timeDelay = 4f;
    bool disble;
    float IndexPhanTram = 10f;
    int MaChild;

    void Start()
    {
        hpHienTai = GetComponent<ememy>();
        // Whatever HP the object has at Start counts as 100%, and every later percentage is
        // divided by it.
        hpTong = hpHienTai.HpEmemy;
        target = GameObject.Find("PlayerWipe");
        radomX = Random.Range(-0.2f, 0.2f);
        radomY = Random.Range(-0.4f, 0.4f);
        radomZ = Random.Range(-0.25f, 0.25f);


    }

    void Update()
    {
        if (GetComponent<ememy>().HpEmemy > 0)
        {
            if (CtrScore.InsCtrScore.HpPlay > 0)
            {
                if (disble == false)
                {
                    HpPhanTram();
                }
                else
                {
                    // This is the first frame the player's HP is back above zero. The stored child
                    // is reshown, and the percentage check resumes next frame.
                    disble = false;
                    BoCuc_child = gameObject.transform.GetChild(luuMaBC).gameObject;
                    BoCuc_child.SetActive(true);
                }

            }
            else
            {
                disble = true;
                BoCuc_child = gameObject.transform.GetChild(luuMaBC).gameObject;
                BoCuc_child.SetActive(false);
            }

            // timerun only counts while alive, so the object stays still for its first four
            // seconds.
            timerun += Time.deltaTime;
            if (timerun > timeDelay)
            {
                tagerPos = Vector3.Lerp(gameObject.transform.position, target.transform.position + ememyPos, Time.deltaTime * tocDoFollowZ);
                transform.position = new Vector3(tagerPos.x, tagerPos.y, tagerPos.z);
            }
        }
        else
        {
            // The slow follow speed replaces tocDoFollowZ for good.
            tocDoFollowZ = .3f;
            tagerPos = Vector3.Lerp(gameObject.transform.position, target.transform.position + ememyPos, Time.deltaTime * tocDoFollowZ);
            transform.position = new Vector3(tagerPos.x, tagerPos.y, tagerPos.z);
            transform.Rotate(radomX, radomY, radomZ);
        }

    }


    /// <summary>
    /// Example: hpTong 200 and HP 170 give 85%. Since 100 − 85 = 15 ≥ 10, IndexPhanTram becomes 20
    /// and child 1 is shown. Only one step runs per frame, so a large drop advances one child per
    /// frame until it catches up.
    /// </summary>
    public void HpPhanTram()
    {
        PhantramHp = hpHienTai.HpEmemy * 100f / hpTong;
        if (PhantramHp <= 0) return;

        if (100f - PhantramHp >= IndexPhanTram)
        {
            IndexPhanTram += 10f;
            MaChild++;
            Ctrl_BoCuc(MaChild);
            if (MaChild == 4)
            {
                tocDoFollowZ = .8f;
            }
        }

        // Between 90% and 100% exclusive, this re-activates the stored child. At exactly 100%,
        // nothing is touched.
        if (PhantramHp > 90f && PhantramHp < 100f)
        {
            Ctrl_BoCuc(0);

        }


    }

    /// <summary>
    /// Index 0 means "reshow the current child". The current index is a no-op. Any other index
    /// hides the stored child, then shows the new one and remembers it. luuMaBC starts at 0, and
    /// each index must exist as a child or GetChild fails.
    /// </summary>
    public void Ctrl_BoCuc(int maBoCuc)
    {
        if (maBoCuc == 0)
        {
            BoCuc_child = gameObject.transform.GetChild(luuMaBC).gameObject;
            BoCuc_child.SetActive(true);
            return;
        }
        if (maBoCuc == luuMaBC)
        {
            return;
        }
        BoCuc_child = gameObject.transform.GetChild(luuMaBC).gameObject;
        BoCuc_child.SetActive(false);
        luuMaBC = maBoCuc;
        BoCuc_child = gameObject.transform.GetChild(luuMaBC).gameObject;
        BoCuc_child.SetActive(true);

    }
}
