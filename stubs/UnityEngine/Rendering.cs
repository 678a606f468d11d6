// Plain stand-in for the game engine's rendering side: materials, textures, renderers, particle systems,
// the navigation agent and the terrain. Nothing is drawn; they hold the state the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object {}

	public class MovieTexture : Texture
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Texture mainTexture { get; set; }

		public Material() {}
		public Material(Material source) {
			name = source.name;
			mainTexture = source.mainTexture;
			floats = new Dictionary<string, float>(source.floats);
			colors = new Dictionary<string, Color>(source.colors);
		}

		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
		public float GetFloat(string propertyName) { float v; return floats.TryGetValue(propertyName, out v) ? v : 0f; }
		public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
		public Color GetColor(string propertyName) { Color v; return colors.TryGetValue(propertyName, out v) ? v : default(Color); }
	}

	public class Renderer : Component
	{
		Material[] slots = new Material[0];
		readonly List<Material> copies = new List<Material>();

		public Rendering.ShadowCastingMode shadowCastingMode = Rendering.ShadowCastingMode.On;

		public Material sharedMaterial { get { return slots.Length > 0 ? slots[0] : null; } set { slots = new[] { value }; } }
		public Material material { get { if (slots.Length == 0) slots = new Material[1]; return Own()[0]; } }
		public Material[] materials { get { return (Material[])Own().Clone(); } set { slots = (Material[])value.Clone(); } }

		// On first read the renderer makes its own copy of each material it shares (a blank one where it has none).
		Material[] Own() {
			for (int i = 0; i < slots.Length; i++) {
				if (slots[i] != null && copies.Contains(slots[i])) continue;
				Material copy = slots[i] == null ? new Material() : new Material(slots[i]) { name = slots[i].name + " (Instance)" };
				copies.Add(copy);
				slots[i] = copy;
			}
			return slots;
		}
	}

	public class MeshRenderer : Renderer {}
	public class SkinnedMeshRenderer : Renderer {}

	public class ParticleSystem : Component
	{
		bool emitting = true;

		// Plays from the start, as the engine's systems do by default.
		public bool isPlaying { get; private set; } = true;
		public EmissionModule emission { get { return new EmissionModule(this); } }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }

		// A view of its system's emission: copies of it all switch the same system.
		public struct EmissionModule
		{
			readonly ParticleSystem system;

			internal EmissionModule(ParticleSystem system) { this.system = system; }

			public bool enabled { get { return system.emitting; } set { system.emitting = value; } }
		}
	}

	public class NavMeshAgent : Behaviour {}

	public class Terrain : Behaviour
	{
		public enum MaterialType { BuiltInStandard }

		public MaterialType materialType;
	}
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { On = 1, ShadowsOnly = 3 }
}
