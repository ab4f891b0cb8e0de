using UnityEngine;

public class ai_protect_final : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    /// <summary>
    /// Keeps the grandparent enemy's protectEmemy flag matching whether this shield is active; it
    /// must sit two levels under an ememy.
    /// </summary>
    private void OnDisable()
    {
        transform.parent.parent.GetComponent<ememy>().protectEmemy = false;

    }
    private void OnEnable()
    {
        transform.parent.parent.GetComponent<ememy>().protectEmemy = true;
        

    }
}
