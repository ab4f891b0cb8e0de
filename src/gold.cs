/*
 * Serializable data for one gold offer: price, amount, type, image, bought flag, click event.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable] 
public class gold
{
    public string price_usd;
    public string sl_Gold;
    public string LoaiGold;
    public Sprite ImageGr;
    public bool isBuyG;
    public Button.ButtonClickedEvent ClickGold;
}
