/*
 * Moves the player forward at a constant rate while steering it sideways and vertically with
 * physics forces. Steering comes from the joystick inside a Boundary box. Update builds the input
 * direction and translates along local z. FixedUpdate clamps the position, tilts the body from its
 * velocity, zeroes steering that pushes into a wall, then applies the force. Trigger events and
 * the boss methods rewrite the shared bounds and the forward multiplier. When the tile index reads
 * 9, a forward raycast also lowers the camera while a specific gate is ahead.
 */
using UnityEngine;

[System.Serializable]
public class Boundary
{
    /// <summary>
    /// The x and y limits are read both by the position clamp and by the wall checks in dis_Xoay.
    /// The z limits are not read by the code here.
    /// </summary>
    public float xMin, xMax, yMin, yMax, zMin, zMax;
    public static int DoanHam;
}

public class cubeMove : MonoBehaviour
{
    public CtrScore trisPlayer;
    public Boundary bound;
    Rigidbody controller;
    public GameObject DisEnEmemyBot;
    public GameObject DisEnEmemyTop;
    public GameObject mesegerRight;
    public GameObject mesegerLest;
    forCam2 posCam;
    /// <summary>
    /// Set in Awake, so it refers to the last cubeMove that woke.
    /// </summary>
    public static cubeMove InscubeMove { get; set; }
    // Use this for initialization
    void Start ()
    {
        controller = GetComponent<Rigidbody>();
        // Start reads the field initializers, so by default the angular cap is 5 and the drag is 5
        // / 2 = 2.5, unless the inspector changes them.
        controller.maxAngularVelocity = termnalRotaSpeed;
        controller.drag = dragSpeed / 2;
        posCam = Camera.main.GetComponent<forCam2>();
    }
    private void Awake()
    {
        InscubeMove = this;
    }

    public float tile;
    public Vector3 dir;
    public Joystick joyst;
    public GameObject[] TagetBoss;
    public Vector3 Khoangcach;
    int napBoss;
    public Vector3 RotationOffset;
    float loopBoss = 1;
    void Update()
	{
        dir.x = Input.GetAxis("Horizontal");
        dir.y = Input.GetAxis("Vertical");
        // These replace the axis reads above. The joystick methods already return the same axes
        // when no drag is active.
        dir.x = joyst.Horizontal();
        dir.y = joyst.Vertical();
        // A quarter of the vertical input also pushes along z, so steering up adds forward force.
        dir.z = joyst.Vertical() / 4;
        if (dir.magnitude > 1)
        {
            // Only inputs longer than 1 are normalized, so a diagonal cannot outpush a straight
            // move.
            dir.Normalize();
        }
        
        // Forward speed is the product of the multipliers. It defaults to 5 * 1 * 1 * 1 = 5 units
        // per second and drops to 2 while loopBoss is 0.4.
        transform.Translate(0, 0, PlayerSpeed * LvUpSpeed * itemSpeed * loopBoss * Time.deltaTime);    //Tinh Di Chuyen Cho Player 
        EnableEmemy();
        if(TileManager_tha.InsTile_tha.lastRefabsIdenx == 9)
        {
            raycast_Obj();
        }
    }
    
public float TotalSpeed = 5, PlayerSpeed = 5, SpeedLatCanh = 2, dragSpeed = 5, LvUpSpeed=1, itemSpeed =1, termnalRotaSpeed =5;
 float timewait;
    void FixedUpdate()
    {
        
            // The Rigidbody position is clamped to the box in x and y, while z is taken from the
            // transform.
            controller.position = new Vector3(Mathf.Clamp(controller.position.x, bound.xMin, bound.xMax), 
                                                            Mathf.Clamp(controller.position.y, bound.yMin, bound.yMax), transform.position.z);
        // Tilt follows velocity. With tile = 10 and velocity.x = 3, yaw is about 8.6 degrees and
        // roll is -60 degrees.
        controller.rotation = Quaternion.Euler(controller.velocity.y * -tile / 3, controller.velocity.x * tile / 3.5f, controller.velocity.x * -tile * SpeedLatCanh);
        // The wall check must run before capNhatVitriPlay so the zeroed components never reach
        // AddForce.
        dis_Xoay();
        capNhatVitriPlay();
    }
 
