using UnityEngine;

/// <summary>
/// Scrolls the texture by changing its offset over time.
/// </summary>
public class loopbgCS : MonoBehaviour
{
    public float speedy; //cái này không còn con chỉ là điểm di chuyển
    public float speedx; //Hệ số nhân đẩy theo PlayerSpeed
    Vector2 offset;
    int chayStop;

    void Start()
    {
      
       
    }
    void Update()
    {
        // chayStop toggles on each mouse release but does not affect the scroll.
        if (chayStop == 0) {if (Input.GetMouseButtonUp(0)){ chayStop = 1; } }
        else if (Input.GetMouseButtonUp(0)) { chayStop = 0; }
        offset = new Vector2(Time.time * speedx, Time.time * speedy);
        GetComponent<Renderer>().material.mainTextureOffset = offset;
    }
}
