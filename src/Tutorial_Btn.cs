/*
 * Blinks an Image by switching its alpha between 255 and 150. chopTat_img(true) starts one
 * kichHoat coroutine, which switches every ColorRate seconds until timeRun is spent and then
 * leaves the image opaque. OnEnable clears the state and restores opacity.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Tutorial_Btn : MonoBehaviour
{
    public float timeRun = 2,ColorRate;
    int swichColor;
    public float temp;
    bool onekich;

    void Start()
    {

    }

    void Update()
    {

    }

    public void chopTat_img(bool TrueFalse)
    {
        // false switches the alpha once; true starts a blink run unless one is already running.
        if (TrueFalse == false)
        {
            if (swichColor==1)
            {
                GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                swichColor = 0;
            }
            else
            {
                swichColor = 1;
                GetComponent<Image>().color = new Color32(255, 255, 255, 150);
            }
        }
        else if (onekich==false)
        {
            onekich = true;
            StartCoroutine(kichHoat(timeRun));
        }
    }
    private void OnEnable()
    {
        temp = 0;
        onekich = false;
        if (swichColor == 1)
        {
            chopTat_img(false);
        }
    }
    IEnumerator kichHoat(float timeRun)
    {
        // With timeRun 2 and ColorRate 0.5 it switches 4 times; an odd count ends translucent,
        // which the final check undoes. ColorRate must be above 0 for the loop to end.
        temp = timeRun;
        while (temp>0)
        {
            yield return new WaitForSeconds(ColorRate);
            temp -= ColorRate;
            chopTat_img(false);
        }
        if (temp<=0)
        {
            if (swichColor == 1)
            {
                chopTat_img(false);
            }
            onekich = false;
        }
    }
}
