/*
 * Manages the screen resolution, fullscreen mode and quality level. Start reads them from
 * PlayerPrefs or, on first run, picks the resolution index matching the display and defaults to
 * fullscreen at quality 5. The dropdown and toggle callbacks change one field and call Apply.
 * Apply sets Screen and QualitySettings, syncs the widgets and saves all three values. Start then
 * snapshots the applied values so that ResetToDefaults can restore them.
 */
using UnityEngine;
using UnityEngine.UI;

public class GraphicsSettings : MonoBehaviour {
    [SerializeField]
    private Dropdown resBox;
    [SerializeField]
    private Dropdown qualityBox;

    [SerializeField]
    private GameObject screenText;
    
    /// <summary>
    /// resolution indexes the size table in Apply. quality is a QualitySettings level index, and
    /// the same number is used as the qualityBox option.
    /// </summary>
    private int resolution;
    private bool fullScreen;
    private int quality;

    /// <summary>
    /// These are the values in effect when Start finished, used by ResetToDefaults.
    /// </summary>
    private int initRes;
    private bool initScreen;
    private int initQuality;

    // Use this for initialization
    void Start() {

        // The presence of "SettingsResolution" alone decides between loading and first-run
        // seeding, because ApplyPrefs writes all three keys together.
        if (!PlayerPrefs.HasKey("SettingsResolution"))
        {
            Initiallize();
        }
        else
        {
            resolution = PlayerPrefs.GetInt("SettingsResolution");
            // Any stored value other than 1 means windowed mode.
            if (PlayerPrefs.GetInt("SettingsFullScreen") == 1)
            {
                fullScreen = true;
            }
            else
            {
                fullScreen = false;
            }
            quality = PlayerPrefs.GetInt("SettingsQuality");

            Apply();
        }
        Defaults();
    }

    public void SetRes()
    {
        // The dropdown option index is used directly as the resolution index, so option order
        // matters.
        resolution = resBox.value;
        Apply();
    }

    public void SetQuality()
    {
        quality = qualityBox.value;
        Apply();
    }

    public void ToggleScreen()
    {
        // The flag is flipped, its indicator refreshed, then Apply resizes with the new mode and
        // saves it.
        fullScreen = !fullScreen;
        ScreenToText();
        Apply();
    }

    void ScreenToText()
    {
        if (fullScreen)
        {
            screenText.SetActive(true);
        }
        else
        {
            screenText.SetActive(false);
        }
    }

    /// <summary>
    /// The resolution index picks one of 20 fixed sizes and must match the order of the resBox
    /// options, since the index is also written back as the dropdown value. Every size requests 60
    /// Hz. An index outside 0–19 leaves the screen size unchanged.
    /// </summary>
    public void Apply()
    {
        if (resolution == 0)
        {
            Screen.SetResolution(800, 600, fullScreen, 60);
        }
        if (resolution == 1)
        {
            Screen.SetResolution(1024, 600, fullScreen, 60);
        }
        if (resolution == 2)
        {
            Screen.SetResolution(1024, 768, fullScreen, 60);
        }
        if (resolution == 3)
        {
            Screen.SetResolution(1152, 864, fullScreen, 60);
        }
        if (resolution == 4)
        {
            Screen.SetResolution(1280, 720, fullScreen, 60);
        }
        if (resolution == 5)
        {
            Screen.SetResolution(1280, 768, fullScreen, 60);
        }
        if (resolution == 6)
        {
            Screen.SetResolution(1280, 800, fullScreen, 60);
        }
        if (resolution == 7)
        {
            Screen.SetResolution(1280, 1024, fullScreen, 60);
        }
        if (resolution == 8)
        {
            Screen.SetResolution(1360, 768, fullScreen, 60);
        }
        if (resolution == 9)
        {
            Screen.SetResolution(1366, 768, fullScreen, 60);
        }
        if (resolution == 10)
        {
            Screen.SetResolution(1440, 900, fullScreen, 60);
        }
        if (resolution == 11)
        {
            Screen.SetResolution(1536, 864, fullScreen, 60);
        }
        if (resolution == 12)
        {
            Screen.SetResolution(1600, 900, fullScreen, 60);
        }
        if (resolution == 13)
        {
            Screen.SetResolution(1600, 1200, fullScreen, 60);
        }
        if (resolution == 14)
        {
            Screen.SetResolution(1680, 1050, fullScreen, 60);
        }
        if (resolution == 15)
        {
            Screen.SetResolution(1920, 1080, fullScreen, 60);
        }
        if (resolution == 16)
        {
            Screen.SetResolution(1920, 1200, fullScreen, 60);
        }
        if (resolution == 17)
        {
            Screen.SetResolution(2560, 1440, fullScreen, 60);
        }
        if (resolution == 18)
        {
            Screen.SetResolution(2560, 1600, fullScreen, 60);
        }
        if (resolution == 19)
        {
            Screen.SetResolution(3840, 2160, fullScreen, 60);
        }

        // Passing true also applies expensive changes, such as anti-aliasing, right away instead
        // of deferring them.
        QualitySettings.SetQualityLevel(quality, true);

        resBox.value = resolution;
        qualityBox.value = quality;
        ScreenToText();
        // This is set after the size table, so the fullscreen state is applied even when the index
        // matched none of the sizes.
        Screen.fullScreen = fullScreen;

        ApplyPrefs();
    }

