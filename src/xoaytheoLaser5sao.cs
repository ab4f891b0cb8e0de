/*
 * Copies objxoay's rotation onto this object every frame.
 */
using UnityEngine;

public class xoaytheoLaser5sao : MonoBehaviour
{
    public GameObject objxoay;

    void Start()
    {

    }

    void Update()
    {
        transform.rotation = objxoay.transform.rotation;
    }
}
