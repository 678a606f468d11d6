// Plain stand-in for the game engine's application side: saved prefs (in memory), scene loading (recorded,
// not performed), the screen, quality, cursor, keyboard, render settings, cameras and the secondary
// touchpad device. A test or the example plays the host's part through the setters and the Press/Set methods.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		static PlayerPrefs() { Host.OnReset += () => values.Clear(); }

		public static void SetInt(string key, int value) { values[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { int v; return values.TryGetValue(key, out v) ? v : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
	}

	public static class Application
	{
		static Application() { Host.OnReset += () => { targetFrameRate = -1; quitRequested = false; }; }

		public static int targetFrameRate = -1;
		// Whether the game asked to quit; the host reads it.
		public static bool quitRequested { get; private set; }

		public static void Quit() { quitRequested = true; }
		public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
	}

	public struct Resolution
	{
		public int width, height;
	}

	public static class Screen
	{
		static Screen() { Host.OnReset += Restore; Restore(); }

		// The desktop's resolution; the host sets it.
		public static Resolution currentResolution { get; set; }
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static bool fullScreen { get; set; }
		public static bool lockCursor {
			get { return Cursor.lockState == CursorLockMode.Locked; }
			set { Cursor.lockState = value ? CursorLockMode.Locked : CursorLockMode.None; Cursor.visible = !value; }
		}

		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate = 0) {
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}

		static void Restore() {
			currentResolution = new Resolution { width = 1920, height = 1080 };
			SetResolution(1920, 1080, true);
		}
	}

	public static class QualitySettings
	{
		static int level;

		static QualitySettings() { Host.OnReset += () => level = 0; }

		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
		public static int GetQualityLevel() { return level; }
	}

	public enum CursorLockMode { None, Locked }

	public static class Cursor
	{
		static Cursor() { Host.OnReset += () => { visible = true; lockState = CursorLockMode.None; }; }

		public static bool visible = true;
		public static CursorLockMode lockState;
	}

	public enum KeyCode { Escape = 27, Q = 113 }

	public static class Input
	{
		static readonly Dictionary<KeyCode, int> pressFrames = new Dictionary<KeyCode, int>();

		static Input() { Host.OnReset += () => pressFrames.Clear(); }

		// The host presses a key: it is down in the next frame Host.Step runs, and only in that one.
		public static void PressKey(KeyCode key) { pressFrames[key] = Time.frameCount + 1; }
		public static bool GetKeyDown(KeyCode key) { int f; return pressFrames.TryGetValue(key, out f) && f == Time.frameCount; }
	}

	public static class RenderSettings
	{
		static RenderSettings() { Host.OnReset += () => { ambientLight = ambientEquatorColor = ambientGroundColor = default(Color); skybox = null; }; }

		public static Color ambientLight { get; set; }
		public static Color ambientEquatorColor { get; set; }
		public static Color ambientGroundColor { get; set; }
		public static Material skybox { get; set; }
	}

	public enum RenderingPath { UsePlayerSettings = -1, DeferredLighting = 2 }

	public class Camera : Behaviour
	{
		public RenderingPath renderingPath = RenderingPath.UsePlayerSettings;

		public static Camera main { get { return Host.All<Camera>().FirstOrDefault(c => c.isActiveAndEnabled && c.CompareTag("MainCamera")); } }

		// A ray from the camera through a screen point, for a view 60 degrees high.
		public Ray ScreenPointToRay(Vector3 position) {
			float scale = Mathf.Tan(30f * Mathf.Deg2Rad) / (Screen.height * 0.5f);
			Vector3 x = transform.right * ((position.x - Screen.width * 0.5f) * scale);
			Vector3 y = transform.up * ((position.y - Screen.height * 0.5f) * scale);
			return new Ray(transform.position, transform.forward + x + y);
		}
	}

	public struct Touch
	{
		public int tapCount;
		public Vector2 position, deltaPosition;
		public float deltaTime;
	}

	// The secondary touchpad; the host sets its state.
	public static class AndroidInput
	{
		static Touch[] touches = new Touch[0];

		static AndroidInput() { Host.OnReset += () => { touches = new Touch[0]; secondaryTouchEnabled = false; secondaryTouchWidth = secondaryTouchHeight = 0; }; }

		public static bool secondaryTouchEnabled { get; set; }
		public static int secondaryTouchWidth { get; set; }
		public static int secondaryTouchHeight { get; set; }
		public static int touchCountSecondary { get { return touches.Length; } }

		public static void SetSecondaryTouches(params Touch[] current) { touches = current; }
		public static Touch GetSecondaryTouch(int index) { return touches[index]; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal int index;
		public int buildIndex { get { return index; } }
	}

	// Loading is recorded, not performed: the scene asked for becomes the active one.
	public static class SceneManager
	{
		static Scene active;

		static SceneManager() { Host.OnReset += () => active = new Scene(); }

		public static void LoadScene(int sceneBuildIndex) { active = new Scene { index = sceneBuildIndex }; }
		public static Scene GetActiveScene() { return active; }
	}
}
