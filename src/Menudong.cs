/*
 * Drives a menu panel's open state through the Animator bool "isOpenMenu". The RectTransform is
 * stretched to its parent on Awake. Each frame the panel's CanvasGroup accepts input only while
 * the base layer is in the "MenuClip" state.
 */
using UnityEngine;

public class Menudong : MonoBehaviour
{
    private Animator _Ani;
    private CanvasGroup _can;
    public bool isOpen
    {
        get { return _Ani.GetBool("isOpenMenu"); }
        set { _Ani.SetBool("isOpenMenu", value); }
    }
    public void Awake()
    {
        _Ani = GetComponent<Animator>();
        _can = GetComponent<CanvasGroup>();
        RectTransform _tr = GetComponent<RectTransform>();
        _tr.offsetMin = _tr.offsetMax = new Vector2(0, 0);
    }
     public void Update()
    {
       AnimatorStateInfo info = _Ani.GetCurrentAnimatorStateInfo(0);
        // Checks only layer 0, so any other state, including transitions into the clip, blocks
        // clicks and raycasts.
        if (! info.IsName("MenuClip"))
        {
            _can.interactable = _can.blocksRaycasts = false;           
            
        }else
        {
             _can.interactable = _can.blocksRaycasts = true;
        }
    }
}
