/*
 * Keeps the audio menu's three volume sliders and the 5.1 tick in step with PlayerPrefs. Start
 * loads saved values or writes defaults of 10, then snapshots them for ResetToDefaults. Slider
 * handlers round the slider value, push effects and master to masterMixer, and Apply writes
 * everything back to the sliders and PlayerPrefs. Toggling 5.1 resets the audio configuration and
 * reloads the level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;

public class AudioMenuSettings : MonoBehaviour
{
    [SerializeField]
    private Slider musicSlider, effectsSlider, masterSlider;
    [SerializeField]
    private GameObject sound51Tick;
    [SerializeField]
    private UnityEngine.Audio.AudioMixer masterMixer;
    private int music, effects, master, musicINIT, effectsINIT, masterINIT;
    private bool useS51, s51INIT;

	// Use this for initialization
	void Start ()
    {
        // Only the "Music" key is checked; when it is absent, all four settings are set to
        // defaults and saved.
        if (!PlayerPrefs.HasKey("Music"))
        {
            Initiallize();
        }
        else
        {
            music = PlayerPrefs.GetInt("Music");
            effects = PlayerPrefs.GetInt("Effects");
            master = PlayerPrefs.GetInt("Master");
            if (PlayerPrefs.GetInt("5.1Sound") == 0)
                useS51 = false;
            else
                useS51 = true;

            Apply();
        }
        // Snapshots the values the menu starts with, so ResetToDefaults returns there.
        Defaults();
	}

    public void SetMusic()
    {
        // Music is only stored and saved here; unlike effects and master, it isn't sent to
        // masterMixer.
        music = Mathf.RoundToInt(musicSlider.value);
        Apply();
    }

    public void SetEffects()
    {
        effects = Mathf.RoundToInt(effectsSlider.value);
        // The rounded slider value goes to the mixer unchanged; for example, slider 7.6 becomes 8.
        masterMixer.SetFloat("sfxVol", effects);
        Apply();
    }

    public void SetMaster()
    {
        master = Mathf.RoundToInt(masterSlider.value);
        masterMixer.SetFloat("masterVol", master);
        Apply();
    }

    public void Sound51Toggle()
    {
        useS51 = !useS51;
        if (useS51)
            sound51Tick.SetActive(true);
        else
            sound51Tick.SetActive(false);

        AudioConfiguration config = new AudioConfiguration();
        config = AudioSettings.GetConfiguration();
        if (useS51)
        {
            config.speakerMode = AudioSpeakerMode.Mode5point1;
        }
        else
        {
            config.speakerMode = AudioSpeakerMode.Stereo;
        }
        // AudioSettings.Reset restarts the audio system with the new speaker mode. Prefs are then
        // saved before the reload so the choice survives it.
        AudioSettings.Reset(config);
        ApplyPrefs();

        if (GetComponent<PauseMenu>() != null)
            GetComponent<PauseMenu>().RestartLevel();
        else
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void Apply()
    {
        musicSlider.value = music;
        effectsSlider.value = effects;
        masterSlider.value = master;
        if(useS51)
            sound51Tick.SetActive(true);
        else
            sound51Tick.SetActive(false);
        ApplyPrefs();
    }

    void Initiallize()
    {
        music = 10;
        effects = 10;
        master = 10;
        useS51 = false;
        musicSlider.value = music;
        effectsSlider.value = effects;
        masterSlider.value = master;
        Apply();
    }

    void ApplyPrefs()
    {
        PlayerPrefs.SetInt("Music", music);
        PlayerPrefs.SetInt("Effects", effects);
        PlayerPrefs.SetInt("Master", master);
        // The 5.1 choice is stored as 1 or 0, because PlayerPrefs holds no bool type.
        if (useS51)
            PlayerPrefs.SetInt("5.1Sound", 1);
        else
            PlayerPrefs.SetInt("5.1Sound", 0);
    }

    void Defaults()
    {
        musicINIT = music;
        effectsINIT = effects;
        masterINIT = master;
        s51INIT = useS51;
    }

    public void ResetToDefaults()
    {
        music = musicINIT;
        effects = effectsINIT;
        master = masterINIT;
        useS51 = s51INIT;
        Apply();
    }

}
