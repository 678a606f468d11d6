/*
 * Checks the third-person controller on the scene Level.Build makes: camera turning, walking,
 * jumping, bouncing, landing sounds, picking up, throwing and dropping, levers, punches, climbing,
 * ladders, pushing boxes and the level-7 portal. Touch sends collision messages with a contact at
 * the origin facing up. Fall puts the animator in its Fall state so the next enter counts as a
 * landing. Expected vertical speeds add fall, one fixed step of the controller's gravity, to the
 * impulse being checked.
 */
using HighlightingSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The player built as a scene holds it (example/Level.cs); the host's physics sends the contacts.
public class PlayerTests : EngineTest
{
	readonly Level l;
	/// <summary>
	/// With the default gravity of −9.81 and a 0.02 s step this is −9.81 × 2.5 × 0.02 ≈ −0.49,
	/// matching the gravityIntesnity of 2.5 checked after climbing.
	/// </summary>
	readonly float fall = Physics.gravity.y * 2.5f * Time.fixedDeltaTime;

	public PlayerTests() {
		l = Level.Build();
		Step();
	}

	void Touch(string message, Collider c) {
		l.player.SendMessage(message, new Collision(c, new ContactPoint(Vector3.zero, Vector3.up)));
	}

	/// <summary>
	/// Without this state an OnCollisionEnter does not land, as the landing-sound test shows.
	/// </summary>
	void Fall() {
		l.controller.anim.Play("Fall", 0);
		Step();
	}

	// Walks off the floor's edge: the contact ends with nothing beneath.
	void Leave() {
		// The floor collider is off only while the exit is handled, and is back on before the next
		// step.
		l.floorCollider.enabled = false;
		Touch("OnCollisionExit", l.floorCollider);
		l.floorCollider.enabled = true;
		Step();
	}

	AudioSource Source(int i) { return l.player.GetComponents<AudioSource>()[i]; }

	/// <summary>
	/// Builds a PickUp-tagged box on layer 9 of the given type, position and size, with a
	/// Rigidbody, Highlighter and AudioSource.
	/// </summary>
	ObjectUsage Item(string type, Vector3 at, Vector3 size) {
		// Several items in one test share the single pool.
		if (GameObject.Find("ParticlePool") == null) Add<ParticlePool>("ParticlePool");
		BoxCollider b = Box(type, "PickUp", 9);
		b.transform.position = at;
		b.size = size;
		b.gameObject.AddComponent<Rigidbody>();
		b.gameObject.AddComponent<Highlighter>();
		b.gameObject.AddComponent<AudioSource>();
		ObjectUsage u = b.gameObject.AddComponent<ObjectUsage>();
		u.objType = type;
		u.meshObjects = new ObjectUsage.MeshObject[0];
		return u;
	}

