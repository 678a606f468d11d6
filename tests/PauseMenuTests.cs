/*
 * Checks pause handling. Start toggles pause, the panel methods and Pick move between panels,
 * RestartLevel reloads the current scene, and ExitGame fades before loading scene 0 and then scene
 * 1. Pause builds a disabled player and camera follower, then the menu with panels from
 * TitleMenuTests.Panels. AssertPaused checks, all at once, every piece of state that pausing
 * flips.
 */
using Rewired;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

public class PauseMenuTests : EngineTest
{
	PauseMenu menu;
	ThirdPersonController chara;
	CameraFollower cam;
	EventSystem ev;
	Player input;

	void Pause() {
		chara = Add<ThirdPersonController>("Player", "Player");
		chara.enabled = false;
		chara.input = input = ReInput.players.GetPlayer(0);
		cam = Add<CameraFollower>("Camera", "MainCamera");
		cam.enabled = false;
		menu = Add<PauseMenu>("PauseMenu");
		// Panel later fetches these by name, along with names such as mainFirst, controlsFirst and
		// highlighter.
		ev = TitleMenuTests.Panels(menu, "main options graphics audio game controls", 4);
		menu.snapshotaudioNormal = new AudioMixerSnapshot();
		menu.snapshotaudioPause = new AudioMixerSnapshot();
		Step();
	}

	GameObject Panel(string name) { return Get<GameObject>(menu, name); }

	/// <summary>
	/// Paused means timeScale 0, a visible free cursor, the pause snapshot, isPaused on player and
	/// camera, and the main panel shown. Unpaused is the reverse, with timeScale 1 and a locked
	/// cursor.
	/// </summary>
	void AssertPaused(bool paused) {
		Assert.Equal(paused, menu.pauseOn);
		Assert.Equal(paused ? 0f : 1f, Time.timeScale);
		Assert.Equal(paused, Cursor.visible);
		Assert.Equal(paused ? CursorLockMode.None : CursorLockMode.Locked, Cursor.lockState);
		Assert.Same(paused ? menu.snapshotaudioPause : menu.snapshotaudioNormal, AudioMixerSnapshot.current);
		Assert.Equal(paused, chara.isPaused);
		Assert.Equal(paused, cam.isPaused);
		Assert.Equal(paused, Panel("main").activeSelf);
	}

	[Fact]
	public void StartPausesAndResumes() {
		Pause();
		Step();
		Assert.False(menu.pauseOn);
		Press(input, "Start");
		AssertPaused(true);
		Assert.Same(Panel("mainFirst"), ev.currentSelectedGameObject);
		// Pausing plays the menu's fourth AudioSource.
		Assert.True(menu.GetComponents<AudioSource>()[3].isPlaying);
		Press(input, "Start");
		AssertPaused(false);
	}

	[Fact]
	public void PanelsFollowTheButtonsStickAndPick() {
		Pause();
		Press(input, "Start");
		menu.MainToOptions();
		menu.OptionsToControls();
		ev.SetSelectedGameObject(null);
		input.SetAxis("LH", 1f);
		Step();
		GameObject first = Panel("controlsFirst");
		Assert.Same(first, ev.currentSelectedGameObject);
		Assert.Same(first.transform.Find("Button"), Panel("highlighter").transform.parent);
		// With nothing selected, pushing LH selects the open panel's first button, moves
		// highlighter under its Button child and scales it to 1.1. The other panels' first buttons
		// stay at scale 1.
		Assert.Equal(1.1f, first.transform.localScale.x);
		Assert.Equal(Vector3.one, Panel("mainFirst").transform.localScale);
		input.SetAxis("LH", 0f);
		Press(input, "Pick");
		Assert.False(Panel("controls").activeSelf);
		Assert.True(Panel("options").activeSelf);
		Press(input, "Pick");
		Assert.True(Panel("main").activeSelf);
		Assert.Same(Panel("mainFirst"), ev.currentSelectedGameObject);
		// Pick backs out one level at a time: controls to options, options to main with mainFirst
		// selected, and from main it unpauses.
		Press(input, "Pick");
		AssertPaused(false);
	}

	[Fact]
	public void RestartLevelReloadsTheSceneUnpaused() {
		// Scene 6 is loaded first, so the reload can be seen to stay on build index 6.
		SceneManager.LoadScene(6);
		Pause();
		Press(input, "Start");
		menu.RestartLevel();
		Assert.Equal(6, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
		Assert.False(Cursor.visible);
	}

	[Fact]
	public void ExitGameFadesAndLoadsTheTitle() {
		Pause();
		Animator fade = Anim("FadeFromLeft");
		fade.transform.SetParent(Obj("AimCanvas").transform);
		Press(input, "Start");
		menu.ExitGame();
		Assert.True(fade.GetBool("OnOff"));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Panel("main").activeSelf);
		// ExitGame sets the fade's OnOff, restores timeScale 1 and hides the menu. It keeps player
		// and camera paused with a free cursor and makes the player's body kinematic.
		Assert.True(chara.isPaused && cam.isPaused && Cursor.visible);
		Assert.Equal(CursorLockMode.None, Cursor.lockState);
		Assert.True(chara.GetComponent<Rigidbody>().isKinematic);
		Wait(1.4f);
		// Scene 0 is active 1.4 s after exiting, and scene 1 by 1.6 s.
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Wait(0.2f);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
	}
}
