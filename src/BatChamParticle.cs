using UnityEngine;

public class BatChamParticle : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        ParticleSystem ps = GetComponent<ParticleSystem>();

        // The collision module is a struct view; settings written through it apply to the system
        // directly.
        var col = ps.collision;
        col.enabled = true;
        col.bounce = 0.5f;
    }
}
