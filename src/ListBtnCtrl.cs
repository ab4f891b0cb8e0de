/*
 * Keeps a weapon button panel in which each main button at index n is followed by its sub-option
 * panel at n + 1. The selected main button is made non-interactable and its panel is shown. The
 * selected sub-option is marked by hiding that child. CtrWepon drives the panel through selectBtn,
 * select_supChil and LimitWeapon.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ListBtnCtrl : MonoBehaviour
{
    public static ListBtnCtrl InsListCtrl { get; set; }
    public List<GameObject> btnFuction;
    public int SelectionFar;
    public int Far_sup;
    public int SelectionChil;
    /// <summary>
    /// Static, so the last ship type passed to LimitWeapon outlives this instance and is applied
    /// again in Start.
    /// </summary>
    public static int luuTypeP;
    public static int offSupRock;
    public AudioClip clipSys;
    void Awake()
    {
        InsListCtrl = this;
    }
    void Start()
    {
        defaulSelect();
        LimitWeapon(luuTypeP);
    }
    public void defaulSelect()
    {
        btnFuction = new List<GameObject>();
        foreach (Transform item in transform)
        {
            btnFuction.Add(item.gameObject);
            item.gameObject.SetActive(true);
        }
            // Every child starts shown; then the current selection is applied and entries 3 and 5
            // are hidden.
            btnFuction[SelectionFar].GetComponent<Button>().interactable =false;
            btnFuction[SelectionFar+1].SetActive(true);
            btnFuction[3].SetActive(false); // 3 == btnF
            btnFuction[5].SetActive(false); // 5 == sup rocket
            btnFuction[SelectionFar+1].transform.GetChild(SelectionChil).gameObject.SetActive(false);
            CtrScore.InsCtrScore.save_weapo(false);
    }
    void Update()
    {
        
    }
    //laser - laserline - bomr
    
    public void selectBtn(int LoaiWea, int sup_LoaiWea)
    {  
        
        // Switching groups restores the old button and its hidden child and hides its panel, then
        // selects the new group with child 0. A group index outside the list is ignored. The
        // sub-option is applied afterwards even when the group did not change.
        if(LoaiWea != SelectionFar)
        {
             
            if(LoaiWea < 0 || LoaiWea >= btnFuction.Count)
            {   
                
                   return ;
            }
            btnFuction[SelectionFar].GetComponent<Button>().interactable =true;
            btnFuction[SelectionFar+1].transform.GetChild(SelectionChil).gameObject.SetActive(true);
            btnFuction[SelectionFar+1].SetActive(false);
            SelectionChil = 0;
            SelectionFar = LoaiWea;
            btnFuction[SelectionFar].GetComponent<Button>().interactable =false;
            btnFuction[SelectionFar+1].SetActive(true);
         
        }
         select_supChil(sup_LoaiWea); //up CanvasBtnLeff
    }
    public void select_supChil(int sup_chil)
    {
        AudioManager.InsTance.BtnAudiClick(clipSys);
        
        // Shows the previous child again before hiding the new one. In group 0 with child 0
        // selected, a call with 2 makes panel 1 child 0 reappear and hides child 2.
        Far_sup = SelectionFar+1;
        btnFuction[Far_sup].transform.GetChild(SelectionChil).gameObject.SetActive(true);
        SelectionChil = sup_chil;
        
        btnFuction[Far_sup].transform.GetChild(SelectionChil).gameObject.SetActive(false);
    }
    public void LimitWeapon(int typePhico) // vu khi thu cap cua phi thuyen
    {
        // Panel 5 children 1 and 2 are shown first. Types 0 and 3 then hide both, types 1, 2, 4
        // and 5 hide only child 2, and other types leave both visible.
        for(int i = 1; i < 3; i++)
        {
            btnFuction[5].transform.GetChild(i).gameObject.SetActive(true);
        }
        if(typePhico == 0 || typePhico == 3)
        {
            btnFuction[5].transform.GetChild(1).gameObject.SetActive(false);
            btnFuction[5].transform.GetChild(2).gameObject.SetActive(false);
        }
        if(typePhico == 1 || typePhico == 2 || typePhico == 4 || typePhico ==5)
        {
            btnFuction[5].transform.GetChild(2).gameObject.SetActive(false);
        }
        luuTypeP = typePhico;
    }
}
