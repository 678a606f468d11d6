/*
 * Builds the example's scene from stub engine objects. Each new GameObject enrols with Host, so
 * the Start methods that look up the Player-tagged object run only at the first Host.Step, after
 * Build has finished. Fields a scene would serialize are set directly, private ones through Set,
 * and the objects are returned in a Level for the driver to steer and read.
 */
using System.Reflection;
using HighlightingSystem;
using UnityEngine;

// One small level built from the game's classes, with the fields a scene would set: the Handler,
// the main camera, the player, a floor and a lever that opens a door.
public class Level
{
	public GameObject handler, camera, player, floor, leverObject;
	public Animations animations;
	public CameraFollower follower;
	public ThirdPersonController controller;
	public Rigidbody body;
	public CapsuleCollider capsule;
	public BoxCollider floorCollider;
	public ActivateLever lever;
	public Highlighter highlighter;
	public Animator door;
	public Rewired.Player input;

	// The layers: the floor and the door on Default, the player on Player, the lever clickable on Pickups.
	const int ground = 0, playerLayer = 8, clickable = 9;

	public static Level Build() {
		Level l = new Level();

		l.handler = new GameObject("Handler");
		l.handler.tag = "Handler";
		l.animations = l.handler.AddComponent<Animations>();

		l.camera = new GameObject("Main Camera");
		l.camera.tag = "MainCamera";
		l.camera.AddComponent<Camera>();
		l.follower = l.camera.AddComponent<CameraFollower>();
		// CameraFollower adds the right stick times this to its yaw each frame, so a full stick
		// held for 18 frames turns it 5 × 18 = 90 degrees.
		l.follower.cameraSpeed = 5;
		Child("PickUp", l.camera, new Vector3(0f, -0.3f, 1f));
		Child("GunPos", l.camera, new Vector3(0.3f, -0.3f, 0.6f));

		// The character stands on the floor: its capsule, 2 high, centred 1 above it.
		l.player = new GameObject("Character");
		l.player.tag = "Player";
		l.player.layer = playerLayer;
		l.player.transform.position = new Vector3(0f, 1f, 0f);
		l.player.AddComponent<Animator>();
		for (int i = 0; i < 6; i++) l.player.AddComponent<AudioSource>().playOnAwake = false;
		ThirdPersonController c = l.controller = l.player.AddComponent<ThirdPersonController>();
		// These are not added here: they exist only if ThirdPersonController's RequireComponent
		// attributes bring them, which AddComponent fulfils before adding the controller.
		l.body = l.player.GetComponent<Rigidbody>();
		l.capsule = l.player.GetComponent<CapsuleCollider>();
		l.player.GetComponent<SphereCollider>().isTrigger = true;

		// The offsets chain: with the player at its starting y of 1, the model at -1 puts its
		// origin at world y 0, the root at +1 brings the bones back to 1, and the head 0.7 higher
		// sits at 1.7.
		GameObject model = Child("Model", l.player, new Vector3(0f, -1f, 0f));
		model.AddComponent<Animator>();
		c.characterModelObject = model;
		c.rootBoneGameObject = Child("Root", model, new Vector3(0f, 1f, 0f));
		c.fpvBonePosition = Child("Head", c.rootBoneGameObject, new Vector3(0f, 0.7f, 0.1f));
		c.characterLeftHand = Hand("LeftHand", c.rootBoneGameObject, -0.3f);
		c.characterRightHand = Hand("RightHand", c.rootBoneGameObject, 0.3f);
		c.leftArmMesh = Child("LeftArm", c.rootBoneGameObject, Vector3.zero).AddComponent<SkinnedMeshRenderer>();
		c.rightArmMesh = Child("RightArm", c.rootBoneGameObject, Vector3.zero).AddComponent<SkinnedMeshRenderer>();
		c.fPVHiddenMeshes = new[] { Child("Body", model, Vector3.zero) };
		c.fPVHiddenMeshes[0].AddComponent<SkinnedMeshRenderer>();
		GameObject dust = Child("FeetDust", model, Vector3.zero);
		dust.AddComponent<ParticleSystem>();
		Set(c, "feetDust", dust);

		c.playerID = "Player0";
		c.jumpForces = new[] { Jump("default", 6f), Jump("lowLedge", 4f), Jump("trampoline", 12f) };
		c.gravityIntesnity = 2.5f;
		c.maxSpeed = 5f;
		c.walkSpeed = 2f;
		c.crawlSpeed = 1f;
		c.acceleration = 1f;
		c.clickDistance = 3f;
		c.clickRadius = 0.1f;
		c.climbUpSpeed = 4f;
		c.throwForce = 10f;
		c.landDistance = 4f;
		c.walkableSlopeTolerence = 0.7f;
		c.amountOfJumps = 3;
		c.crouchFunction = c.jumpFunction = c.midAirMovement = c.onButtonJumping = true;
		c.ledgeGrabbing = c.ledgeClimbing = c.boxPushing = true;
		c.whatIsClickable = 1 << clickable;
		// These two get layer numbers. The masks below are 1 << 0 = 1 for ground alone and 1 << 0
		// | 1 << 9 = 513 for ground plus clickable, since << binds tighter than |.
		Set(c, "characterCollisionLayer", playerLayer);
		Set(c, "groundCollisionLayer", ground);
		Set(c, "whatIsGround", (LayerMask)(1 << ground));
		Set(c, "whatIsACollision", (LayerMask)(1 << ground | 1 << clickable));
		// The Rewired stub parses this name to player 0, so this is the Player the controller's ID
		// names.
		l.input = Rewired.ReInput.players.GetPlayer(c.playerID);

		// A cement floor, 20 by 20, its top at height 0.
		l.floor = new GameObject("Floor");
		l.floor.layer = ground;
		l.floor.transform.position = new Vector3(0f, -0.5f, 0f);
		l.floorCollider = l.floor.AddComponent<BoxCollider>();
		l.floorCollider.size = new Vector3(20f, 1f, 20f);
		l.floor.AddComponent<MeshRenderer>().sharedMaterial = new Material { name = "Cement" };

		l.door = new GameObject("Door").AddComponent<Animator>();

		// A lever on the wall, at eye height, to the right of where the player walks to.
		l.leverObject = new GameObject("Lever");
		l.leverObject.layer = clickable;
		// A 90-degree right turn from +z faces +x, toward the lever's x of 2.5; its height of 1.7
		// is the head bone's.
		l.leverObject.transform.position = new Vector3(2.5f, 1.7f, 1f);
		l.leverObject.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.6f, 0.6f);
		l.leverObject.AddComponent<Animator>();
		l.highlighter = l.leverObject.AddComponent<Highlighter>();
		l.lever = l.leverObject.AddComponent<ActivateLever>();
		l.lever.eventID = 0;
		l.lever.animobject = l.door;
		return l;
	}

	/// <summary>
	/// Children take their parent's layer, so the model, bones and hands are on layer 8. SetParent
	/// with false keeps the local values, so the position set after it is relative to the parent.
	/// </summary>
	static GameObject Child(string name, GameObject parent, Vector3 localPosition) {
		GameObject g = new GameObject(name);
		g.layer = parent.layer;
		g.transform.SetParent(parent.transform, false);
		g.transform.localPosition = localPosition;
		return g;
	}

	static GameObject Hand(string name, GameObject parent, float x) {
		GameObject g = Child(name, parent, new Vector3(x, 0.2f, 0.3f));
		g.AddComponent<SphereCollider>().isTrigger = true;
		g.AddComponent<PunchCollision>();
		return g;
	}

	static ThirdPersonController.JumpForce Jump(string name, float force) {
		return new ThirdPersonController.JumpForce { jumpName = name, forceAmount = force };
	}

	// Sets a private serialized field, as the scene does.
	static void Set(object target, string field, object value) {
		// Only non-public instance fields declared on the target's own type are found; any other
		// name gives null and then a NullReferenceException. SetValue converts nothing, so the
		// value must already be of the field's type.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}
