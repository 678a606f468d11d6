/*
 * Runs the in-game pause menu from Rewired input. The Start button toggles pausing, which freezes
 * time, pauses the character and camera, unlocks the cursor and switches the mixer snapshot. While
 * paused, it moves the selection highlight and plays hover sounds whenever stick movement changes
 * the EventSystem selection, and the Pick button backs out one panel level at a time. The
 * panel-switching methods are public for UI buttons; each hides one panel, shows another and
 * selects that panel's default object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class PauseMenu : MonoBehaviour {

    private UnityEngine.EventSystems.EventSystem ev;

    [SerializeField]
    private GameObject main; //The panel prefabs
    [SerializeField]
    private GameObject options;
    [SerializeField]
    private GameObject graphics;
    [SerializeField]
    private GameObject audioS;
    [SerializeField]
    private GameObject game;
    [SerializeField]
    private GameObject controls;

    [SerializeField]
    private GameObject mainFirst; //The gameobjects to be selected by default in the panels
    [SerializeField]
    private GameObject optionsFirst;
    [SerializeField]
    private GameObject graphicsFirst;
    [SerializeField]
    private GameObject audioFirst;
    [SerializeField]
    private GameObject gameFirst;
    [SerializeField]
    private GameObject controlsFirst;

    [SerializeField]
    private GameObject highlighter;

    [SerializeField]
    private GameObject sound51AYS; //Warning before turning on audio5.1

    public AudioClip[] buttonSounds; //The sounds danton says when moving his mouse over a button

    [HideInInspector]
    public bool pauseOn; //Whether the pause menu is on or off
    private ThirdPersonController chara;
    private CameraFollower cam;
    private Rewired.Player input; //the character and camera have rewired refernces - turn off on backing out to main.

    public AudioMixerSnapshot snapshotaudioNormal;
    public AudioMixerSnapshot snapshotaudioPause;

    private bool sourceSelect; //Which sound source will play the selection audioclip
    private AudioSource sound;
    private AudioSource sound1;
    private AudioSource sound2;
    private AudioSource sound3;

    private GameObject prevGo; //The previously selected menu object

    private Animator fadeOut;

    void Start () {
        pauseOn = false;
        main.SetActive(false);
        options.SetActive(false);
        graphics.SetActive(false);
        audioS.SetActive(false);
        controls.SetActive(false);
        game.SetActive(false);

        // Both lookups need objects tagged Player and MainCamera carrying these components.
        chara = GameObject.FindWithTag("Player").gameObject.GetComponent<ThirdPersonController>();
        cam = GameObject.FindWithTag("MainCamera").gameObject.GetComponent<CameraFollower>();

        // Found by object name, so the scene needs an object named EventSystem.
        ev = GameObject.Find("EventSystem").gameObject.GetComponent<UnityEngine.EventSystems.EventSystem>();

        // Needs at least four AudioSources here: the first two alternate hover voice clips, the
        // third is the click sound and the fourth the pause sound.
        AudioSource[] a = gameObject.GetComponents<AudioSource>();
        sound = a[0];
        sound1 = a[1];
        sound2 = a[2];
        sound3 = a[3];
    }
	
	void Update () {
        if(input == null) {
            // Taken lazily from the character the first time it is needed, then reused.
            input = chara.input;
        }

        if (input.GetButtonDown("Start")) {
            pauseOn = !pauseOn;
            if (pauseOn) {
                PauseOn();
            }
            else {
                PauseOff();
            }
            }


            // If nothing is selected, moving the stick restores the default object of whichever
            // panel is open.
            if (pauseOn && ev.currentSelectedGameObject == null) {
                if (input.GetAxis("LV") != 0 || input.GetAxis("LH") != 0) {
                    if (main.activeInHierarchy) {
                        ev.SetSelectedGameObject(mainFirst);
                    }

                    if (options.activeInHierarchy) {
                        ev.SetSelectedGameObject(optionsFirst);
                    }

                    if (graphics.activeInHierarchy) {
                        ev.SetSelectedGameObject(graphicsFirst);
                    }

                    if (audioS.activeInHierarchy) {
                        ev.SetSelectedGameObject(audioFirst);
                    }

                    if (controls.activeInHierarchy) {
                        ev.SetSelectedGameObject(controlsFirst);
                    }

                    if (game.activeInHierarchy) {
                        ev.SetSelectedGameObject(gameFirst);
                    }
                }
            }

            if (pauseOn) { //Should work on all panels
                // Highlight work runs only on stick movement that actually changed the selection,
                // so a held stick does not rescale or replay sounds every frame.
                if (input.GetAxis("LH") != 0 || input.GetAxis("LV") != 0) {
                    if (ev.currentSelectedGameObject != prevGo) {
                        SelectNewButton(ev.currentSelectedGameObject); //only change the size when a new button is selected
                    }
                }

                if (ev.currentSelectedGameObject != null) {
                    if (input.GetButtonDown("Jump") || input.GetButtonDown("Interact")) {
                        sound2.enabled = false;
                        sound2.enabled = true; // Play freehover audioclip on sound2 if a button is clicked
                    }
                }

                // Pick backs out one level. The checks run top-down, so a panel shown by one step
                // has already been tested this frame: backing from graphics shows options, but
                // options was checked earlier, so it does not fall through to main.
                if (input.GetButtonDown("Pick")) {

                    if (main.activeInHierarchy) {
                        PauseOff();
                    }

                    if (options.activeInHierarchy) {
                        OptionsToMain();
                    }

                    if (graphics.activeInHierarchy) {
                        GraphicsToOptions();
                    }
                    if (audioS.activeInHierarchy) {
                        AudioToOptions();
                    }
                    if (controls.activeInHierarchy) {
                        ControlsToOptions();
                    }
                    if (game.activeInHierarchy) {
                        GameToOptions();
                    }
                }
            }
        }

    private void PauseOn() {
        snapshotaudioPause.TransitionTo(.5f);
        main.SetActive(true);
        chara.isPaused = true;
        cam.isPaused = true;
        ev.SetSelectedGameObject(mainFirst);
        // Scaled up by hand because SelectNewButton only runs on stick movement; prevGo is set so
        // the first move resets this button's scale.
        ev.currentSelectedGameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
        prevGo = mainFirst;
        sound.enabled = false;
        sound3.enabled = false;
        sound3.enabled = true; // Play paused sound (sound3 audiosource)
        // With timeScale 0, scaled-time waits such as WaitForSeconds stop advancing until PauseOff
        // or RestartLevel sets it back to 1.
        Time.timeScale = 0;
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;

    }

    public void PauseOff() {
        snapshotaudioNormal.TransitionTo(.5f);
        // pauseOn is cleared here as well because UI buttons and Pick call this directly, not only
        // the Start toggle.
        pauseOn = false;
        main.SetActive(false);
        options.SetActive(false);
        graphics.SetActive(false);
        audioS.SetActive(false);
        controls.SetActive(false);
        game.SetActive(false);
        chara.isPaused = false;
        cam.isPaused = false;
        Time.timeScale = 1;
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    public void SelectNewButton(GameObject curHighlighted) {

        // Objects named Slider are scaled only in height; the previous selection goes back to
        // scale one.
        if (curHighlighted.gameObject.name == "Slider") {
            curHighlighted.transform.localScale = new Vector3(1f, 1.1f, 1f);
        }
        else {
            curHighlighted.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
        }

        if (prevGo != null) {
            prevGo.transform.localScale = Vector3.one;
        }

        // No hover voice plays when the selection change comes with a Jump or Interact press.
        if (!input.GetButtonDown("Jump") && !input.GetButtonDown("Interact")) {
            if (sourceSelect) { //rotate between sound sources to play new highlight noise
                // Random.Range with ints excludes the upper bound, so one of buttonSounds 0 to 3
                // is picked; the array needs at least four clips.
                sound.clip = buttonSounds[Random.Range(0,4)];
                sound.enabled = false; //cannot just replay the noise, so toggle off and back on to play clip anyways.
                sound.enabled = true;
            }
            else {
                sound1.clip = buttonSounds[Random.Range(0, 4)];
                sound1.enabled = false;
                sound1.enabled = true;
            }
            sourceSelect = !sourceSelect;
        }

        // The highlighter is reparented to a child named Button, to Handle Slide
        // Area/Handle/Slider for sliders, or else to Tick1, and scaled to suit each; the selected
        // object must have one of these children.
        if (curHighlighted.gameObject.transform.FindChild("Button") != null) { // move highlight
            highlighter.transform.SetParent(curHighlighted.gameObject.transform.FindChild("Button").transform);
            highlighter.transform.localPosition = Vector3.zero;
            highlighter.transform.localScale = new Vector3(0.1f, 1.1f, 1.1f);
        }
        else if(curHighlighted.gameObject.transform.FindChild("Handle Slide Area") != null) {
            highlighter.transform.SetParent(curHighlighted.gameObject.transform.FindChild("Handle Slide Area").FindChild("Handle").FindChild("Slider").transform);
            highlighter.transform.localPosition = Vector3.zero;
            highlighter.transform.localScale = new Vector3(0.1f, 1.1f, 0.21f); //flatter highlighter for slider
        }
        else { //Carry the Variables!
            highlighter.transform.SetParent(curHighlighted.gameObject.transform.FindChild("Tick1").transform);
            highlighter.transform.localPosition = Vector3.zero;
            highlighter.transform.localScale = new Vector3(0.1f, 1.1f, 0.45f); //small highlighter for toggles.
        }
        prevGo = curHighlighted;

    }

    public void RestartLevel() {
        // Reloads the current scene by build index, first undoing the pause's frozen time and free
        // cursor.
        int a = SceneManager.GetActiveScene().buildIndex;
        Time.timeScale = 1;
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        UnityEngine.SceneManagement.SceneManager.LoadScene(a);
    }


    public void ExitGame() {
        if(fadeOut == null) {
            fadeOut = GameObject.Find("AimCanvas").gameObject.transform.FindChild("FadeFromLeft").gameObject.GetComponent<Animator>();
        }
        fadeOut.SetBool("OnOff", true);

        PauseOff();
        // PauseOff restores time so the Exiting wait can run. The character and camera are then
        // paused again, and the player's Rigidbody is made kinematic, so nothing moves during the
        // fade.
        chara.isPaused = true;
        cam.isPaused = true;
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        chara.gameObject.GetComponent<Rigidbody>().isKinematic = true;
        StartCoroutine(Exiting());
    }

    //Panel Switching Methods
    public void MainToOptions() {
        main.SetActive(false);
        options.SetActive(true);
        ev.SetSelectedGameObject(optionsFirst);
    }

    public void OptionsToMain() {
        options.SetActive(false);
        main.SetActive(true);
        ev.SetSelectedGameObject(mainFirst);
    }

    public void OptionsToGraphics() {
        options.SetActive(false);
        graphics.SetActive(true);
        ev.SetSelectedGameObject(graphicsFirst);
    }

    /// <summary>
    /// Entering and leaving the audio panel both hide the 5.1 warning, so the panel always opens
    /// without it.
    /// </summary>
    public void OptionsToAudio() {
        options.SetActive(false);
        sound51AYS.SetActive(false);
        audioS.SetActive(true);
        ev.SetSelectedGameObject(audioFirst);
    }

    public void OptionsToControls() {
        options.SetActive(false);
        controls.SetActive(true);
        ev.SetSelectedGameObject(controlsFirst);
    }

    public void OptionsToGame() {
        options.SetActive(false);
        game.SetActive(true);
        ev.SetSelectedGameObject(gameFirst);
    }

    public void GraphicsToOptions() { //backspace buttons
        graphics.SetActive(false);
        options.SetActive(true);
        ev.SetSelectedGameObject(optionsFirst);
    }

    public void AudioToOptions() {
        audioS.SetActive(false);
        sound51AYS.SetActive(false);
        options.SetActive(true);
        ev.SetSelectedGameObject(optionsFirst);
    }

    public void ControlsToOptions() {
        controls.SetActive(false);
        options.SetActive(true);
        ev.SetSelectedGameObject(optionsFirst);
    }

    public void GameToOptions() {
        game.SetActive(false);
        options.SetActive(true);
        ev.SetSelectedGameObject(optionsFirst);
    }

    /// <summary>
    /// Shows the 5.1 warning object; OptionsToAudio and AudioToOptions hide it again.
    /// </summary>
    public void Sound51AYS() { //toggle on/off audio 5.1
        sound51AYS.gameObject.SetActive(true);
    }

    /// <summary>
    /// After the 1.5-second fade, loads the scene with build index 1.
    /// </summary>
    IEnumerator Exiting() {
        yield return new WaitForSeconds(1.5f);
        UnityEngine.Application.LoadLevel(1);
    }

}