    void dis_Xoay()         //Tinh Stop khi Di Chuyen Player Cham Tuong
    {
        // The margins are 0.5 above yMin, 2 below yMax and 1 from each x limit. With x in -12..12,
        // pushing right stops at x = 11 or more.
        if(transform.position.y <= bound.yMin + 0.5f && dir.y <= 0)
        {
            
            dir.y = 0;
        }
        if(transform.position.y >= bound.yMax -2 && dir.y >= 0)
        {
            dir.y = 0;
        }
        if(transform.position.x <= (bound.xMin) + 1 && dir.x <=0) 
        {
            dir.x = 0;
        }
        if (transform.position.x >= (bound.xMax) - 1 && dir.x >=0)
        {
            dir.x = 0;
        }
    }


    void capNhatVitriPlay()
    {
        // The force scales with TotalSpeed, which the slider can change at runtime.
        controller.AddForce(dir * TotalSpeed);      //Tinh Capnhap Di chuyen Player
    }

    public void playToCeter()
    {
        // Narrows movement to x from -1 to 1 and y from 8 to 10, and cuts forward speed to 0.4 of
        // normal.
        bound.xMin = -1;
        bound.xMax = 1;
        bound.yMax = 10;
        bound.yMin = 8;
        loopBoss = 0.4f;
        
    }
    public void rePlayToCeter()
    {
        // Restores the wide box, including yMin, which the trigger exit path leaves unchanged.
        bound.xMin = -12;
        bound.xMax = 12;
        bound.yMax = 22f;
        bound.yMin = 4f;
        loopBoss = 1;
    }


    /// vi tri trong ham
    private void OnTriggerEnter(Collider other)
    {
        // Entering or leaving a collider tagged "ham" swaps between the narrower and wider boxes.
        if(other.tag == "ham")
        {
            viTriTrongham();
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "ham")
        {
            viTriRaham();
            Debug.Log("da out ham");
        }
    }

    void viTriTrongham()
    {
        // Only xMin, xMax and yMax change here, so yMin keeps its current value.
        bound.xMin = -7;
        bound.xMax = 7;
        bound.yMax = 16;
    }
    void viTriRaham()
    {
        bound.xMin = -12;
        bound.xMax = 12;
        bound.yMax = 22;
    }


    void EnableEmemy()
    {
        // Each object is switched every frame from a fixed world threshold, not from the bounds.
        // The thresholds are y 5 and y 18 for the enemy groups, and x -10 and x 10 for the
        // messages.
        if (transform.position.y <= 5)
        {
            DisEnEmemyBot.SetActive(false);
        }
        else
        {
            DisEnEmemyBot.SetActive(true);
        }


        if (transform.position.y <= 18)
        {
            DisEnEmemyTop.SetActive(true);
        }
        else
        {
            DisEnEmemyTop.SetActive(false);
        }



        if (transform.position.x <=  -10)
        {
            mesegerLest.SetActive(true);
        }
        else
        {
            mesegerLest.SetActive(false);
        }



        if (transform.position.x >= 10)
        {
            mesegerRight.SetActive(true);
        }
        else
        {
            mesegerRight.SetActive(false);
        }
    }

    /// <summary>
    /// Sets the steering force directly; there is no range check.
    /// </summary>
    public void SiderCtrlSpeed(float volSiderCtr)
    {
        TotalSpeed = volSiderCtr;

    }
    void raycast_Obj()
    {
        // 1 << 8 is 256, and inverting it makes the ray hit every layer except layer 8.
        int layer_my = 1 << 8;
        layer_my = ~layer_my;
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward)
            , out hit, Mathf.Infinity, layer_my))
        {

            // The match is on the exact instantiated object name, including the "(Clone)" suffix.
            if(hit.collider.name == "GateSup_09(Clone)")
            {
                
                posCam.vitrisaoCam.y =0.5f;
                // Hitting the gate lowers the camera and restarts the delay before it rises again.
                timewait = 0;
            }
            else
            {
                cameReturn();
            }
        
        }
        else
        {
            cameReturn();
        }



    }

    void cameReturn()
    {
        // The camera returns only after more than 2.5 seconds of frames spent away from the gate.
        // The timer then stays above 2.5 until the gate is hit again, so later calls restore it at
        // once.
        if (timewait > 2.5)
        {
            posCam.vitrisaoCam.y = 2.5f;
        }
        else
        {
            timewait += Time.deltaTime;
        }    }

}
