/*
 * Serializable data for one map entry: label, picture, unlock text, star sprite and click event.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class Infor_Map
{
    public string nameSoMap;
    public Sprite ImageMap;
    public string info_Un;
    public Sprite namSao;
    public Button.ButtonClickedEvent Click_Map;
}
