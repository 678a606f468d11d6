/*
 * Exercises the audio, controls and graphics settings menus. Each test builds a menu's widgets,
 * steps one frame so its startup code runs, then checks the PlayerPrefs keys, widget values and
 * engine state it leaves. Each menu has two tests. The first covers a first run with no save,
 * then, after Host.Reset, a run that loads hand-written prefs. The second drives the setters and
 * ResetToDefaults. The fields cam and chara keep the camera and player made by Controls, so
 * asserts can read what the menu pushed into them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SettingsMenuTests : EngineTest
{
	CameraFollower cam;
	ThirdPersonController chara;

	/// <summary>
	/// Builds a menu of type T and adds, for each space-separated name, a Slider, a Dropdown or a
	/// plain object. Each one goes to Set under that same name, so every name must match a member
	/// of the menu. The slider and box lists drop empty entries, which lets a menu pass "" for a
	/// widget kind it lacks.
	/// </summary>
	static T Menu<T>(string sliders, string boxes, string ticks) where T : MonoBehaviour {
		T m = Add<T>(typeof(T).Name);
		foreach (string s in sliders.Split(' ', System.StringSplitOptions.RemoveEmptyEntries)) Set(m, s, Add<Slider>(s));
		foreach (string b in boxes.Split(' ', System.StringSplitOptions.RemoveEmptyEntries)) Set(m, b, Add<Dropdown>(b));
		foreach (string t in ticks.Split(' ')) Set(m, t, Obj(t));
		return m;
	}

	/// <summary>
	/// An unwritten key reads as -1, so a key the menu never saved can't pass as 0.
	/// </summary>
	static int[] Prefs(string keys) { return keys.Split(' ').Select(k => PlayerPrefs.GetInt(k, -1)).ToArray(); }
	static float Value(object m, string slider) { return Get<Slider>(m, slider).value; }
	static bool Shown(object m, string tick) { return Get<GameObject>(m, tick).activeSelf; }
	static void Save(string keys, params int[] values) { foreach (var (k, v) in keys.Split(' ').Zip(values)) PlayerPrefs.SetInt(k, v); }

	AudioMenuSettings AudioMenu() {
		AudioMenuSettings a = Menu<AudioMenuSettings>("musicSlider effectsSlider masterSlider", "", "sound51Tick");
		Set(a, "masterMixer", new UnityEngine.Audio.AudioMixer());
		// One Step lets the menu's startup code write the first-run defaults or read the save.
		Step();
		return a;
	}

	[Fact]
	public void AudioFirstRunSavesTensAndLaterRunsReadTheSave() {
		AudioMenuSettings a = AudioMenu();
		Assert.Equal(new[] { 10, 10, 10, 0 }, Prefs("Music Effects Master 5.1Sound"));
		Assert.Equal(10f, Value(a, "masterSlider"));
		Assert.False(Shown(a, "sound51Tick"));
		Host.Reset();
		Save("Music Effects Master 5.1Sound", 3, 4, 5, 1);
		a = AudioMenu();
		Assert.Equal(new[] { 3f, 4f, 5f }, new[] { "musicSlider", "effectsSlider", "masterSlider" }.Select(s => Value(a, s)));
		Assert.True(Shown(a, "sound51Tick"));
	}

	/// <summary>
	/// A music slider at 2.6 is saved as 3, while the effects and master values 4 and 7 reach the
	/// mixer's sfxVol and masterVol as set. Loading build index 4 before Sound51Toggle checks that
	/// the speaker switch leaves the active scene at 4. A second toggle returns to stereo, saves 0
	/// and hides the tick.
	/// </summary>
	[Fact]
	public void AudioSettersSaveSetTheMixerAndReset() {
		AudioMenuSettings a = AudioMenu();
		Get<Slider>(a, "musicSlider").value = 2.6f;
		a.SetMusic();
		Get<Slider>(a, "effectsSlider").value = 4f;
		a.SetEffects();
		Get<Slider>(a, "masterSlider").value = 7f;
		a.SetMaster();
		Assert.Equal(new[] { 3, 4, 7 }, Prefs("Music Effects Master"));
		var mixer = Get<UnityEngine.Audio.AudioMixer>(a, "masterMixer");
		float sfx, master;
		Assert.True(mixer.GetFloat("sfxVol", out sfx) && mixer.GetFloat("masterVol", out master) && sfx == 4f && master == 7f);
		Get<Slider>(a, "musicSlider").value = 9f;
		a.ResetToDefaults();
		Assert.Equal(10f, Value(a, "musicSlider"));
		Assert.Equal(new[] { 10, 10, 10 }, Prefs("Music Effects Master"));
		SceneManager.LoadScene(4);
		a.Sound51Toggle();
		Assert.Equal(AudioSpeakerMode.Mode5point1, AudioSettings.GetConfiguration().speakerMode);
		Assert.Equal(1, PlayerPrefs.GetInt("5.1Sound"));
		Assert.True(Shown(a, "sound51Tick"));
		Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
		a.Sound51Toggle();
		Assert.Equal(AudioSpeakerMode.Stereo, AudioSettings.GetConfiguration().speakerMode);
		Assert.Equal(0, PlayerPrefs.GetInt("5.1Sound"));
		Assert.False(Shown(a, "sound51Tick"));
	}

	/// <summary>
	/// The camera has X inversion on and the player has vibration on, so a first run that takes its
	/// values from them saves IX, IY, Speed, VIB and Language as 1, 0, 3, 1, 0.
	/// </summary>
	ControlsSettings Controls() {
		cam = Add<CameraFollower>("Camera", "MainCamera");
		cam.enabled = false;
		cam.fpvInvertXAxis = true;
		chara = Add<ThirdPersonController>("Player", "Player");
		chara.enabled = false;
		chara.vibrationOn = true;
		ControlsSettings c = Menu<ControlsSettings>("speedSlider", "langBox", "ixText iyText vibText");
		Step();
		return c;
	}

	/// <summary>
	/// A saved IX of 2 doesn't count as on: X inversion ends up off and the key is rewritten as 0.
	/// IY 1, Speed 7, VIB 0 and Language 2 reach the camera, slider, player, dropdown and ticks
	/// unchanged.
	/// </summary>
	[Fact]
	public void ControlsFirstRunTakesTheCameraAndPlayerLaterRunsReadTheSave() {
		ControlsSettings c = Controls();
		Assert.Equal(new[] { 1, 0, 3, 1, 0 }, Prefs("IX IY Speed VIB Language"));
		Assert.Equal(3, cam.cameraSpeed);
		Assert.True(Shown(c, "ixText") && !Shown(c, "iyText") && Shown(c, "vibText"));
		Host.Reset();
		Save("IX IY Speed VIB Language", 2, 1, 7, 0, 2);
		c = Controls();
		Assert.True(!cam.fpvInvertXAxis && cam.fpvInvertYAxis && !chara.vibrationOn);
		Assert.Equal(7, cam.cameraSpeed);
		Assert.Equal(7f, Value(c, "speedSlider"));
		Assert.Equal(2, Get<Dropdown>(c, "langBox").value);
		Assert.True(!Shown(c, "ixText") && Shown(c, "iyText") && !Shown(c, "vibText"));
		Assert.Equal(new[] { 0, 1, 7, 0, 2 }, Prefs("IX IY Speed VIB Language"));
	}

	/// <summary>
	/// SetIX, SetIY and SetVibration each flip their flag, so from 1, 0, 1 they give 0, 1, 0. A
	/// speed of 5.4 is saved and applied as 5. ResetToDefaults puts back 3 and the first-run flags,
	/// whatever the slider held.
	/// </summary>
	[Fact]
	public void ControlsSettersSavePushAndReset() {
		ControlsSettings c = Controls();
		c.SetIX();
		c.SetIY();
		Get<Slider>(c, "speedSlider").value = 5.4f;
		c.SetSpeed();
		c.SetVibration();
		Get<Dropdown>(c, "langBox").value = 1;
		c.SetLang();
		Assert.Equal(new[] { 0, 1, 5, 0, 1 }, Prefs("IX IY Speed VIB Language"));
		Assert.True(!cam.fpvInvertXAxis && cam.fpvInvertYAxis && !chara.vibrationOn);
		Assert.Equal(5, cam.cameraSpeed);
		Assert.True(!Shown(c, "ixText") && Shown(c, "iyText") && !Shown(c, "vibText"));
		Get<Slider>(c, "speedSlider").value = 9f;
		c.ResetToDefaults();
		Assert.Equal(3f, Value(c, "speedSlider"));
		Assert.True(cam.fpvInvertXAxis && !cam.fpvInvertYAxis && chara.vibrationOn);
		Assert.Equal(new[] { 1, 0, 3, 1, 0 }, Prefs("IX IY Speed VIB Language"));
	}

	GraphicsSettings Graphics() {
		GraphicsSettings g = Menu<GraphicsSettings>("", "resBox qualityBox", "screenText");
		Step();
		return g;
	}

	/// <summary>
	/// A 1366x768 desktop gives resolution index 9 and a 1366-wide screen. A 1000-wide desktop
	/// falls back to index 0 and an 800-wide screen. Both start fullscreen at quality 5 from a
	/// 640x480 window. A save of 2, 0, 1 then gives 1024x768, windowed, at quality 1.
	/// </summary>
	[Fact]
	public void GraphicsFirstRunMatchesTheDesktopLaterRunsReadTheSave() {
		foreach (int w in new[] { 1366, 1000 }) {
			Host.Reset();
			Screen.currentResolution = new Resolution { width = w, height = 768 };
			Screen.SetResolution(640, 480, false);
			GraphicsSettings g = Graphics();
			Assert.Equal(new[] { w == 1366 ? 9 : 0, 1, 5 }, Prefs("SettingsResolution SettingsFullScreen SettingsQuality"));
			Assert.Equal(w == 1366 ? 1366 : 800, Screen.width);
			Assert.True(Screen.fullScreen && Shown(g, "screenText"));
			Assert.Equal(5, QualitySettings.GetQualityLevel());
		}
		Host.Reset();
		Save("SettingsResolution SettingsFullScreen SettingsQuality", 2, 0, 1);
		GraphicsSettings s = Graphics();
		Assert.Equal(new[] { 1024, 768 }, new[] { Screen.width, Screen.height });
		Assert.False(Screen.fullScreen || Shown(s, "screenText"));
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Assert.Equal(2, Get<Dropdown>(s, "resBox").value);
	}

	/// <summary>
	/// Index 4 applies 1280x720, and ToggleScreen leaves the fullscreen of the first run, saving 0.
	/// ResetToDefaults sets the box to 15 and a 1920-wide screen, replacing the 7 just chosen.
	/// </summary>
	[Fact]
	public void GraphicsSettersSaveApplyAndReset() {
		GraphicsSettings g = Graphics();
		Get<Dropdown>(g, "resBox").value = 4;
		g.SetRes();
		Get<Dropdown>(g, "qualityBox").value = 2;
		g.SetQuality();
		g.ToggleScreen();
		Assert.Equal(new[] { 4, 0, 2 }, Prefs("SettingsResolution SettingsFullScreen SettingsQuality"));
		Assert.Equal(new[] { 1280, 720 }, new[] { Screen.width, Screen.height });
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.False(Screen.fullScreen || Shown(g, "screenText"));
		Get<Dropdown>(g, "resBox").value = 7;
		g.ResetToDefaults();
		Assert.Equal(15, Get<Dropdown>(g, "resBox").value);
		Assert.Equal(1920, Screen.width);
	}
}
