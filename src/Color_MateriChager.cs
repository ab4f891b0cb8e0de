/*
 * Holds one Renderer, chosen in Start, and changes its look on request. chagerMaterial swaps in
 * material[1], colorChanMateri tints via _TintColor and runs the timed timeChan sequence, and
 * chayLuoiMateri scrolls _MainTex from game time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Color_MateriChager : MonoBehaviour {

    public Material[] material;
 
    public GameObject objRendMateri;
    public bool ObjRendNamRieng = true;
    Renderer rend;
    bool chanGis;
    public bool isNo;
    
    public Color colorZin;
    public Color colorChan;
    public  Color colorchan2;
    public  Color colorchan3;
    public  Color colorchan4;
    // Use this for initialization
    void Start () {
     
     
        // When ObjRendNamRieng is true, objRendMateri must be assigned; when false, this object's
        // own Renderer is used.
        if(ObjRendNamRieng == true)
        {
            rend = objRendMateri.GetComponent<Renderer>();
        }else{// cung cap renderer tren chinh object 
        rend = GetComponent<Renderer>();
        }
        rend.enabled = true;
    }
    public void chagerMaterial()
    {
        
        // Needs at least two entries in material; isNo just records that the swap happened.
        rend.sharedMaterial = material[1];
        isNo = true;
        
       
    }
    public void colorChanMateri()
    {
        // Reading material gives this renderer its own instance. A second call within a second
        // runs two tint sequences side by side.
        rend.material.SetColor("_TintColor",colorChan);
        StartCoroutine(timeChan());
    }
    public void chayLuoiMateri()
    {
        // The offset depends only on time, so each call jumps straight to it: at Time.time 10 the
        // V offset is 2.
        float uo = Time.time * 0.2f;
        rend.material.SetTextureOffset ("_MainTex",new Vector2(0,uo));
    }
    /// <summary>
    /// Steps through three tints every 0.25 s, then goes back to colorZin one second after
    /// colorChanMateri starts.
    /// </summary>
    IEnumerator timeChan()
    {
       
       yield return new WaitForSeconds(0.25f);
       
       rend.material.SetColor("_TintColor",colorchan2);
       yield return new WaitForSeconds(0.25f);
       rend.material.SetColor("_TintColor",colorchan3);
       yield return new WaitForSeconds(0.25f);
       rend.material.SetColor("_TintColor",colorchan4);
       yield return new WaitForSeconds(0.25f);
       rend.material.SetColor("_TintColor",colorZin);
    }
}
