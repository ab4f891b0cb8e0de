using UnityEngine;

/// <summary>
/// Chase camera that follows target at an offset, faster as player speed rises.
/// </summary>
public class forCam2 : MonoBehaviour
{
    public Transform target;
    public Vector3 vitrisaoCam;                       //Vi tri cho Cam2 theo doi obj

    public float SpeedCammera;                        //Toc độ xoay cam
    public float AutoUpSpeed;
    public static float speed2xCam;
    float startTime;
    public float t;
    public float ofsetPos                   //Điểm bù khoi luc dau khi cam bam muc tran vuoc theo dõi vació trí obj
    ,UpPoscer
    ,downPoscer;

    public Vector3
         cam25do
        , velocity = Vector3.zero;
    public float uptocdo = 1f;

    public cubeMove layPosPlay; 
    Transform posPlay;                      //Lay vi tri obj

    Vector3 khoangC;
    Vector3 diChuyenZ;
    Vector3 lastPlayerPosition;

    void Start()
    {
        speed2xCam = 1;
        khoangC.z = transform.position.z - target.position.z - 8;
    }
    void Update()
    {
        
    }

    void LateUpdate()
    {
        // Skipped while paused so the camera does not drift.
        if (Time.timeScale == 0){ return; }
        // With PlayerSpeed * LvUpSpeed of 12 the follow factor is 1.
        AutoUpSpeed = cubeMove.InscubeMove.PlayerSpeed * cubeMove.InscubeMove.LvUpSpeed / 12f;
        transform.position = Vector3.Lerp(transform.position, target.position + vitrisaoCam, speed2xCam * SpeedCammera * AutoUpSpeed * Time.deltaTime * 0.25f);

        Quaternion rotation = Quaternion.LookRotation(target.transform.position - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * (SpeedCammera / 4));
    }
}
