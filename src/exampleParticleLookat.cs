/*
 * Each frame, turns the particles of this object's ParticleSystem to face the object tagged
 * Player, using one buffer allocated in Start and sized to the system's maximum particle count.
 */
using UnityEngine;

public class exampleParticleLookat : MonoBehaviour
{
    //ツリーにつけて使用してください

    ParticleSystem particle;
    private ParticleSystem.Particle[] particles;
    private Transform target;

    void Start()
    {
        //プレイヤーをターゲットにしています
        target = GameObject.FindWithTag("Player").transform;
        particle = GetComponent<ParticleSystem>();

        //処理する場合は確保しておきます
        particles = new ParticleSystem.Particle[particle.maxParticles];
    }

    void Update()
    {
        //ParticleManager このパーティクルにターゲットの位置を向かせる
        ParticleManager.manager.Vector_LookPosition(particle, target.position, particles);
    }
}
