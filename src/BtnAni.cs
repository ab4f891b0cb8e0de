/*
 * Keeps the RectTransform stretched to its parent and exposes the Animator's "isBtnAtta" bool as a
 * read/write property.
 */
using UnityEngine;

public class BtnAni : MonoBehaviour
{
    private Animator _Ani;

    public bool isOpen2
    {
        get { return _Ani.GetBool("isBtnAtta"); }
        set { _Ani.SetBool("isBtnAtta", value); }
    }
    
    public void Awake()
    {
        _Ani = GetComponent<Animator>();
        RectTransform _tr = GetComponent<RectTransform>();
        _tr.offsetMin = _tr.offsetMax = new Vector2(0, 0);
    }
}
