// Plain stand-in for the game engine's physics: ray and line casts against the axis-aligned bounds
// of the colliders, layers, colliders, rigidbodies and the collision data the host hands the scripts.
// There is no simulation (no gravity, integration or collision response); the host's driver sends
// the collisions.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		const int defaultRaycastLayers = ~(1 << 2);
		static readonly HashSet<(Collider, Collider)> ignoredPairs = new HashSet<(Collider, Collider)>();
		static readonly bool[,] ignoredLayers = new bool[32, 32];

		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		static Physics() {
			Host.OnReset += () => {
				gravity = new Vector3(0f, -9.81f, 0f);
				ignoredPairs.Clear();
				Array.Clear(ignoredLayers, 0, ignoredLayers.Length);
			};
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = defaultRaycastLayers) {
			RaycastHit hit;
			return Cast(new Ray(origin, direction), maxDistance, layerMask, out hit);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = defaultRaycastLayers) {
			return Cast(new Ray(origin, direction), maxDistance, layerMask, out hitInfo);
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = defaultRaycastLayers) {
			return Cast(ray, maxDistance, layerMask, out hitInfo);
		}
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask = defaultRaycastLayers) {
			RaycastHit hit;
			return Linecast(start, end, out hit, layerMask);
		}
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = defaultRaycastLayers) {
			return Cast(new Ray(start, end - start), Vector3.Distance(start, end), layerMask, out hitInfo);
		}

		// The nearest box of an enabled collider on an active object in the mask that the ray enters
		// within maxDistance; a box the ray starts inside is not hit.
		static bool Cast(Ray ray, float maxDistance, int layerMask, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Collider c in Host.All<Collider>()) {
				float distance;
				if (!c.enabled || !c.gameObject.activeInHierarchy || (layerMask & 1 << c.gameObject.layer) == 0) continue;
				Bounds box = c.bounds;
				if (!box.IntersectRay(ray, out distance) || distance < 0f || distance > maxDistance) continue;
				maxDistance = distance;
				found = true;
				hitInfo = new RaycastHit { point = ray.GetPoint(distance), normal = Face(box, ray), collider = c };
			}
			return found;
		}

		// The outward normal of the face the ray enters the box through: the axis it enters last.
		static Vector3 Face(Bounds box, Ray ray) {
			Vector3 normal = Vector3.zero, d = ray.direction;
			int axis = 0;
			float last = float.NegativeInfinity;
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(d[i]) < 1E-12f) continue;
				float enter = ((d[i] > 0f ? box.min[i] : box.max[i]) - ray.origin[i]) / d[i];
				if (enter > last) { last = enter; axis = i; }
			}
			normal[axis] = d[axis] > 0f ? -1f : 1f;
			return normal;
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true) {
			if (ignore) { ignoredPairs.Add((collider1, collider2)); ignoredPairs.Add((collider2, collider1)); }
			else { ignoredPairs.Remove((collider1, collider2)); ignoredPairs.Remove((collider2, collider1)); }
		}

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) { ignoredLayers[layer1, layer2] = ignoredLayers[layer2, layer1] = ignore; }
		public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return ignoredLayers[layer1, layer2]; }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public Collider collider { get; internal set; }
	}

	public struct LayerMask
	{
		// The project's layers: the engine's built-in ones, 8 for the player and 9 for the pickups.
		static readonly string[] layerNames = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "Player", "Pickups" };

		public int value { get; set; }

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
		public static int NameToLayer(string layerName) { return layerName == null ? -1 : Array.IndexOf(layerNames, layerName); }
	}

	// Bounds are the world box of the collider's local box: placed by the transform, scaled by its
	// lossy scale and widened to hold the box as the rotation turns it.
	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal abstract Bounds LocalBounds();

		public Bounds bounds {
			get {
				Bounds local = LocalBounds();
				Vector3 e = Vector3.Scale(local.extents, transform.lossyScale);
				Quaternion r = transform.rotation;
				Vector3 extents = Abs(r * new Vector3(e.x, 0f, 0f)) + Abs(r * new Vector3(0f, e.y, 0f)) + Abs(r * new Vector3(0f, 0f, e.z));
				return new Bounds(transform.TransformPoint(local.center), extents * 2f);
			}
		}

		static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override Bounds LocalBounds() { return new Bounds(center, size); }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		internal override Bounds LocalBounds() { return new Bounds(center, Vector3.one * radius * 2f); }
	}

	// direction: the axis the capsule's height runs along (0 x, 1 y, 2 z).
	public class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;

		internal override Bounds LocalBounds() {
			Vector3 size = Vector3.one * radius * 2f;
			size[direction] = Math.Max(height, radius * 2f);
			return new Bounds(center, size);
		}
	}

	public enum ForceMode { Force = 0, Impulse = 1 }
	[Flags] public enum RigidbodyConstraints { None = 0 }
	public enum RigidbodyInterpolation { None = 0 }

	// Holds the body's state for the scripts; forces change the velocity, nothing moves the body.
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float mass = 1f, drag, angularDrag = 0.05f;
		public bool isKinematic, useGravity = true, freezeRotation;
		public RigidbodyConstraints constraints;
		public RigidbodyInterpolation interpolation;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		public void MovePosition(Vector3 position) { transform.position = position; }
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) {
			if (!isKinematic) velocity += mode == ForceMode.Impulse ? force / mass : force / mass * Time.fixedDeltaTime;
		}
	}

	public class FixedJoint : Component {}

	// What a collision hands the scripts. The driver builds it with the other collider and the
	// contact points, and each contact is given that collider as its otherCollider.
	public class Collision
	{
		public readonly Collider collider;
		public readonly ContactPoint[] contacts;

		public Collision(Collider other, params ContactPoint[] contacts) {
			for (int i = 0; i < contacts.Length; i++) contacts[i].otherCollider = other;
			collider = other;
			this.contacts = contacts;
		}

		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct ContactPoint
	{
		public ContactPoint(Vector3 point, Vector3 normal) : this() { this.point = point; this.normal = normal; }

		public Vector3 point { get; private set; }
		public Vector3 normal { get; private set; }
		public Collider otherCollider { get; internal set; }
	}
}
