using UnityEngine;

/// <summary>
/// Effects on "ParInfoGold": one when a weapon is bought, one when the gold is too little.
/// </summary>
public class ParticleSceen : MonoBehaviour
{
    public ParticleSystem parBuy;
    public ParticleSystem parNotGold;

    public void ActiveParticle()
    {
        parBuy.Play();
    }

    public void ActiveNotGold()
    {
        parNotGold.Play();
    }
}
