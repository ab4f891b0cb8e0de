/*
 * Holds the UI references for a gold purchase entry and shares the last-awakened instance through
 * a static property.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
public class ForBtnCtrMenu : MonoBehaviour {
public Button Btn_Prfab;
public Text Sl_Gold;
public Text price_USD;
public Text Loai_Gold;
public Image gold_Imager;
public GameObject Lock_Imager;
/// <summary>
/// Each Awake overwrites this property, so with several instances it points at the one that woke
/// last.
/// </summary>
public static ForBtnCtrMenu InsForBtn { get; set; }
private void Awake()
    {
       
        InsForBtn = this;
    }
    void Start ()
    {
    
    }
	public void capNhatGia()
    {
       
      
    }

    /// <summary>
    /// Calls capNhatGia once, after waiting time_Wait seconds of scaled game time.
    /// </summary>
    IEnumerator doicapnhat(float time_Wait)
    {
        yield return new WaitForSeconds(time_Wait);
        capNhatGia();
    }
	

}
