/*
 * On-screen joystick that turns pointer drags over its background image into a direction vector of
 * length at most 1. It also moves the child knob image to match. Horizontal and Vertical give that
 * vector while the mouse button is held and a component is nonzero. Otherwise they read the
 * standard input axes.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Joystick : MonoBehaviour,IPointerDownHandler,IPointerUpHandler,IDragHandler {

    private Image bgImg;
    private Image joystickImg;
    public Vector3 inputVector;
    bool  press;
    float doLech = 1.2f;
	// Use this for initialization
	void Start () {
        bgImg = GetComponent<Image>();
        // The knob must be the first child and carry an Image.
        joystickImg = transform.GetChild(0).GetComponent<Image>();
    }

    public virtual void OnDrag(PointerEventData ped)
    {
        Vector2 pos;
        if(RectTransformUtility.ScreenPointToLocalPointInRectangle(bgImg.rectTransform,ped.position,ped.pressEventCamera,out pos))
        {
            // The local point is measured from the background pivot and divided by its size, then
            // scaled by 1.2. For example, x = 50 on a width of 100 gives 0.5 * 1.2 = 0.6.
            pos.x = (pos.x / bgImg.rectTransform.sizeDelta.x) * doLech;
            pos.y = (pos.y / bgImg.rectTransform.sizeDelta.y) * doLech;

            inputVector = new Vector3(pos.x,pos.y, 0);
            // Only longer vectors are shrunk: (0.9, 0.9) has length about 1.27 and becomes about
            // (0.707, 0.707).
            inputVector = (inputVector.magnitude > 1.0f) ? inputVector.normalized : inputVector;
            // The knob moves by the vector times size / 1.6. For example, 0.6 on a width of 100
            // places it 37.5 units from the centre.
            joystickImg.rectTransform.anchoredPosition = new Vector3(inputVector.x * (bgImg.rectTransform.sizeDelta.x / 1.6f), inputVector.y * (bgImg.rectTransform.sizeDelta.y / 1.6f));
        }
    }
    public virtual void OnPointerDown(PointerEventData ped)
    {
        OnDrag(ped);
        press = false;
    }
    

	
	public virtual void OnPointerUp(PointerEventData ped)
    {
        // Releasing recentres both the vector and the knob, so the axis fallback takes over.
        inputVector = Vector3.zero;
        joystickImg.rectTransform.anchoredPosition = Vector3.zero;
        press = true;
    }
    public float Horizontal()
    {
        if(Input.GetMouseButton(0))
        {
            // A zero x component during a press also falls back to the axis, for example when
            // dragging straight up.
            if (inputVector.x != 0)
            {
                return inputVector.x;
            }
            else
            {
                return Input.GetAxis("Horizontal");
            }
        }
        else
        {
            return Input.GetAxis("Horizontal");
        }
        
    }
    public float Vertical()
    {
        if (Input.GetMouseButton(0))
        { 
            if (inputVector.y != 0)
            {
                return inputVector.y;
            }
            else
            {
                return Input.GetAxis("Vertical");
            }
        }
        else
        {
            return Input.GetAxis("Vertical");
        }
        
    }
}