    void Initiallize()
    {
        // The display's current resolution is read so the first-run index can match it.
        Vector2 screenRes = new Vector2(Screen.currentResolution.width, Screen.currentResolution.height);

        // Index 0 (800x600) is the fallback when no check matches. Some checks compare only the
        // width, so a display of 3840x1600 still gives 19 and 1440x1080 gives 10, while 1366x768
        // gives 9.
        resolution = 0;
        if (screenRes.x == 1024 && screenRes.y == 600)
        {
            resolution = 1;
        }
        if (screenRes.x == 1024 && screenRes.y == 768)
        {
            resolution = 2;
        }
        if (screenRes.x == 1152)
        {
            resolution = 3;
        }
        if (screenRes.x == 1280 && screenRes.y == 720)
        {
            resolution = 4;
        }
        if (screenRes.x == 1280 && screenRes.y == 768)
        {
            resolution = 5;
        }
        if (screenRes.x == 1280 && screenRes.y == 800)
        {
            resolution = 6;
        }
        if (screenRes.x == 1280 && screenRes.y == 1024)
        {
            resolution = 7;
        }
        if (screenRes.x == 1360)
        {
            resolution = 8;
        }
        if (screenRes.x == 1366)
        {
            resolution = 9;
        }
        if (screenRes.x == 1440)
        {
            resolution = 10;
        }
        if (screenRes.x == 1536)
        {
            resolution = 11;
        }
        if (screenRes.x == 1600 && screenRes.y == 900)
        {
            resolution = 12;
        }
        if (screenRes.x == 1600 && screenRes.y == 1200)
        {
            resolution = 13;
        }
        if (screenRes.x == 1680)
        {
            resolution = 14;
        }
        if (screenRes.x == 1920 && screenRes.y == 1080)
        {
            resolution = 15;
        }
        if (screenRes.x == 1920 && screenRes.y == 1200)
        {
            resolution = 16;
        }
        if (screenRes.x == 2560 && screenRes.y == 1440)
        {
            resolution = 17;
        }
        if (screenRes.x == 2560 && screenRes.y == 1600)
        {
            resolution = 18;
        }
        if (screenRes.x == 3840)
        {
            resolution = 19;
        }

        resBox.value = resolution;

        // On first run the game uses fullscreen, and the indicator is synced before Apply.
        fullScreen = true;
        ScreenToText();

        // The first-run quality is level index 5, mirrored into qualityBox before Apply reapplies
        // and saves everything.
        quality = 5;
        qualityBox.value = quality;
        Apply();
    }

    /// <summary>
    /// These pref keys must match the names Start reads.
    /// </summary>
    void ApplyPrefs()
    {
        PlayerPrefs.SetInt("SettingsResolution", resolution);
        if (fullScreen)
        {
            PlayerPrefs.SetInt("SettingsFullScreen", 1);
        }
        else
        {
            PlayerPrefs.SetInt("SettingsFullScreen", 0);
        }
        PlayerPrefs.SetInt("SettingsQuality", quality);
    }

    void Defaults()
    {
        initRes = resolution;
        initScreen = fullScreen;
        initQuality = quality;
    }

    /// <summary>
    /// The snapshot from Start is restored, and Apply then resizes, reapplies the quality level and
    /// saves.
    /// </summary>
    public void ResetToDefaults()
    {
        resolution = initRes;
        fullScreen = initScreen;
        quality = initQuality;
        Apply();
    }
}
