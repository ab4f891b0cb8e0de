/*
 * Each frame, sums the live particle counts of every ParticleManager system plus any extra systems
 * in additionParticleSystem, and shows the total after counterString.
 */
using UnityEngine;
using UnityEngine.UI;
public class particleCounter : MonoBehaviour {

    public int count;       //カウントしているパーティクル数
    public Text counterText;//それを反映するテキスト
    public string counterString = "BulletCount";//カウントテキストのの前の文字

    //ParticleSystemでカウントしたいパーティクルシステムがある場合はここに入れてください
    public ParticleSystem[] additionParticleSystem;
    private void Update()
    {
        int n = ParticleManager.manager.particle.Length;
        // Reset before summing, since count is rebuilt from scratch each frame rather than
        // accumulated.
        count = 0;
        for (int i = 0; i < n; i++)
        {
            count += ParticleManager.manager.particle[i].particleCount;
        }

        n = additionParticleSystem.Length;
        for (int i = 0; i < n; i++)
        {
            count += additionParticleSystem[i].particleCount ;
        }


        counterText.text = counterString + "  " + count.ToString();

    }
}
