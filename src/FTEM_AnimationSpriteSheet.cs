using UnityEngine;

/// <summary>
/// Placeholder with no behaviour.
/// </summary>
public class FTEM_AnimationSpriteSheet : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
