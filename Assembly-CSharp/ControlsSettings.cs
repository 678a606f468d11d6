/*
 * Keeps the control settings (x and y axis inversion, camera speed, vibration and a language
 * index) in fields. Start loads them from PlayerPrefs or, on first run, seeds them from the camera
 * and player components. The UI callbacks each change one field and call Apply, which pushes the
 * values to CameraFollower and ThirdPersonController, refreshes the widgets and writes every value
 * back to PlayerPrefs. Start ends by copying the live values into the INIT fields, and
 * ResetToDefaults copies them back.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlsSettings : MonoBehaviour {

    [SerializeField]
    private GameObject ixText;
    [SerializeField]
    private GameObject iyText;
    [SerializeField]
    private Slider speedSlider;
    [SerializeField]
    private GameObject vibText;
    [SerializeField]
    private Dropdown langBox;
    /// <summary>
    /// The language index only reaches langBox and the "Language" pref; it is never passed to the
    /// camera or the character.
    /// </summary>
    private int lang;
    private int langINIT;

    private bool ix;
    private bool iy;
    private int speed;
    private bool vib;

    /// <summary>
    /// These INIT values hold what this session started with, whether it was loaded or seeded, so a
    /// reset does not return to the first-run values.
    /// </summary>
    private bool ixINIT;
    private bool iyINIT;
    private int speedINIT;
    private bool vibINIT;

    private CameraFollower cam;
    private ThirdPersonController chara;

    // Use this for initialization
    void Start() {

        // A MainCamera-tagged object with CameraFollower and a Player-tagged object with
        // ThirdPersonController must exist when Start runs; FindWithTag returns null otherwise.
        cam = GameObject.FindWithTag("MainCamera").gameObject.GetComponent<CameraFollower>();
        chara = GameObject.FindWithTag("Player").gameObject.GetComponent<ThirdPersonController>();

        // Only the "IX" key is checked. ApplyPrefs writes all five keys together, so its presence
        // stands for the whole saved set.
        if (!PlayerPrefs.HasKey("IX"))
        {
            Initiallize();
        }
        else
        {
            // The flags are stored as 1 or 0, and any stored value other than 1 reads as false.
            if (PlayerPrefs.GetInt("IX") == 1) { ix = true; } else { ix = false; }
            if (PlayerPrefs.GetInt("IY") == 1) { iy = true; } else { iy = false; }
            speed = PlayerPrefs.GetInt("Speed");
            if (PlayerPrefs.GetInt("VIB") == 1) { vib = true; } else { vib = false; }
            lang = PlayerPrefs.GetInt("Language");

            Apply();
        }
        // This runs after either branch, so the snapshot holds values that have already been
        // applied and saved.
        Defaults();
    }

    public void SetIX()
    {
        // Each toggle flips its flag, shows or hides the matching indicator, then saves through
        // Apply.
        ix = !ix;
        IXToText();
        Apply();
    }

    public void SetIY() {
        iy = !iy;
        IYToText();
        Apply();
    }

    public void SetSpeed()
    {
        // The slider value is rounded to the nearest whole speed, for example 2.6 becomes 3.
        speed = Mathf.RoundToInt(speedSlider.value);
        Apply();
    }

    public void SetVibration()
    {
        vib = !vib;
        VibToText();
        Apply();
    }

    public void SetLang()
    {
        lang = Mathf.RoundToInt(langBox.value);
        Apply();
    }

    /// <summary>
    /// The indicator object is shown while the flag is true and hidden otherwise.
    /// </summary>
    void IXToText()
    {
        if (ix)
        {
            ixText.SetActive(true);
        }
        if (!ix)
        {
            ixText.SetActive(false);
        }
    }

    void IYToText()
    {
        if (iy)
        {
            iyText.SetActive(true);
        }
        else
        {
            iyText.SetActive(false);
        }
    }


    void VibToText()
    {
        if (vib)
        {
            vibText.SetActive(true);
        }
        else
        {
            vibText.SetActive(false);
        }
    }

    /// <summary>
    /// Order: push to camera and character, refresh the UI, then save. The reset point is recorded
    /// once, at Start.
    /// </summary>
    public void Apply()
    {
        if (cam == null)
        {
            cam = GameObject.FindWithTag("MainCamera").gameObject.GetComponent<CameraFollower>();
        }
        if (chara == null)
        {
            chara = GameObject.FindWithTag("Player").gameObject.GetComponent<ThirdPersonController>();
        }

        cam.fpvInvertYAxis = iy;
        cam.fpvInvertXAxis = ix;
        cam.cameraSpeed = speed;
        chara.vibrationOn = vib;

        IXToText();
        IYToText();
        speedSlider.value = speed;
        VibToText();
        langBox.value = lang;

        ApplyPrefs();
    }

    /// <summary>
    /// This runs only on first run. It needs cam and chara from Start. The inversion and vibration
    /// flags keep the components' current values, speed starts at 3 and language at 0. Apply then
    /// saves them, so the next Start takes the load branch.
    /// </summary>
    void Initiallize()
    {
        ix = cam.fpvInvertXAxis;
        iy = cam.fpvInvertYAxis;

        speed = 3;

        vib = chara.vibrationOn;

        lang = 0;

        Apply();
    }

    /// <summary>
    /// The writes are the inverse of the reads in Start: a true flag is stored as 1 and a false one
    /// as 0.
    /// </summary>
    void ApplyPrefs()
    {
        PlayerPrefs.SetInt("Language", lang);

        if (ix)
        {
            PlayerPrefs.SetInt("IX", 1);
        }
        else 
        {
            PlayerPrefs.SetInt("IX", 0);
        }

        if (iy)
        {
            PlayerPrefs.SetInt("IY", 1);
        }
        else
        {
            PlayerPrefs.SetInt("IY", 0);
        }

        if (vib)
        {
            PlayerPrefs.SetInt("VIB", 1);
        }
        else
        {
            PlayerPrefs.SetInt("VIB", 0);
        }

        PlayerPrefs.SetInt("Speed", speed);
    }

    void Defaults()
    {
        ixINIT = ix;
        iyINIT = iy;
        speedINIT = speed;
        vibINIT = vib;
        langINIT = lang;
    }

    /// <summary>
    /// The values are restored from the Start snapshot and applied, which also saves them to
    /// PlayerPrefs.
    /// </summary>
    public void ResetToDefaults()
    {
        ix = ixINIT;
        iy = iyINIT;
        speed = speedINIT;
        vib = vibINIT;
        lang = langINIT;
        Apply();
    }
}
