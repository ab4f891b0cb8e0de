/*
 * Holds the audio sources and mixer for music and effects, keeping the first instance in the
 * static InsTance and destroying any later one's game object. Start reads saved volumes when the
 * save file exists, mirrors the listener's pause state onto the toggle and pushes the volumes to
 * the sliders and mixer. Slider handlers convert a linear 0 to 1 volume to decibels and also store
 * the linear value on CtrScore.InsCtrScore.audioLuu.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour
{
    public Slider sli_volMusi;
    public Slider sli_volEf;

    public AudioSource musicBG;
    public AudioSource Efx_Honhop;
    public AudioSource AudioEnegry;
    public AudioSource AudioSpeed2x;
    public AudioSource audiClick;
    public AudioMixer audioMixer;
    private AudioSource musicame;


    public static AudioManager InsTance;
    public Toggle myToggle;





    /// <summary>
    /// Static, so these values outlive a scene reload and seed the sliders when a new instance
    /// starts.
    /// </summary>
    public static float saveVolMusic = 1f;
    public static float saveVolEfx = 1f;

    private void Start()
    {
        if (System.IO.File.Exists(Application.persistentDataPath + "/saveInfo.txt"))
        {
            float[] dataOut = SaveLoadManager.LoadAudio();

            // Index 1 is music and index 2 effects in the array SaveLoadManager.LoadAudio returns.
            saveVolMusic = dataOut[1];
            saveVolEfx = dataOut[2];
        }


        if (AudioListener.pause)
        {
            myToggle.isOn = false;
        }

        SetLoadAudi();
    }

    public void SetLoadAudi()
    {
        sli_volMusi.value = saveVolMusic;
        // 20 * log10 turns linear volume into decibels: 1 gives 0 dB, 0.5 about -6 dB and 0.1
        // gives -20 dB, while 0 gives negative infinity.
        audioMixer.SetFloat("volMusic", Mathf.Log10(saveVolMusic) * 20);
        sli_volEf.value = saveVolEfx;
        audioMixer.SetFloat("volGrEfx", Mathf.Log10(saveVolEfx) * 20);
    }

    // Update is called once per frame
    void Update()
    { 
        
    }


    void Awake()
    {
        if (InsTance == null)
        {
            InsTance = this;
        }
        else if (InsTance != this)
        {

            Destroy(gameObject);
        }

    }


    public void PlaySingle(AudioClip clip)
    {
        // Each channel holds one clip, so a new call restarts the source and cuts off whatever it
        // was playing.
        Efx_Honhop.clip = clip;
        Efx_Honhop.Play();
    }

    public void EnegryAudio(AudioClip clipEnegry)
    {
        AudioEnegry.clip = clipEnegry;
        AudioEnegry.Play();
    }
    public void SpeedAudio(AudioClip clipSpeed)
    {
        AudioSpeed2x.clip = clipSpeed;
        AudioSpeed2x.Play();
    }
    public void BtnAudiClick(AudioClip clipBtn)
    {
        audiClick.clip = clipBtn;
        audiClick.Play();
    }



    public void SetMute(bool mute)
    {
        // The toggle reads as sound on, so false pauses the global AudioListener and true resumes
        // it.
        if (!mute)
        {
            AudioListener.pause = true;
        }
        else
        {
            AudioListener.pause = false;
        }

    }


    public void setMixer(float volumef)
    {
        // Unlike the other setters, this passes the value straight through with no decibel
        // conversion.
        audioMixer.SetFloat("volum", volumef);
    }

    public void setMusic(float Vol_Music)
    {
        audioMixer.SetFloat("volMusic", Mathf.Log10(Vol_Music) * 20);
        // Only the stored value changes here; saveVolMusic keeps its old value until resetAudi or
        // a new load.
        CtrScore.InsCtrScore.audioLuu.volMusic = Vol_Music;
    }

    public void setEfx(float Vol_efx)
    {
        audioMixer.SetFloat("volGrEfx", Mathf.Log10(Vol_efx) * 20);
        CtrScore.InsCtrScore.audioLuu.volEfx = Vol_efx;
    }

    public void resetAudi()
    {
        CtrScore.InsCtrScore.audioLuu.volMusic = 1f;
        CtrScore.InsCtrScore.audioLuu.volEfx = 1f;
        saveVolMusic = saveVolEfx = 1f;
        SetLoadAudi();
    }

}
