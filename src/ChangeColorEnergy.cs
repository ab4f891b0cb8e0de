/*
 * Flashes an Image when change is set true. It ticks every ColorRate seconds and clears change
 * only once the opaque color is applied.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeColorEnergy : MonoBehaviour
{
     public bool change;
    float nextColor;
         public float ColorRate = 0.4f;
         bool swichchange;
    void Start () {
		}

        void Update()
        {
        if( change == true)
        {
        
        if (Time.time > nextColor)
        {
            nextColor = Time.time + ColorRate;
            changerColor();
        }
    }
	}
    void changerColor(){
    // The very first trigger just applies the opaque color; later triggers show the pale color for
    // one ColorRate first.
    if(swichchange == true){
         GetComponent<Image>().color = new Color32(160, 232, 234, 164);
         swichchange = false;
    }else{
       GetComponent<Image>().color = new Color32(122, 238, 255, 255);
       swichchange = true;
       change = false;
    }
   
}
}
