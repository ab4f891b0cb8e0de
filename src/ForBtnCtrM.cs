/*
 * Holds the button, texts and images for one gold purchase entry.
 */
using UnityEngine;
using UnityEngine.UI;
public class ForBtnCtrM : MonoBehaviour {
public Button Btn_Prfab;
public Text Sl_Gold;
public Text price_USD;
public Text Loai_Gold;
public Image gold_Imager;
public GameObject Lock_Imager;
}
