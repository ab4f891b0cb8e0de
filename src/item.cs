/*
 * Serializable shop item: name, price, sprite, bought flag and click event.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class item
{
   public string name;
   public string price;
   public Sprite ImagerIsbuy;
   public bool isBuy;
   public Button.ButtonClickedEvent thinToDo;
}
