using UnityEngine;

/// <summary>
/// Enemy bolt: moves forward, spawns a surface effect, then destroys itself.
/// </summary>
public class moveLaseEme : MonoBehaviour {

    public static moveLaseEme InsLucDan { get; set; }
    //Note ghi nhớ cấu trúc paraTrungDan nằm trong cùng un con này là chuẩn
    public GameObject paraTrungDan; //Khi va chạm ra hiệu ứng tùy vật thể
    public GameObject paraTrungNuoc; //Khi va chạm ra hiệu ứng tùy vật thể
    public GameObject paraNoDat; //Khi va chạm ra hiệu ứng tùy vật thể
    public GameObject paraNoCat; //Khi va chạm ra hiệu ứng tùy vật thể
    public GameObject paraNoDa; //Khi va chạm ra hiệu ứng tùy vật thể
    public GameObject la_Thong; //Khi va chạm ra hiệu ứng tùy vật thể
    public GameObject la_Cau;

    public float uyLuc;                         //Uy lực thông số
    public float speed;                         //Tốc độ lase
    int kt;
    public float AutoUpDanSpeed;                //Tự động tăng tốc theo PlayerSpeed
    Vector3 posLech = new Vector3(0, 0, 0);
   
    bool ischam;
    public float timeDead;      //Thời gian destroy viên đạn

    void Start()
    {
        // Speed scales with player speed; PlayerSpeed * LvUpSpeed of 20 gives 1.
        AutoUpDanSpeed = (cubeMove.InscubeMove.PlayerSpeed * cubeMove.InscubeMove.LvUpSpeed) / 20;
    }
    void Awake()
    {
        InsLucDan = this;
        //Destroy huy trôi nổi khi ko trúng mục tiêu
        Destroy(gameObject, timeDead);
    }

    void Update()
    {
        transform.Translate(0,0,speed* AutoUpDanSpeed * Time.deltaTime);     
    }

    void OnTriggerEnter(Collider coll)
    {
        // Enemy-side objects let the bolt pass through.
        if (coll.tag == "BossDich" || coll.tag == "Dich" || coll.tag == "ProtectBoss") { return; } //Tự ăn nhau ko huy
        if (coll.tag == "Boundary") { Destroy(gameObject); }
        // ischam ensures only one surface effect per bolt.
        if (coll.gameObject.tag == "nuoc" && paraTrungNuoc != null && !ischam){ ischam = true; Instantiate(paraTrungNuoc, transform.position + posLech, paraTrungNuoc.transform.rotation); }
        if (coll.gameObject.tag == "NenDat" || coll.tag == "NuiSamacIII")
        { if (paraNoDat != null && !ischam) { ischam = true; Instantiate(paraNoDat, transform.position, gameObject.transform.rotation); } }

        if (coll.gameObject.tag == "NenCat") { if (paraNoCat != null && !ischam) { ischam = true; Instantiate(paraNoCat, transform.position, paraNoCat.transform.rotation); } }
        if (coll.gameObject.tag == "TanDa")
        { if (paraNoDa != null) { Instantiate(paraNoDa, transform.position, paraNoDa.transform.rotation); } if (paraNoCat != null && !ischam) { ischam = true; Instantiate(paraNoCat, transform.position, paraNoCat.transform.rotation); } }
        if (coll.gameObject.tag == "CayThong" && !ischam) { ischam = true; Instantiate(la_Thong, transform.position, la_Thong.transform.rotation); }
        
        //Ko manh hơn boss
        if (coll.tag == "CayCau")
        {
            huydanisCham();
            return;
        }
        // Any other collider also destroys the bolt.
        huydanisCham();
    }
    void huydanisCham()
    {
        ischam = true;
        Instantiate(paraTrungDan, transform.position + posLech, paraTrungDan.transform.rotation);
        Destroy(gameObject);
    }
    void KiTra(string nameObj)
    {
        if (kt <= 3) { kt++; }
        else { Debug.Log("cham " + nameObj + " kt " + kt); }
    }
}
