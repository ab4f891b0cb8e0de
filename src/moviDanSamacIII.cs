using UnityEngine;

/// <summary>
/// Spinning enemy shell that arms after a fifth of its life and explodes when its life ends or its
/// hp runs out.
/// </summary>
public class moviDanSamacIII : MonoBehaviour {

    //Note ghi nhớ cấu trúc paraTrungDan nằm trong cùng un con này là chuẩn
    public GameObject paraNoDan; //nổ khi kích nước đen
    public int hpDan;           //Máu đạn cũng đc vì playercó hiệu ứng di chuyển
    public float speedBay;                  //Di chuyển
    public float AutoUpDanSpeed;            //Tự động tăng tốc theo PlayerSpeed
    public float uyLucNo;              //Uy lực nổ bảo hiểm trường hợp thưòng
    public float timeLife;              //thời gian sống viên đạn
    public float xoayNguoc = 1;       //Nếu xoay quá chậm hoặc đã bị Enable false
    float delayNo;                      //thời gian nổ

    void Start()
    {
        AutoUpDanSpeed = (cubeMove.InscubeMove.PlayerSpeed * cubeMove.InscubeMove.LvUpSpeed * cubeMove.InscubeMove.itemSpeed) / 20;
    }
    void Awake()
    {
        
    }

    void Update()
    {      
        // With AutoUpDanSpeed 1 the shell moves at speedBay; at 0 it still moves at half.
        transform.Translate(0, 0, (speedBay * (AutoUpDanSpeed+1)/2) * Time.deltaTime);
        // Rotation is per frame, not scaled by time.
        transform.Rotate(0, 0, speedBay* 0.75f* xoayNguoc);  //Hiệu ứng xoay   
        if (delayNo <= timeLife) { delayNo += Time.deltaTime;
            // Collider is enabled once a fifth of timeLife has passed, e.g. 0.4 s of a 2 s life.
            if (!transform.GetComponent<CapsuleCollider>().enabled && delayNo >= timeLife/5) {
                transform.GetComponent<CapsuleCollider>().enabled = true;
            }
        }
        else
        {
            Instantiate(paraNoDan, transform.position, paraNoDan.transform.rotation);
            transform.GetComponent<CapsuleCollider>().radius = 1.8f; // Bom nổ ưu tiên collide lớn nhất
            delayNo = -1;
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "DanDich" || coll.tag == "BosCon" || coll.tag == "Dich" || coll.tag == "BossDich") { return; } //Tự ăn nhau ko huy
     
            if (coll.name == "Box_protect(Clone)") { return; }
        if (coll.name == "Box_speed2x(Clone)") { return; }
        if (coll.name == "Box_hp(Clone)") { return; }
        if (coll.tag == "phico2ong3")
        {
            // Hitting this tag costs the player once and forces the shell to explode next frame.
            CtrScore.InsCtrScore.AddChamPlayer(-1);
            hpDan = 1;
        }
        hpDan--; //truhp enemy
        // Setting timeLife to 0 makes the next Update take the explode branch.
        if (hpDan <= 0) { timeLife = 0; }
        
    }
}
