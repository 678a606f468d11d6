// Plain stand-in for the game engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, Time, coroutines and the attributes the scripts use. The engine is
// the host and is not rebuilt; Host.Step runs one frame of its loop for a test or the example.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) {
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object && this == (Object)o || o == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives the name alone, unlike Unity, which appends the type in parentheses.
		/// </summary>
		public override string ToString() { return name; }

		public static void Destroy(Object obj, float t = 0f) { Host.Destroy(obj, t); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Clone(original, position, rotation, null); }
		public static Object Instantiate(Object original, Transform parent) { return Host.Clone(original, null, null, parent); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool activeSelfValue = true;

		public GameObject() : this("New Game Object") {}
		public GameObject(string name) {
			this.name = name;
			tag = "Untagged";
			AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public string tag { get; set; }
		public int layer { get; set; }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy { get { return activeSelfValue && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		/// <summary>
		/// No OnEnable or OnDisable is sent here, unlike Unity; deactivating still stops the
		/// coroutines of the object and its children, as in Unity.
		/// </summary>
		public void SetActive(bool value) {
			if (activeSelfValue == value) return;
			activeSelfValue = value;
			if (value) Host.AwakeTree(this);
			else Host.StopTree(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			components.Add(c);
			// Awake runs at once but OnEnable is never called, unlike Unity, which calls both when
			// the object is active.
			if (activeInHierarchy) Host.Awake(c);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) {
			List<T> found = new List<T>();
			Host.Walk(transform, t => { if (includeInactive || t.gameObject.activeInHierarchy) found.AddRange(t.gameObject.GetComponents<T>()); });
			return found.ToArray();
		}

		public void SendMessage(string methodName, object value = null) { Host.Send(this, methodName, value); }

		public static GameObject Find(string name) {
			if (name.Contains("/")) {
				string[] path = name.Trim('/').Split(new[] { '/' }, 2);
				GameObject root = Host.Live().FirstOrDefault(g => g.transform.parent == null && g.name == path[0] && g.activeInHierarchy);
				Transform t = root == null ? null : root.transform.Find(path[1]);
				return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
			}
			return Host.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindWithTag(string tag) { return Host.Live().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return owner.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }
		public bool CompareTag(string t) { return owner.tag == t; }
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;

		public bool enabled {
			get { return enabledValue; }
			// Scripts get no OnEnable or OnDisable when this changes, unlike Unity; only the
			// internal hook runs, which AudioSource overrides.
			set { if (enabledValue != value) { enabledValue = value; OnEnabledChanged(); } }
		}
		public bool isActiveAndEnabled { get { return enabledValue && owner.activeInHierarchy; } }

		internal virtual void OnEnabledChanged() {}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine c = new Coroutine(this, routine, null);
			coroutines.Add(c);
			// The first step runs even on an inactive object, unlike Unity, which refuses to start
			// a coroutine there; the next Resume then ends it.
			c.MoveNext();
			return c;
		}
		public Coroutine StartCoroutine(string methodName) {
			MethodInfo m = Host.FindMethod(GetType(), methodName, null);
			Coroutine c = StartCoroutine((IEnumerator)m.Invoke(this, null));
			c.methodName = methodName;
			return c;
		}
		public void StopCoroutine(string methodName) {
			foreach (Coroutine c in coroutines.Where(c => c.methodName == methodName).ToList()) c.done = true;
		}
		public void StopAllCoroutines() { foreach (Coroutine c in coroutines) c.done = true; }
	}

	public class YieldInstruction {}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame : YieldInstruction {}

	public class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal string methodName;
		internal bool done;
		internal object waiting;
		internal float resumeAt;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName) {
			this.owner = owner;
			this.routine = routine;
			this.methodName = methodName;
		}

		internal void MoveNext() {
			if (done) return;
			if (!routine.MoveNext()) { done = true; return; }
			waiting = routine.Current;
			WaitForSeconds wait = waiting as WaitForSeconds;
			if (wait != null) resumeAt = Time.time + wait.seconds;
		}

		// Whether the routine may go on at this point of the frame.
		internal bool Ready(bool endOfFrame) {
			if (waiting is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (waiting is WaitForSeconds) return Time.time >= resumeAt - 1e-5f;
			Coroutine inner = waiting as Coroutine;
			// A yield of null, or of any object not handled above, is ready at the next
			// Resume(false). A routine started in Start, FixedUpdate or Update therefore resumes
			// in that same frame, while Unity resumes it after Update of the next frame.
			return inner == null || inner.done;
		}
	}

	public class Transform : Component
	{
		Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return parentValue; } set { SetParent(value, true); } }
		public int childCount { get { return children.Count; } }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays) {
			Vector3 pos = position;
			Quaternion rot = rotation;
			Vector3 scale = lossyScale;
			if (parentValue != null) parentValue.children.Remove(this);
			parentValue = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
			}
		}

		public Vector3 position {
			get { return parentValue == null ? localPosition : parentValue.TransformPoint(localPosition); }
			set { localPosition = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return parentValue == null ? localRotation : parentValue.rotation * localRotation; }
			// The engine keeps rotations unit length, whatever quaternion is set.
			set {
				if (Mathf.Abs(Quaternion.Dot(value, value) - 1f) > 1e-5f) value = Quaternion.Normalize(value);
				localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value;
			}
		}
		public Vector3 lossyScale { get { return parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation(Vector3.right, value); } }
		public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 s = lossyScale;
			Vector3 v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
		}

		public void Translate(Vector3 v) { position += rotation * v; }
		public void Rotate(Vector3 euler) { localRotation = localRotation * Quaternion.Euler(euler); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt(Vector3 point) { LookAt(point, Vector3.up); }
		public void LookAt(Vector3 point, Vector3 worldUp) {
			if (point != position) rotation = Quaternion.LookRotation(point - position, worldUp);
		}

		public Transform GetChild(int index) { return children[index]; }
		public Transform Find(string path) {
			Transform t = this;
			foreach (string part in path.Split('/')) {
				t = t.children.FirstOrDefault(c => c.name == part && !c.destroyed);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }
	}

	public static class Time
	{
		public static float time, deltaTime, unscaledTime, unscaledDeltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		public static int frameCount;
	}

	// The host's side of the engine: the scene's objects and one frame of the loop.
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static float fixedTime;

		internal static event Action OnReset;

		// Forgets the scene, the clock and what the stand-ins hold, as a new run of the game would.
		public static void Reset() {
			objects.Clear();
			doomed.Clear();
			Time.time = Time.deltaTime = Time.unscaledTime = Time.unscaledDeltaTime = fixedTime = 0f;
			Time.fixedDeltaTime = 0.02f;
			Time.timeScale = 1f;
			Time.frameCount = 0;
			if (OnReset != null) OnReset();
		}

		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed); }

		// Every component of the live objects, of one type.
		public static IEnumerable<T> All<T>() { return Live().SelectMany(g => g.GetComponents<T>()).ToList(); }

		static List<MonoBehaviour> Running() {
			return Live().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		// Runs one frame: Start, FixedUpdate, Update, coroutines, LateUpdate, end of frame.
		public static void Step(float deltaTime = 0.02f) {
			Time.frameCount++;
			Time.unscaledDeltaTime = deltaTime;
			Time.unscaledTime += deltaTime;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			StartAll();
			float now = Time.time;
			for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime - 1e-6f; fixedTime -= Time.fixedDeltaTime) {
				foreach (MonoBehaviour b in Running()) Call(b, "FixedUpdate");
				StartAll();
			}
			foreach (MonoBehaviour b in Running()) if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update");
			Resume(false);
			foreach (MonoBehaviour b in Running()) if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "LateUpdate");
			Resume(true);
			foreach (KeyValuePair<Object, float> d in doomed.ToList())
				if (d.Value <= Time.time) { doomed.Remove(d); Kill(d.Key); }
		}

		// Steps frames until the given seconds of game time have passed.
		public static void Run(float seconds, float deltaTime = 0.02f) {
			for (float end = Time.time + seconds; Time.time < end - 1e-4f;) Step(deltaTime);
		}

		static void StartAll() {
			for (List<MonoBehaviour> fresh; (fresh = Running().Where(b => !b.started).ToList()).Count > 0;)
				foreach (MonoBehaviour b in fresh) {
					b.started = true;
					Call(b, "Start");
				}
		}

		static void Resume(bool endOfFrame) {
			foreach (MonoBehaviour b in Live().SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList())
				foreach (Coroutine c in b.coroutines.ToList()) {
					if (!b.gameObject.activeInHierarchy || b.destroyed) c.done = true;
					if (!c.done && c.Ready(endOfFrame)) c.MoveNext();
					if (c.done) b.coroutines.Remove(c);
				}
		}

		internal static void Awake(Component c) {
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || b.awoken) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		internal static void AwakeTree(GameObject g) {
			if (!g.activeInHierarchy) return;
			Walk(g.transform, t => { foreach (Component c in t.gameObject.components.ToList()) if (t.gameObject.activeInHierarchy) Awake(c); });
		}

		internal static void StopTree(GameObject g) {
			Walk(g.transform, t => { foreach (MonoBehaviour b in t.gameObject.GetComponents<MonoBehaviour>()) b.StopAllCoroutines(); });
		}

		internal static void Walk(Transform t, Action<Transform> visit) {
			visit(t);
			foreach (Transform c in t.children.ToList()) Walk(c, visit);
		}

		internal static MethodInfo FindMethod(Type type, string name, object value) {
			MethodInfo none = null;
			for (Type t = type; t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name != name) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 1 && (value == null || ps[0].ParameterType.IsInstanceOfType(value))) return m;
					if (ps.Length == 0 && none == null) none = m;
				}
			return none;
		}

		static void Call(MonoBehaviour b, string name, object value = null) {
			MethodInfo m = FindMethod(b.GetType(), name, value);
			if (m == null) return;
			object result;
			try {
				result = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null);
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			if (result is IEnumerator) b.StartCoroutine((IEnumerator)result);
		}

		internal static void Send(GameObject g, string name, object value) {
			if (!g.activeInHierarchy) return;
			// A message that no script takes is dropped silently, unlike Unity, whose default logs
			// an error.
			foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>()) Call(b, name, value);
		}

		internal static void Destroy(Object obj, float t) {
			if (!ReferenceEquals(obj, null)) doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		/// <summary>
		/// No OnDestroy is sent to the destroyed components, unlike Unity.
		/// </summary>
		static void Kill(Object obj) {
			GameObject g = obj as GameObject;
			if (g != null) {
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				Walk(g.transform, t => { t.gameObject.destroyed = true; foreach (Component c in t.gameObject.components) c.destroyed = true; });
				return;
			}
			obj.destroyed = true;
			Component comp = obj as Component;
			if (comp != null) comp.gameObject.components.Remove(comp);
		}

		// Copies an object with its children and its components' fields; references inside the
		// copied hierarchy are pointed at the copies.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent) {
			Component asComponent = original as Component;
			GameObject source = asComponent != null ? asComponent.gameObject : (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = CopyTree(source, map);
			copy.name = source.name + "(Clone)";
			copy.transform.SetParent(parent, false);
			copy.transform.position = position ?? source.transform.position;
			copy.transform.rotation = rotation ?? source.transform.rotation;
			foreach (KeyValuePair<object, object> pair in map.ToList()) {
				Component c = pair.Value as Component;
				if (c == null || c is Transform) continue;
				// Every instance field declared from the component's own class up to, but not
				// including, MonoBehaviour, Behaviour or Component is copied, private and
				// non-serialized ones too, unlike Unity, which copies serialized fields only.
				for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(c, CopyValue(f.GetValue(pair.Key), map));
			}
			AwakeTree(copy);
			return asComponent != null ? (Object)map[asComponent] : copy;
		}

		static object CopyValue(object v, Dictionary<object, object> map) {
			object mapped;
			if (v == null) return null;
			if (map.TryGetValue(v, out mapped)) return mapped;
			Array array = v as Array;
			if (array != null) {
				array = (Array)array.Clone();
				for (int i = 0; i < array.Length; i++) array.SetValue(CopyValue(array.GetValue(i), map), i);
				return array;
			}
			if (v is ICollection && v.GetType().IsGenericType) return Activator.CreateInstance(v.GetType(), v);
			return v;
		}

		static GameObject CopyTree(GameObject source, Dictionary<object, object> map) {
			GameObject copy = new GameObject(source.name);
			map[source] = copy;
			copy.SetActive(source.activeSelf);
			copy.tag = source.tag;
			copy.layer = source.layer;
			Transform t = copy.transform;
			map[source.transform] = t;
			t.localPosition = source.transform.localPosition;
			t.localRotation = source.transform.localRotation;
			t.localScale = source.transform.localScale;
			foreach (Component c in source.components.Skip(1)) {
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.owner = copy;
				copy.components.Add(n);
				map[c] = n;
				if (c is Behaviour) ((Behaviour)n).enabled = ((Behaviour)c).enabled;
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, map).transform.SetParent(t, false);
			return copy;
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute {}
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute {}
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) {} }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) {} }
}