	static void Near(Vector3 expected, Vector3 actual) {
		Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual);
	}

	[Fact]
	public void ControlsReachTheCameraWhichTurnsInvertedAndNotWhilePaused() {
		ControlsSettings menu = Add<ControlsSettings>("Controls");
		foreach (string f in new[] { "ixText", "iyText", "vibText" }) Set(menu, f, Obj(f));
		Set(menu, "speedSlider", Add<Slider>("Speed"));
		Set(menu, "langBox", Add<Dropdown>("Language"));
		Step();
		menu.SetIX();
		l.input.SetAxis("RH", 1f);
		Step();
		// SetIX inverts horizontal look, so RH 1 turns the yaw to 357 in one step, which
		// DeltaAngle reports as −3.
		Assert.Equal(-3f, Mathf.DeltaAngle(0f, l.camera.transform.eulerAngles.y), 3);
		l.follower.isPaused = true;
		Step();
		// While the follower is paused, the same input leaves the yaw at −3.
		Assert.Equal(-3f, Mathf.DeltaAngle(0f, l.camera.transform.eulerAngles.y), 3);
	}

	[Fact]
	public void WalksWhereTheCameraFacesSlowerWalkingOrCrouched() {
		Touch("OnCollisionStay", l.floorCollider);
		l.camera.transform.rotation = Quaternion.Euler(30f, 90f, 0f);
		l.input.SetAxis("LV", 1f);
		Step(2);
		Near(Vector3.right, l.player.transform.forward);
		// A camera yaw of 90 makes forward stick walk along +x at 5 on the ground plane. The
		// 30-degree pitch does not tilt the facing.
		Near(new Vector3(5f, 0f, 0f), Vector3.Scale(l.body.velocity, new Vector3(1f, 0f, 1f)));
		l.input.SetButton("Walk", true);
		Step();
		Assert.Equal(2f, l.body.velocity.x, 3);
		l.input.SetButton("Walk", false);
		Press(l.input, "Crouch");
		Step();
		// Holding Walk drops the speed to 2, and crouching drops it to 1.
		Assert.Equal(1f, l.body.velocity.x, 3);
	}

	[Fact]
	public void JumpsByItsImpulseButNotCrouched() {
		Touch("OnCollisionStay", l.floorCollider);
		Press(l.input, "Crouch");
		Press(l.input, "Jump");
		Assert.False(l.controller.jumping);
		Wait(1.1f);
		l.body.velocity = Vector3.zero;
		Press(l.input, "Jump");
		float v = l.body.velocity.y;
		Step();
		Assert.True(l.controller.jumping);
		// While crouched, Jump did nothing. Standing, one step after the press the y speed is v +
		// 6 + fall, about v + 5.51.
		Assert.Equal(v + 6f + fall, l.body.velocity.y, 3);
	}

	[Fact]
	public void BouncesOnATrampolineByItsIntensityButLandsOnPlainGround() {
		BoxCollider trampoline = Box("Trampoline", "Bouncy");
		trampoline.transform.position = new Vector3(5f, -0.5f, 0f);
		trampoline.gameObject.AddComponent<TrampolineIntensity>().bounceIntensity = 15f;
		Fall();
		Touch("OnCollisionEnter", l.floorCollider);
		Assert.True(l.controller.onGround);
		// Falling onto the plain floor lands without a jump or bounce.
		Assert.False(l.controller.jumping);
		Wait(0.4f);
		Leave();
		float v = l.body.velocity.y;
		Touch("OnCollisionEnter", trampoline);
		Step();
		// After leaving the floor, entering the trampoline adds its bounceIntensity 15 plus one
		// step of fall.
		Assert.Equal(v + 15f + fall, l.body.velocity.y, 3);
	}

	[Fact]
	public void LandingFromAFallPlaysTheGroundMaterialsSound() {
		AudioClip water = l.controller.waterLandSound = new AudioClip();
		AudioClip[] plain = { new AudioClip(), new AudioClip(), new AudioClip() };
		Set(l.controller, "landSounds", plain);
		MeshRenderer ground = l.floor.GetComponent<MeshRenderer>();
		ground.sharedMaterial = new Material { name = "Water" };
		Touch("OnCollisionEnter", l.floorCollider);
		Assert.False(l.controller.onGround);
		Fall();
		Touch("OnCollisionEnter", l.floorCollider);
		Assert.True(l.controller.onGround);
		// A floor material named Water makes the landing play waterLandSound on source 1.
		Assert.Same(water, Source(1).clip);
		Assert.True(Source(1).isPlaying);
		Leave();
		ground.sharedMaterial = new Material { name = "Mud" };
		Touch("OnCollisionEnter", l.floorCollider);
		// Any other material name picks one of the plain landSounds.
		Assert.Contains(Source(1).clip, plain);
		Object.Destroy(ground);
		Leave();
		Source(1).clip = water;
		Touch("OnCollisionEnter", l.floorCollider);
		// With the floor's MeshRenderer destroyed, the plain sounds are used too. The clip is
		// preset to water so the change shows.
		Assert.Contains(Source(1).clip, plain);
	}

	[Fact]
	public void PutsTheGunPositionBackWhenItIsMoved() {
		Transform gun = l.camera.transform.Find("GunPos");
		gun.localPosition += Vector3.up;
		Step(2);
		// Two steps move GunPos back to local (0.3, −0.3, 0.6).
		Near(new Vector3(0.3f, -0.3f, 0.6f), gun.localPosition);
	}

	[Fact]
	public void HighlightsAndPicksUpOnlyWhatIsTaggedPickUp() {
		ObjectUsage cup = Item("cup", new Vector3(0f, 1.7f, 1.5f), Vector3.one * 0.3f);
		Highlighter h = cup.GetComponent<Highlighter>();
		cup.tag = "Untagged";
		Press(l.input, "Pick");
		Assert.False(h.constantly);
		// An untagged cup is neither highlighted nor picked up.
		Assert.Null(l.controller.currentObj);
		cup.tag = "PickUp";
		Step();
		Assert.True(h.constantly);
		Press(l.input, "Pick");
		Assert.Same(cup.gameObject, l.controller.currentObj);
		Assert.Same(l.camera.transform.Find("PickUp"), cup.transform.parent);
		Assert.False(cup.GetComponent<Rigidbody>().useGravity);
		// Once tagged PickUp, Pick parents it under the camera's PickUp child, turns off its
		// gravity and sets holding.
		Assert.True(l.controller.anim.GetBool("holding"));
	}

	[Fact]
	public void ThrowsOnAHeldPickAndDropsOnATap() {
		ObjectUsage cup = Item("cup", new Vector3(0f, 1.7f, 1.5f), Vector3.one * 0.3f);
		Rigidbody rb = cup.GetComponent<Rigidbody>();
		Step();
		Press(l.input, "Pick");
		Press(l.input, "Pick");
		Step();
		Assert.Null(l.controller.currentObj);
		Assert.True(l.controller.anim.GetBool("putDown"));
		// Two quick presses drop the cup with putDown set and no velocity.
		Near(Vector3.zero, rb.velocity);
		cup.transform.position = new Vector3(0f, 1.7f, 1.5f);
		Step();
		Press(l.input, "Pick");
		l.input.SetButton("Pick", true);
		Wait(0.4f);
		Assert.Null(cup.transform.parent);
		Assert.True(rb.useGravity);
		// Holding Pick for 0.4 s throws instead: the cup is unparented, gravity is back and it
		// flies at (0, 0, 10).
		Near(new Vector3(0f, 0f, 10f), rb.velocity);
		l.input.SetButton("Pick", false);
		cup.transform.position = new Vector3(0f, 1.7f, 1.5f);
		Step();
		Press(l.input, "Pick");
		l.controller.isDriving = true;
		Press(l.input, "Pick");
		Press(l.input, "Pick");
		Wait(0.4f);
		// With isDriving set after picking up, the later presses still leave nothing held.
		Assert.Null(l.controller.currentObj);
	}

	[Fact]
	public void DropsAHeldObjectCaughtTooFarAway() {
		ObjectUsage cup = Item("cup", new Vector3(0f, 1.7f, 1.5f), Vector3.one * 0.3f);
		Step();
		Press(l.input, "Pick");
		cup.SendMessage("OnCollisionStay", new Collision(l.floorCollider));
		cup.transform.position = new Vector3(0f, 1.7f, 4f);
		Step();
		Assert.Same(cup.gameObject, l.controller.currentObj);
		cup.transform.position = new Vector3(0f, 1.7f, 8f);
		Step();
		// Touching the floor, the cup stays held at z 4 but is let go and unparented at z 8.
		Assert.Null(l.controller.currentObj);
		Assert.Null(cup.transform.parent);
	}

	[Fact]
	public void InteractTurnsTheLeverLookedAtOnAndOff() {
		Quaternion toLever = Quaternion.LookRotation(l.leverObject.transform.position - l.camera.transform.position);
		l.camera.transform.rotation = toLever;
		Step();
		// Looking at the lever highlights it constantly.
		Assert.True(l.highlighter.constantly);
		l.camera.transform.rotation = Quaternion.identity;
		Press(l.input, "Interact");
		Assert.False(l.highlighter.constantly);
		// After looking away the highlight clears, and Interact leaves the lever off.
		Assert.False(l.lever.leverOn);
		l.camera.transform.rotation = toLever;
		Press(l.input, "Interact");
		Assert.True(l.lever.leverOn);
		Assert.True(l.door.GetBool("OnOff"));
		Press(l.input, "Interact");
		Assert.False(l.lever.leverOn);
		// Looking back, each Interact toggles the lever and the door's OnOff with it.
		Assert.False(l.door.GetBool("OnOff"));
	}

	[Fact]
	public void PunchArmsAFistForThePunchButNotDuringOne() {
		Animator a = l.controller.anim;
		// Each punch state lasts 0.5 s, so the later 0.6 s wait outlasts one.
		foreach (string p in new[] { "Punch1", "Punch2", "Punch3" }) a.SetStateLength(p, 0.5f);
		Collider left = l.controller.characterLeftHand.GetComponent<Collider>();
		Collider right = l.controller.characterRightHand.GetComponent<Collider>();
		a.Play("Punch2", 1);
		Step();
		Press(l.input, "Punch");
		// While Punch2 plays on layer 1, a press arms neither hand.
		Assert.False(left.enabled || right.enabled);
		a.Play("Idle", 1);
		Step();
		Press(l.input, "Punch");
		// From Idle, exactly one hand collider turns on, and it is off again after the punch ends.
		Assert.True(left.enabled ^ right.enabled);
		Wait(0.6f);
		Assert.False(left.enabled || right.enabled);
	}

	[Fact]
	public void ClimbsALedgeTaggedClimbFromTheAir() {
		// Mask 1 makes layer 0 climbable.
		l.controller.whatIsClimbable = 1;
		BoxCollider ledge = Box("Ledge");
		ledge.transform.position = new Vector3(0f, 1f, 1f);
		ledge.size = new Vector3(1f, 2f, 1f);
		l.player.GetComponent<Animator>().Play("Idle", 0);
		l.input.SetAxis("LV", 1f);
		Step();
		// The untagged ledge is not mounted.
		Assert.False(l.controller.anim.GetBool("mounting1") || l.controller.anim.GetBool("mounting2"));
		ledge.tag = "Climb";
		Step(2);
		Assert.True(l.controller.anim.GetBool("mounting1") || l.controller.anim.GetBool("mounting2"));
		// Once tagged Climb, the ledge is mounted and the body rises at 4.
		Near(new Vector3(0f, 4f, 0f), l.body.velocity);
		l.player.transform.position += Vector3.up * 2.2f;
		Step();
		Assert.Equal(2.5f, l.controller.gravityIntesnity);
		// Raised by 2.2, past the ledge top at y 2 (centre 1 plus half of height 2), gravity is
		// back at 2.5 and the rise slows below 4.
		Assert.True(l.body.velocity.y < 4f);
	}

	[Fact]
	public void ClimbsALadderTaggedLadder() {
		AudioClip climb = new AudioClip();
		Set(l.controller, "ladderSound", climb);
		BoxCollider ladder = Box("Ladder");
		ladder.transform.position = new Vector3(0f, 1f, 1f);
		ladder.size = new Vector3(1f, 2f, 0.2f);
		// The contact is on the ladder's face at (0, 1, 1), with its normal pointing back toward
		// the player.
		Collision contact = new Collision(ladder, new ContactPoint(new Vector3(0f, 1f, 1f), Vector3.back));
		l.input.SetAxis("LV", 1f);
		Step(2);
		l.player.SendMessage("OnCollisionStay", contact);
		Step();
		// Against an untagged box the contact starts no climb.
		Assert.False(l.controller.anim.GetBool("isClimbing"));
		ladder.tag = "Ladder";
		l.player.SendMessage("OnCollisionStay", contact);
		Step();
		Assert.True(l.controller.anim.GetBool("isClimbing"));
		Near(new Vector3(0f, 5f, 0f), l.body.velocity);
		Assert.Same(climb, Source(0).clip);
		// Once tagged Ladder, climbing rises at 5 and plays ladderSound on source 0.
		Assert.True(Source(0).isPlaying);
	}

	[Fact]
	public void PushesAGrabbedBoxWithTheStickAndLetsGoWhenItDrops() {
		ObjectUsage box = Item("box", new Vector3(0f, 1f, 1.5f), new Vector3(1f, 2f, 1f));
		Obj("Scrape").transform.SetParent(box.transform);
		box.transform.GetChild(0).gameObject.AddComponent<AudioSource>();
		Rigidbody rb = box.GetComponent<Rigidbody>();
		rb.mass = 1400f;
		Touch("OnCollisionStay", l.floorCollider);
		Step();
		Press(l.input, "Pick");
		// On this box of mass 1400, Pick sets isPushing.
		Assert.True(l.controller.anim.GetBool("isPushing"));
		l.input.SetAxis("LV", 1f);
		Step(3);
		Assert.Equal(2.5f, rb.velocity.z, 3);
		// Forward stick moves box and player together at 2.5 along z.
		Assert.Equal(2.5f, l.body.velocity.z, 3);
		box.transform.position += Vector3.down * 2.5f;
		Step(2);
		Wait(0.4f);
		Assert.Null(l.controller.currentObj);
		// Once the box has dropped by 2.5, the player lets go within 0.4 s and isPushing clears.
		Assert.False(l.controller.anim.GetBool("isPushing"));
		box.transform.position += Vector3.up * 2.5f;
		l.input.SetButton("Pick", true);
		Step();
		Assert.Same(box.gameObject, l.controller.currentObj);
		box.transform.position += Vector3.down * 2.5f;
		Wait(0.4f);
		// Holding Pick grabs the raised box again at once, and the next drop lets go again.
		Assert.Null(l.controller.currentObj);
	}

	[Fact]
	public void FallingFastThroughAPortalCompletesLevel7AndLoadsScene3AfterTheDelay() {
		Anim("AimCanvas");
		StepThroughPortal a = Add<StepThroughPortal>("PortalA"), b = Add<StepThroughPortal>("PortalB");
		a.otherPortal = b.gameObject;
		b.otherPortal = a.gameObject;
		b.transform.position = new Vector3(0f, 10f, 5f);
		// The two portals link both ways, with B placed 10 up and 5 ahead. A gets four
		// AudioSources.
		for (int i = 0; i < 4; i++) a.gameObject.AddComponent<AudioSource>();
		Step();
		a.SendMessage("OnTriggerStay", l.capsule);
		l.body.velocity = new Vector3(0f, -10f, 0f);
		Step();
		Touch("OnCollisionEnter", l.floorCollider);
		// After entering A's trigger, a landing at 10 down does not complete level 7.
		Assert.Equal(0, PlayerPrefs.GetInt("completelevel7"));
		l.body.velocity = new Vector3(0f, -30f, 0f);
		Step();
		Touch("OnCollisionEnter", l.floorCollider);
		Assert.Equal(1, PlayerPrefs.GetInt("completelevel7"));
		// A landing at 30 down sets completelevel7 to 1 and DiePortal on the AimCanvas animator.
		Assert.True(GameObject.Find("AimCanvas").GetComponent<Animator>().GetBool("DiePortal"));
		Wait(1.9f);
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Wait(0.2f);
		// Scene 0 is active by 1.9 s, and scene 3 after 0.2 s more.
		Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
	}
}
