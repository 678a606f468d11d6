/*
 * Runs the title screen. Start sets up input, three AudioSources and saved-progress visuals.
 * Update restores a selected button when nothing is selected, highlights and plays sounds on
 * navigation, and handles back input. Panels are swapped by transition methods that each hide one
 * panel, show another and select its first element. Other actions start the game, wipe PlayerPrefs
 * progress and quit after a short fade.
 */
using UnityEngine;
using System.Collections;
using Rewired;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TitleMenu : MonoBehaviour {

	private EventSystem ev;

	[SerializeField]
	private GameObject main;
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
	private GameObject levelSelect;
	[SerializeField]
	private GameObject credits;

	[SerializeField]
	private GameObject mainFirst;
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
	private GameObject levelSelectFirst;
	[SerializeField]
	private GameObject creditsFirst;

	[SerializeField]
	private GameObject highlighter;
	[SerializeField]
	private GameObject deleteQuery;
	[SerializeField]
	private GameObject sound51AYS;

	public AudioClip[] buttonSounds;
	public GameObject beerontable;
	public GameObject beerfalling;
	public GameObject ceilingfan;
	public Animator suicideguy;
	public Animator cameras;
	public Animator camera1;

	public GameObject menu;
	public Animator gui;

	public Text startText;

	private CameraFollower cam;

	private Player input;

	void Start () {

		main.SetActive (true);

		input = ReInput.players.GetPlayer (0);

		AudioSource[] sources = this.gameObject.GetComponents<AudioSource>();
		// The order of the components matters: sound and sound2 alternate for navigation clicks,
		// and sound3 is for confirm presses.
		sound = sources[0];
		sound2 = sources[1];
		sound3 = sources[2];

		Cursor.lockState = CursorLockMode.None;
		Cursor.visible = true;

		// Once Cinematic3 is 1, the start button reads CONTINUE. If level 25 is not complete, the
		// table scene is also switched to its beer-fallen state.
		if (PlayerPrefs.GetInt ("Cinematic3") == 1) {

			startText.text = "CONTINUE";

			if (PlayerPrefs.GetInt ("completelevel25") == 0) {

				suicideguy.SetTrigger ("WithBeerTrigger");
				beerontable.SetActive (false);
				beerfalling.SetActive (true);
				ceilingfan.GetComponent<RotationObject> ().enabled = false;

			}

		}

	}

	void Update () {

		if (input == null) {

			input = ReInput.players.GetPlayer (0);

		}

		if (ev == null) {

			ev = GameObject.Find ("EventSystem").gameObject.GetComponent<EventSystem>();

		}

		// When nothing is selected, stick input selects the active panel's first element. If more
		// than one panel were active, the last check would win.
		if (ev.currentSelectedGameObject == null) {

			if (input.GetAxis ("LV") != 0 || input.GetAxis ("LH") != 0) {

				if (main.activeInHierarchy) {

					ev.SetSelectedGameObject (mainFirst);

				}

				if (options.activeInHierarchy) {

					ev.SetSelectedGameObject (optionsFirst);

				}

				if (graphics.activeInHierarchy) {

					ev.SetSelectedGameObject (graphicsFirst);

				}

				if (audioS.activeInHierarchy) {

					ev.SetSelectedGameObject (audioFirst);

				}

				if (controls.activeInHierarchy) {

					ev.SetSelectedGameObject (controlsFirst);

				}

				if (game.activeInHierarchy) {

					ev.SetSelectedGameObject (gameFirst);

				}

				if (levelSelect.activeInHierarchy) {

					ev.SetSelectedGameObject (levelSelectFirst);

				}
				if (credits.activeInHierarchy) {

					ev.SetSelectedGameObject (creditsFirst);

				}

			}

		}

		if (input.GetAxis ("LH") != 0 || input.GetAxis ("LV") != 0) {

			// prevGo holds the last highlighted object, so effects run only when the selection has
			// actually changed.
			if (ev.currentSelectedGameObject != prevGo) {

				SelectNewButton (ev.currentSelectedGameObject);

			}

		}

		if (ev.currentSelectedGameObject != null) {

			if (input.GetButtonDown ("Jump") || input.GetButtonDown ("Interact")) {
			
				// Turning the source off and on replaces a Play call. It sounds only if the source
				// plays when enabled.
				sound3.enabled = false;
				sound3.enabled = true;
			
			}

		}

		if (input.GetButtonDown ("Pick") || Input.GetKeyDown (KeyCode.Escape)) {

			// The order keeps back input to one step per press. Options is checked before its
			// subpanels, so going back from graphics to options does not also go on to main in the
			// same frame.
			if (options.activeInHierarchy) {

				OptionsToMain ();

			}

			if (graphics.activeInHierarchy) {

				GraphicsToOptions ();

			}

			if (audioS.activeInHierarchy) {

				AudioToOptions ();

			}

			if (controls.activeInHierarchy) {

				ControlsToOptions ();

			}

			if (game.activeInHierarchy) {

				GameToOptions ();

			}

			if (levelSelect.activeInHierarchy) {

				LSToMain ();

			}

			if (credits.activeInHierarchy) {

				CreditsToMain ();

			}

		}

	}

	private AudioSource sound;
	private AudioSource sound2;
	private AudioSource sound3;
	private bool sourceSelect;
	private GameObject prevGo;
	private Vector3 prevScale;

	public void SelectNewButton (GameObject curHighlighted) {

		// A slider grows only on y. Other controls grow 10% on x and y, and the previous one goes
		// back to scale 1.
		if (curHighlighted.gameObject.name == "Slider") {

			curHighlighted.transform.localScale = new Vector3 (1f, 1.1f, 1f);

		}

		else {

			curHighlighted.transform.localScale = new Vector3 (1.1f, 1.1f, 1f);

		}

		if (prevGo != null) {

			prevGo.transform.localScale = Vector3.one;

		}

		// Skipped when a confirm button was pressed this frame, because Update plays sound3 for
		// that.
		if (!input.GetButtonDown ("Jump") && !input.GetButtonDown ("Interact")) {
		
			if (sourceSelect) {

				// Random.Range with ints excludes the upper bound, so this picks indices 0 to 3.
				// buttonSounds needs at least four clips. Alternating between sources lets a new
				// click play without cutting off the last one.
				sound.clip = buttonSounds [Random.Range (0, 4)];
				sound.enabled = false;
				sound.enabled = true;

			}

			else {

				sound2.clip = buttonSounds [Random.Range (0, 4)];
				sound2.enabled = false;
				sound2.enabled = true;

			}

			sourceSelect = !sourceSelect;
		
		}

		prevGo = curHighlighted;

		// The highlighter goes on the Button child, else on the slider handle, else on Tick1. Each
		// case gets its own local scale.
		if (curHighlighted.gameObject.transform.FindChild ("Button") != null) {

			highlighter.transform.SetParent (curHighlighted.gameObject.transform.FindChild("Button").transform);
			highlighter.transform.localPosition = Vector3.zero;
			highlighter.transform.localScale = new Vector3 (0.1f, 1.1f, 1.1f);

		}

		else if (curHighlighted.gameObject.transform.FindChild ("Handle Slide Area") != null) {

			highlighter.transform.SetParent (curHighlighted.gameObject.transform.FindChild("Handle Slide Area").FindChild("Handle").FindChild("Slider").transform);
			highlighter.transform.localPosition = Vector3.zero;
			highlighter.transform.localScale = new Vector3 (0.1f, 1.1f, 0.21f);

		}

		else {

			highlighter.transform.SetParent (curHighlighted.gameObject.transform.FindChild("Tick1").transform);
			highlighter.transform.localPosition = Vector3.zero;
			highlighter.transform.localScale = new Vector3 (0.1f, 1.1f, 0.45f);

		}

	}

	public void StartGame() {

		Cursor.lockState = CursorLockMode.Locked;
		Cursor.visible = false;

		// A save with completelevel1 at 0 plays the intro animations. Any other value loads level
		// index 3 through LevelSelect.
		if (PlayerPrefs.GetInt ("completelevel1") == 0) {

			suicideguy.SetTrigger ("Sleep");

			cameras.SetBool ("OnOff", true);
			camera1.SetBool ("OnOff", true);

			gui.SetBool ("Away", true);

		} else {

			StartCoroutine(this.GetComponent<LevelSelect>().LoadLevelIndex(3));

		}

	}

	public void DeleteQuery () {

		deleteQuery.gameObject.SetActive (true);

	}

	public void DeleteBack () {

		deleteQuery.gameObject.SetActive (false);

	}

	public void DeleteData () {
	
		// Zeroes 4 Cinematic keys, 25 completelevel keys, 25 Statue keys and 5 Done keys.
		PlayerPrefs.SetInt ("Cinematic1", 0);
		PlayerPrefs.SetInt ("Cinematic2", 0);
		PlayerPrefs.SetInt ("Cinematic3", 0);
		PlayerPrefs.SetInt ("Cinematic4", 0);

		PlayerPrefs.SetInt ("completelevel1", 0);
		PlayerPrefs.SetInt ("completelevel2", 0);
		PlayerPrefs.SetInt ("completelevel3", 0);
		PlayerPrefs.SetInt ("completelevel4", 0);
		PlayerPrefs.SetInt ("completelevel5", 0);
		PlayerPrefs.SetInt ("completelevel6", 0);
		PlayerPrefs.SetInt ("completelevel7", 0);
		PlayerPrefs.SetInt ("completelevel8", 0);
		PlayerPrefs.SetInt ("completelevel9", 0);
		PlayerPrefs.SetInt ("completelevel10", 0);
		PlayerPrefs.SetInt ("completelevel11", 0);
		PlayerPrefs.SetInt ("completelevel12", 0);
		PlayerPrefs.SetInt ("completelevel13", 0);
		PlayerPrefs.SetInt ("completelevel14", 0);
		PlayerPrefs.SetInt ("completelevel15", 0);
		PlayerPrefs.SetInt ("completelevel16", 0);
		PlayerPrefs.SetInt ("completelevel17", 0);
		PlayerPrefs.SetInt ("completelevel18", 0);
		PlayerPrefs.SetInt ("completelevel19", 0);
		PlayerPrefs.SetInt ("completelevel20", 0);
		PlayerPrefs.SetInt ("completelevel21", 0);
		PlayerPrefs.SetInt ("completelevel22", 0);
		PlayerPrefs.SetInt ("completelevel23", 0);
		PlayerPrefs.SetInt ("completelevel24", 0);
		PlayerPrefs.SetInt ("completelevel25", 0);

		PlayerPrefs.SetInt ("Statue1", 0);
		PlayerPrefs.SetInt ("Statue2", 0);
		PlayerPrefs.SetInt ("Statue3", 0);
		PlayerPrefs.SetInt ("Statue4", 0);
		PlayerPrefs.SetInt ("Statue5", 0);
		PlayerPrefs.SetInt ("Statue6", 0);
		PlayerPrefs.SetInt ("Statue7", 0);
		PlayerPrefs.SetInt ("Statue8", 0);
		PlayerPrefs.SetInt ("Statue9", 0);
		PlayerPrefs.SetInt ("Statue10", 0);
		PlayerPrefs.SetInt ("Statue11", 0);
		PlayerPrefs.SetInt ("Statue12", 0);
		PlayerPrefs.SetInt ("Statue13", 0);
		PlayerPrefs.SetInt ("Statue14", 0);
		PlayerPrefs.SetInt ("Statue15", 0);
		PlayerPrefs.SetInt ("Statue16", 0);
		PlayerPrefs.SetInt ("Statue17", 0);
		PlayerPrefs.SetInt ("Statue18", 0);
		PlayerPrefs.SetInt ("Statue19", 0);
		PlayerPrefs.SetInt ("Statue20", 0);
		PlayerPrefs.SetInt ("Statue21", 0);
		PlayerPrefs.SetInt ("Statue22", 0);
		PlayerPrefs.SetInt ("Statue23", 0);
		PlayerPrefs.SetInt ("Statue24", 0);
		PlayerPrefs.SetInt ("Statue25", 0);

		PlayerPrefs.SetInt ("Done1", 0);
		PlayerPrefs.SetInt ("Done2", 0);
		PlayerPrefs.SetInt ("Done3", 0);
		PlayerPrefs.SetInt ("Done4", 0);
		PlayerPrefs.SetInt ("Done5", 0);

		LevelSelect levelS = this.gameObject.GetComponent<LevelSelect>();

		// Cycling enabled runs any OnDisable/OnEnable that LevelSelect defines, and CheckPrefs
		// then rereads the zeroed keys.
		levelS.enabled = false;
		levelS.enabled = true;

		levelS.CheckPrefs ();

		DeleteBack ();
	}

	public void ExitGame () {

		StartCoroutine (ExitTheGame ());

	}

	IEnumerator ExitTheGame () {

		if (PlayerPrefs.GetInt ("Cinematic3") != 1) {

			suicideguy.SetTrigger ("Scared");

		}

		// The wait is 0.6 s before the fade and 1.5 s after it, so Quit comes about 2.1 s after
		// ExitGame.
		yield return new WaitForSeconds (0.6f);

		this.gameObject.GetComponent<LevelSelect> ().fadeAnim.SetBool ("OnOff", true);

		yield return new WaitForSeconds (1.5f);

		Application.Quit ();

	}

	// **MAIN**

	public void MainToOptions () {

		main.SetActive (false);
		options.SetActive (true);

		ev.SetSelectedGameObject (optionsFirst);

	}

	public void MainToLS () {

		main.SetActive (false);
		levelSelect.SetActive (true);

		ev.SetSelectedGameObject (levelSelectFirst);

	}

	public void MainToCredits () {

		main.SetActive (false);
		credits.SetActive (true);

		ev.SetSelectedGameObject (creditsFirst);

	}

	// **OPTIONS**

	public void OptionsToMain () {

		options.SetActive (false);
		main.SetActive (true);

		ev.SetSelectedGameObject (mainFirst);

	}

	public void OptionsToGraphics () {

		options.SetActive (false);
		graphics.SetActive (true);

		ev.SetSelectedGameObject (graphicsFirst);

	}

	public void OptionsToAudio () {

		options.SetActive (false);
		audioS.SetActive (true);

		// Opening audio always starts with the sound51AYS prompt hidden. Sound51AYS shows it.
		sound51AYS.SetActive (false);

		ev.SetSelectedGameObject (audioFirst);

	}

	public void OptionsToControls () {

		options.SetActive (false);
		controls.SetActive (true);

		ev.SetSelectedGameObject (controlsFirst);

	}

	public void OptionsToGame () {

		options.SetActive (false);
		game.SetActive (true);

		ev.SetSelectedGameObject (gameFirst);

	}

	public void GraphicsToOptions () {

		graphics.SetActive (false);
		options.SetActive (true);

		ev.SetSelectedGameObject (optionsFirst);

	}

	public void AudioToOptions () {

		audioS.SetActive (false);
		options.SetActive (true);

		sound51AYS.SetActive (false);

		ev.SetSelectedGameObject (optionsFirst);

	}

	public void ControlsToOptions () {

		controls.SetActive (false);
		options.SetActive (true);

		ev.SetSelectedGameObject (optionsFirst);

	}

	public void GameToOptions () {

		// Leaving the game panel also closes an open delete confirmation.
		deleteQuery.gameObject.SetActive (false);

		game.SetActive (false);
		options.SetActive (true);

		ev.SetSelectedGameObject (optionsFirst);

	}

	// **LEVEL SELECT**

	public void LSToMain () {

		levelSelect.SetActive (false);
		main.SetActive (true);

		ev.SetSelectedGameObject (mainFirst);

	}

	// **CREDITS**

	public void CreditsToMain () {

		credits.SetActive (false);
		main.SetActive (true);

		ev.SetSelectedGameObject (mainFirst);

	}

	public void Sound51AYS () {

		sound51AYS.gameObject.SetActive (true);

	}

}
