/*
 * Blinks a UI Image or Text by toggling between two colors every ColorRate seconds. The mode comes
 * from the first true flag among xanhLo, green, Red, RedText and ImageApha. swichColor starts at
 * 0, so the first tick uses each method's else color. With AutoDisable set, every enable starts a
 * countdown that deactivates the object after timeLife seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Color_BtnChager : MonoBehaviour {

    public float ColorRate;
    float nextColor;
    int swichColor;
    public bool xanhLo;
    public bool green;
     public bool Red;
     public bool RedText;
     public bool ImageApha;
     
     public bool AutoDisable;
     public float timeLife = 1;
    
   
    private void OnEnable() {
        if(AutoDisable == true){
          StartCoroutine(AutoOff(timeLife));

        }
    }
    void Update () {
        if (Time.time > nextColor)
        {
            // Time.time keeps advancing while the object is inactive, so after an inactive spell
            // longer than ColorRate the first Update ticks at once.
            nextColor = Time.time + ColorRate;
            if(xanhLo == true)
            changerColor();
            else if(green == true)
            changerColorG();
            else if(Red == true)
            changerColorR();
             else if(RedText == true)
            changerColorR_Text();
            else if(ImageApha == true)
            changerApha_Imager();
        }
	}
   void  changerColor () {
       if(swichColor == 1){
         GetComponent<Image>().color = new Color32(43, 177, 210, 95);
         swichColor = 0;
       }else{
       GetComponent<Image>().color = new Color32(122, 238, 255, 255);
       swichColor = 1;
       }
    }
    void  changerColorG () {
    }
    /// <summary>
    /// Red mode keeps pure red and only toggles alpha between 255 and 0.
    /// </summary>
    void  changerColorR () {
        if(swichColor == 1){
           GetComponent<Image>().color = new Color32(255, 0, 0, 255);
         swichColor = 0;
       }else{
         GetComponent<Image>().color = new Color32(255, 0, 0, 0);
           swichColor = 1;
       }
    }
    void  changerColorR_Text () {
        if(swichColor == 1){ 
          GetComponent<Text>().color = new Color32(255, 0, 0, 255);
           swichColor = 0;
        }else{
           GetComponent<Text>().color = new Color32(0, 0, 0, 180);
           swichColor = 1;
        }
    }
    void  changerColorB () {
    }
    void changerApha_Imager(){
         if(swichColor == 1){
           GetComponent<Image>().color = new Color32(255, 255, 255, 200);
         swichColor = 0;
       }else{
         GetComponent<Image>().color = new Color32(255, 255, 255, 50);
         swichColor = 1;
       }
    }
    /// <summary>
    /// Deactivating the object stops this coroutine, and OnEnable starts a fresh one on the next
    /// activation.
    /// </summary>
    IEnumerator AutoOff( float time_Wait)
    {
         yield return new WaitForSeconds(time_Wait);
       gameObject.SetActive(false);
    }
}
