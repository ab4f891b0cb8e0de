/*
 * Ends a boss scene on a timer. Start reports the boss code to CtrScore; after delay seconds the
 * code is reset to 0 and boss 21 plays its end trigger, and five seconds later bossdir is set to 2
 * and the object destroys itself.
 */
using UnityEngine;

public class endBoss : MonoBehaviour
{
    public int bosBoCuot;

    public static endBoss instance { get; set; }
    Animator aniBOss;
    float timerStartAni;
    float timerEndAni;
    public float delay;
    public int MabosIsThis;
    public GameObject offdich;
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        aniBOss = GetComponentInChildren<Animator>();
        CtrScore.InsCtrScore.MaTenboss(MabosIsThis);
    }

   
    void Update()
    {
        timerStartAni += Time.deltaTime;
        if (timerStartAni > delay)
        {
            // Runs every frame after the delay, so the trigger and the reset repeat until
            // destruction.
            if (MabosIsThis == 21) { aniBOss.SetTrigger("end_24"); }
            CtrScore.InsCtrScore.MaTenboss(0);
            timerEndAni += Time.deltaTime;
            if (timerEndAni > 5)
            {
                bosstraMap();
            }
        }
    }
    void bosstraMap()
    {
        TileManager_tha.bossdir = 2;
        Destroy(gameObject);
    }
    public void offdich_(){ offdich.SetActive(false); }
    public void ondich_() { offdich.SetActive(true); }
}
