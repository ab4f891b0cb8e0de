using System.Collections;
using UnityEngine;

/// <summary>
/// The player's side of a touch with an enemy, on "PlayerWipe" beside cubeMove; it also holds the
/// plane choice and the boosts. The player takes hits only while its collider is on: dis_Player
/// turns it off for the menu, death and invulnerability, en_Player turns it back on. The shield is
/// the "Protection" child, on while it is active.
/// </summary>
public class PChamDich : MonoBehaviour
{
    public static PChamDich InsPChamDich { get; set; }
    /// <summary>
    /// One plane per entry; child n of a plane is the weapon for CtrScore.SwichWepon n.
    /// </summary>
    public GameObject[] checkCharacter;
    /// <summary>
    /// The plane in play, taken from CtrScore.receiveIndex when Play is pressed.
    /// </summary>
    public int indexSelect;
    public bool winBoss;
    public GameObject objProtect;

    Collider vaCham;
    cubeMove playMove;

    void Awake()
    {
        InsPChamDich = this;
        vaCham = GetComponent<Collider>();
        playMove = GetComponent<cubeMove>();
    }

    /// <summary>
    /// receiveIndex is static, so a reloaded map shows and flies the plane chosen before.
    /// </summary>
    void Start()
    {
        SelectPhico(CtrScore.receiveIndex);
        indexSelect = CtrScore.receiveIndex;
    }

    /// <summary>
    /// Menu browsing: shows plane soPhico alone and makes it the plane unlock_Phico and XatNhanBuy
    /// key off.
    /// </summary>
    public void SelectPhico(int soPhico)
    {
        CtrScore.receiveIndex = soPhico;
        for (int i = 0; i < checkCharacter.Length; i++)
        {
            checkCharacter[i].SetActive(i == soPhico);
        }
    }

    /// <summary>
    /// The Play button, shown by unlock_Phico only for an owned plane: the plane shown flies, and
    /// CtrScore starts the round on its next Update.
    /// </summary>
    public void BtnPlay()
    {
        indexSelect = CtrScore.receiveIndex;
        CtrScore.startGame = 2;
    }

    public void en_Player()
    {
        vaCham.enabled = true;
    }

    public void dis_Player()
    {
        vaCham.enabled = false;
    }

    /// <summary>
    /// An enemy ramming the player costs a life and hurts the enemy; so does an enemy shell whose
    /// own script takes no life (moviDanSamacIII and rocketSamacEme take it themselves). With the
    /// shield on, the shield takes the ram instead (ememy.chamProtestM).
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        ememy dich = other.GetComponent<ememy>();
        if (dich != null && !objProtect.activeSelf)
        {
            xulCham2();
            dich.chamPhicoM();
        }
        else if (!objProtect.activeSelf && (other.GetComponent<Rocket2>() || other.GetComponent<chamTruSmIII>()
            || other.GetComponent<ScaleAuto>() || other.GetComponent<danHit17>()))
        {
            CtrScore.InsCtrScore.AddChamPlayer(-1);
        }
    }

    /// <summary>
    /// A satellite, or an enemy, reached the player itself: a life lost, then the short
    /// invulnerability of CtrScore.AddBatTu while lives remain.
    /// </summary>
    public void xulCham2()
    {
        CtrScore.InsCtrScore.AddChamPlayer(-1);
        if (CtrScore.InsCtrScore.HpPlay > 0)
        {
            CtrScore.InsCtrScore.AddBatTu();
        }
    }

    /// <summary>
    /// caseProtect 1 puts the shield on; 2, a satellite breaking on it, takes it off.
    /// </summary>
    public void IsProtect(int caseProtect)
    {
        objProtect.SetActive(caseProtect == 1);
    }

    /// <summary>
    /// Bought with BuyProtect or picked up from a "Box_protect" box.
    /// </summary>
    public void En_Protect()
    {
        IsProtect(1);
    }

    /// <summary>
    /// Toggles the 2x speed: on from 1, off from 2. The chase camera keeps up at the same factor.
    /// </summary>
    public void En_Speed2x()
    {
        if (playMove.itemSpeed == 1)
        {
            playMove.itemSpeed = 2;
            forCam2.speed2xCam = 2;
            AudioManager.InsTance.SpeedAudio(CtrScore.InsCtrScore.clip2X_on);
        }
        else
        {
            En_Speed2xOff();
        }
    }

    public void En_Speed2xOff()
    {
        playMove.itemSpeed = 1;
        forCam2.speed2xCam = 1;
        AudioManager.InsTance.SpeedAudio(CtrScore.InsCtrScore.clip2X_off);
    }

    /// <summary>
    /// One more life, bought with Btn_AddHp or picked up from a "Box_hp" box.
    /// </summary>
    public void Add_Hp()
    {
        CtrScore.InsCtrScore.AddChamPlayer(1);
    }

    /// <summary>
    /// TileManager_tha sets the player's collider to a solid one while the boss of map 19 is out,
    /// and back to a trigger once it is beaten.
    /// </summary>
    public void MessIstriger(bool isTri)
    {
        vaCham.isTrigger = isTri;
    }

    /// <summary>
    /// After a paid continue: 3 s without taking hits, the seconds left shown by ScoreDisplay.
    /// </summary>
    public void BatTu_3s()
    {
        StartCoroutine(BatTu(3));
    }

    IEnumerator BatTu(int timeLui)
    {
        dis_Player();
        while (timeLui > 0)
        {
            ScoreDisplay.InsDisplay.Up_DisplayBatTu(timeLui);
            yield return new WaitForSeconds(1f);
            timeLui--;
        }
        ScoreDisplay.InsDisplay.Up_DisplayBatTu(0);
        en_Player();
    }
}
