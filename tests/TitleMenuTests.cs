/*
 * Drives the title menu and the level select. Title builds the menu with eight panels, the props
 * its startup animations touch and a LevelSelect holding 26 level images, then steps once. Prefs
 * set before Title choose the save state. Wait then checks timed fades, scene loads and the quit
 * request against narrow time windows.
 */
using System.Linq;
using Rewired;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TitleMenuTests : EngineTest
{
	TitleMenu menu;
	LevelSelect ls;
	EventSystem ev;
	Sprite locked = new Sprite();

	// The panels, each with a first button, the highlighter, the 5.1 warning and the sounds.
	internal static EventSystem Panels(MonoBehaviour m, string panels, int sources) {
		// Every panel starts hidden, and the audio panel is stored under "audioS". Each
		// first-selected object gets a child "Button" that the highlighter can be moved under.
		foreach (string p in panels.Split(' ')) {
			GameObject panel = Obj(p), first = Obj(p + "First");
			panel.SetActive(false);
			Set(m, p == "audio" ? "audioS" : p, panel);
			Obj("Button").transform.SetParent(first.transform);
			Set(m, p + "First", first);
		}
		Set(m, "highlighter", Obj("Highlighter"));
		Set(m, "sound51AYS", Obj("AYS"));
		Set(m, "buttonSounds", new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() });
		// The stick test expects the source at index 1 to play when a button is selected.
		for (int i = 0; i < sources; i++) m.gameObject.AddComponent<AudioSource>().clip = new AudioClip();
		return Add<EventSystem>("EventSystem");
	}

	void Title() {
		menu = Add<TitleMenu>("Menu");
		ev = Panels(menu, "main options graphics audio game controls levelSelect credits", 3);
		Set(menu, "deleteQuery", Obj("DeleteQuery"));
		menu.beerontable = Obj("BeerOnTable");
		menu.beerfalling = Obj("BeerFalling");
		menu.beerfalling.SetActive(false);
		menu.ceilingfan = Obj("CeilingFan");
		menu.ceilingfan.AddComponent<RotationObject>().velocity = 90f;
		menu.suicideguy = Anim();
		menu.cameras = Anim();
		menu.camera1 = Anim();
		menu.gui = Anim();
		menu.startText = Add<Text>("StartText");
		menu.startText.text = "START";
		ls = menu.gameObject.AddComponent<LevelSelect>();
		ls.fadeAnim = Anim("Fade");
		ls.LS = Get<GameObject>(menu, "levelSelect");
		ls.locked = locked;
		ls.levelImages = Enumerable.Range(0, 26).Select(i => Add<Image>("Level" + i)).ToArray();
		foreach (Image i in ls.levelImages) i.sprite = new Sprite();
		Step();
	}

	GameObject Panel(string name) { return Get<GameObject>(menu, name); }
	static int Scene() { return SceneManager.GetActiveScene().buildIndex; }

	/// <summary>
	/// With no save the menu shows START. Cinematic3 with completelevel25 shows CONTINUE without
	/// the beer scene. Cinematic3 alone shows CONTINUE, drops the beer and leaves the fan's angle
	/// near zero after one second.
	/// </summary>
	[Fact]
	public void StartShowsContinueAndTheBeerSceneStoppingTheFanByPrefs() {
		foreach (int save in new[] { 0, 1, 2 }) {
			Host.Reset();
			if (save > 0) PlayerPrefs.SetInt("Cinematic3", 1);
			if (save == 1) PlayerPrefs.SetInt("completelevel25", 1);
			Title();
			Wait(1f);
			bool beer = save == 2;
			Assert.Equal(save > 0 ? "CONTINUE" : "START", menu.startText.text);
			Assert.Equal(beer, menu.suicideguy.GetBool("WithBeerTrigger"));
			Assert.Equal(!beer, menu.beerontable.activeSelf);
			Assert.Equal(beer, menu.beerfalling.activeSelf);
			Assert.Equal(beer, menu.ceilingfan.transform.localEulerAngles.z < 1f);
		}
	}

	/// <summary>
	/// Nothing is selected until the stick moves. Then the main panel's first button is selected,
	/// scaled to 1.1, gets the highlighter and plays a sound. Escape backs out from graphics to
	/// options, and Pick backs out to main, reselecting the same button.
	/// </summary>
	[Fact]
	public void StickSelectsAndPickOrEscapeGoesBack() {
		Title();
		Player input = ReInput.players.GetPlayer(0);
		Step();
		Assert.Null(ev.currentSelectedGameObject);
		input.SetAxis("LV", 1f);
		Step();
		GameObject first = Panel("mainFirst");
		Assert.Same(first, ev.currentSelectedGameObject);
		Assert.Equal(1.1f, first.transform.localScale.x);
		Assert.Same(first.transform.Find("Button"), Panel("highlighter").transform.parent);
		Assert.True(menu.GetComponents<AudioSource>()[1].isPlaying);
		input.SetAxis("LV", 0f);
		menu.MainToOptions();
		menu.OptionsToGraphics();
		Input.PressKey(KeyCode.Escape);
		Step();
		Assert.False(Panel("graphics").activeSelf);
		Assert.True(Panel("options").activeSelf);
		input.SetButton("Pick", true);
		Step();
		Assert.False(Panel("options").activeSelf);
		Assert.True(Panel("main").activeSelf);
		Assert.Same(first, ev.currentSelectedGameObject);
	}

	/// <summary>
	/// Without completelevel1, StartGame plays the wake-up animations and stays in scene 0 with no
	/// fade. With it, the fade starts at once and build index 3 loads between 1.4 and 1.6 seconds.
	/// </summary>
	[Fact]
	public void StartGameWakesTheGuyOrLoadsTheHubAfterTheFade() {
		Title();
		menu.StartGame();
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
		Assert.False(Cursor.visible);
		Assert.True(menu.suicideguy.GetBool("Sleep") && menu.cameras.GetBool("OnOff") && menu.camera1.GetBool("OnOff") && menu.gui.GetBool("Away"));
		Wait(2f);
		Assert.False(ls.fadeAnim.GetBool("OnOff"));
		Assert.Equal(0, Scene());
		PlayerPrefs.SetInt("completelevel1", 1);
		menu.StartGame();
		Assert.True(ls.fadeAnim.GetBool("OnOff"));
		Wait(1.4f);
		Assert.Equal(0, Scene());
		Wait(0.2f);
		Assert.Equal(3, Scene());
	}

	/// <summary>
	/// GetInt with a default of 1 means each key must hold a stored 0, not just be absent.
	/// </summary>
	[Fact]
	public void DeleteDataResetsTheSaveAndLocksTheLevels() {
		string[] keys = { "Cinematic4", "completelevel1", "completelevel24", "Statue25", "Done5" };
		foreach (string k in keys) PlayerPrefs.SetInt(k, 1);
		Title();
		menu.DeleteQuery();
		Assert.NotSame(locked, ls.levelImages[24].sprite);
		menu.DeleteData();
		Assert.All(keys, k => Assert.Equal(0, PlayerPrefs.GetInt(k, 1)));
		Assert.Same(locked, ls.levelImages[24].sprite);
		Assert.Same(locked, ls.levelImages[25].sprite);
		Assert.False(Panel("deleteQuery").activeSelf);
	}

	/// <summary>
	/// The fade starts between 0.5 and 0.7 seconds, and quit is requested between 2.0 and 2.3.
	/// ResetTrigger clears the first Scared, so the last assert reads only the second call, made
	/// with Cinematic3 set.
	/// </summary>
	[Fact]
	public void ExitGameScaresTheGuyAndQuitsAfterTheFade() {
		Title();
		menu.ExitGame();
		Assert.True(menu.suicideguy.GetBool("Scared"));
		Wait(0.5f);
		Assert.False(ls.fadeAnim.GetBool("OnOff"));
		Wait(0.2f);
		Assert.True(ls.fadeAnim.GetBool("OnOff"));
		Wait(1.3f);
		Assert.False(Application.quitRequested);
		Wait(0.3f);
		Assert.True(Application.quitRequested);
		PlayerPrefs.SetInt("Cinematic3", 1);
		menu.suicideguy.ResetTrigger("Scared");
		menu.ExitGame();
		Assert.False(menu.suicideguy.GetBool("Scared"));
	}

	/// <summary>
	/// With no level done, LoadHubWorld doesn't fade. With levels 1 and 2 done, images 0 to 2 and
	/// 25 stay unlocked and 3 is locked. LoadLevel(12) does nothing, while LoadLevel(4) then
	/// LoadLevel(2) end in build index 4 within the same 1.4 to 1.6 second window.
	/// </summary>
	[Fact]
	public void LevelSelectLoadsOnlyUnlockedLevelsAfterTheFade() {
		Title();
		ls.LoadHubWorld();
		Assert.False(ls.fadeAnim.GetBool("OnOff"));
		Host.Reset();
		PlayerPrefs.SetInt("completelevel1", 1);
		PlayerPrefs.SetInt("completelevel2", 1);
		Title();
		Assert.Equal(new[] { false, false, false, true, false }, new[] { 0, 1, 2, 3, 25 }.Select(i => ls.levelImages[i].sprite == locked));
		ls.LoadLevel(12);
		Wait(2f);
		Assert.False(ls.fadeAnim.GetBool("OnOff"));
		Assert.Equal(0, Scene());
		ls.LoadLevel(4);
		ls.LoadLevel(2);
		Assert.True(ls.fadeAnim.GetBool("OnOff"));
		Wait(1.4f);
		Assert.Equal(0, Scene());
		Wait(0.2f);
		Assert.Equal(4, Scene());
	}
}
