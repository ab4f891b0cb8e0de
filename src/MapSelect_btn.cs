/*
 * Holds the UI references shown on one map selection button.
 */
using UnityEngine;
using UnityEngine.UI;
public class MapSelect_btn : MonoBehaviour {
public Button Btn_MapSelect;
public Image Imager_map;
public Text temSoMap;
public Text Done;
public Text Open;
public Text info_Unclock;
public Image namSaoImg;
	
}
