/*
 * Drives the scene scripts that react to ActivateLever. Each lever's eventID picks what LeverOn
 * and LeverOff do: doors and locks, a crusher, a fridge, a ship, a blimp and a vehicle.
 * PlayerFieldsTest builds the shared player and levers. Tests then add a Handler-tagged object and
 * call Step before the first pull. After that they toggle levers and advance steps or time between
 * assertions.
 */
using HighlightingSystem;
using Rewired;
using UnityEngine;
using Xunit;

// The player as the scripts read it: its controller stays off, so only its fields are used.
public abstract class PlayerFieldsTest : EngineTest
{
	/// <summary>
	/// Returns the controller so tests can read isDriving and feed axes through Rewired player 0.
	/// The Animator sits on the same object.
	/// </summary>
	protected static ThirdPersonController Player() {
		ThirdPersonController c = Obj("Character", "Player", 8).AddComponent<ThirdPersonController>();
		c.enabled = false;
		c.input = ReInput.players.GetPlayer(0);
		c.anim = c.gameObject.AddComponent<Animator>();
		return c;
	}

	/// <summary>
	/// The tag defaults to Untagged. The vehicle helper passes Vehicle and parents the lever under
	/// the car.
	/// </summary>
	protected static ActivateLever Lever(int eventID, string tag = "Untagged") {
		GameObject g = Obj("Lever", tag);
		// The lever's own Animator carries the LeverOnOff flag that the assertions read.
		g.AddComponent<Animator>();
		g.AddComponent<Highlighter>();
		ActivateLever l = g.AddComponent<ActivateLever>();
		l.eventID = eventID;
		return l;
	}
}

public class LeverMiscTests : PlayerFieldsTest
{
	[Fact]
	public void LeverEventsOpenAndCloseObjectsRunTheCrusherAndOpenTheFridgeOnce() {
		Player();
		Obj("Handler", "Handler");
		// Event 0 opens one object, 1 opens a door and its locks, 5 runs the crusher and 8 is the
		// fridge.
		ActivateLever door = Lever(0), locked = Lever(1), crusher = Lever(5), fridge = Lever(8);
		door.animobject = Anim("Door");
		locked.animobject = Anim("Door2");
		locked.animobject2 = Anim("Lock");
		locked.animobject3 = Anim("Lock2");
		crusher.animobject = Anim("Crusher");
		ActivateLeverFridge f = fridge.gameObject.AddComponent<ActivateLeverFridge>();
		f.doorOpenAnimator = Anim("Fridge");
		Step();
		door.LeverOn(); locked.LeverOn();
		Step();
		Assert.True(door.leverOn && On(door, "LeverOnOff") && On(door.animobject) && On(locked.animobject) && On(locked.animobject2));
		door.LeverOff(); locked.LeverOff();
		// LeverOff closes every linked object. animobject3 is only ever checked to be off.
		Assert.False(door.leverOn || On(door, "LeverOnOff") || On(door.animobject) || On(locked.animobject) || On(locked.animobject2) || On(locked.animobject3));
		crusher.LeverOn();
		Assert.True(On(crusher.animobject) && On(crusher, "LeverOnOff"));
		// Two steps later the crusher has switched its object, its lever animation and leverOn
		// back off by itself.
		Step(2);
		Assert.False(On(crusher.animobject) || On(crusher, "LeverOnOff") || crusher.leverOn);
		// While the fridge animator is not in RefrigeratorNoRopeDown, the pull leaves DoorOpen
		// false.
		fridge.LeverOn();
		Assert.False(On(f.doorOpenAnimator, "DoorOpen"));
		f.doorOpenAnimator.Play("RefrigeratorNoRopeDown", 0);
		fridge.LeverOn();
		Assert.True(On(f.doorOpenAnimator, "DoorOpen"));
		// Even when the pull opens the door, the fridge lever itself ends up off.
		Assert.False(fridge.leverOn || On(fridge, "LeverOnOff"));
		// With DoorOpen cleared, another pull does not set it again, so the door opens only once.
		f.doorOpenAnimator.SetBool("DoorOpen", false);
		fridge.LeverOn();
		Assert.False(On(f.doorOpenAnimator, "DoorOpen"));
	}

	[Fact]
	public void ShipLeversTurnTheSpaceBoxAndTheButtonMovesTheSun() {
		Player();
		ShipControl ship = Obj("Handler", "Handler").AddComponent<ShipControl>();
		// Events 2, 3 and 4 are the horizontal lever, the vertical lever and the button that
		// ShipControl reads.
		ActivateLever h = Lever(2), v = Lever(3), b = Lever(4);
		ship.hLever = h.gameObject; ship.vLever = v.gameObject; ship.button = b.gameObject;
		ship.spaceBox = Obj("SpaceBox");
		ship.sun = Add<Rigidbody>("Sun").gameObject;
		ship.booster = Anim("Booster");
		ship.rotationSpeed = 1f;
		ship.moveSpeed = 2f;
		Step();
		b.LeverOn();
		Step();
		// One step after the button, the sun moves at moveSpeed along +x, giving (2, 0, 0).
		Assert.Equal(Vector3.right * 2f, ship.sun.GetComponent<Rigidbody>().velocity);
		Assert.True(On(ship.booster));
		h.LeverOn();
		Step(2);
		// After two steps of the horizontal lever at rotationSpeed 1, the yaw is 2 degrees. The
		// sun stops, the booster goes off and the button lever resets.
		Assert.Equal(2f, ship.spaceBox.transform.eulerAngles.y, 2);
		Assert.Equal(Vector3.zero, ship.sun.GetComponent<Rigidbody>().velocity);
		Assert.False(On(ship.booster) || b.leverOn);
		h.LeverOff();
		Step();
		// Releasing the lever holds the yaw at 2.
		Assert.Equal(2f, ship.spaceBox.transform.eulerAngles.y, 2);
		v.LeverOn();
		Step();
		// The vertical lever sets verticalRot and clears horizontalRot, and the yaw stays at 2.
		Assert.True(ship.verticalRot && !ship.horizontalRot);
		Assert.Equal(2f, ship.spaceBox.transform.eulerAngles.y, 2);
		v.LeverOff();
		Assert.False(ship.verticalRot);
	}

	[Fact]
	public void BlimpLeverTurnsOneWayThenTheOtherAndEachReleaseStops() {
		Player();
		BlimpControl blimp = Obj("Handler", "Handler").AddComponent<BlimpControl>();
		blimp.blimp = Obj("Blimp");
		blimp.rotationSpeed = 2f;
		ActivateLever l = Lever(7);
		Step();
		Assert.False(blimp.rightState);
		l.LeverOn();
		Step();
		Assert.True(blimp.rightState);
		// The first pull sets rightState and turns the blimp to a yaw of 2 in one step at
		// rotationSpeed 2.
		Assert.Equal(2f, blimp.blimp.transform.eulerAngles.y, 2);
		l.LeverOff();
		Step();
		Assert.Equal(2f, blimp.blimp.transform.eulerAngles.y, 2);
		l.LeverOn();
		Step(2);
		Assert.False(blimp.rightState);
		// The second pull clears rightState and turns the other way. Two steps from 2 give 2 − 4 =
		// −2, which eulerAngles reports as 358.
		Assert.Equal(358f, blimp.blimp.transform.eulerAngles.y, 2);
		l.LeverOff();
		Step();
		Assert.Equal(358f, blimp.blimp.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void AutoResetSpringsTheLeverBackAndAutoResetAnimObjClosesTheObject() {
		Player();
		Obj("Handler", "Handler");
		ActivateLever a = Lever(0), b = Lever(0);
		a.autoReset = true;
		a.animobject = Anim("Door");
		b.autoResetAnimObj = true;
		b.animobject = Anim("Gate");
		Step();
		a.LeverOn(); b.LeverOn();
		Assert.True(On(a, "LeverOnOff") && On(b.animobject));
		Step();
		// One step later, autoReset has put lever a back off while its door stays open.
		// autoResetAnimObj has closed b's gate and cleared b's lever flag.
		Assert.False(a.leverOn || On(a, "LeverOnOff") || On(b.animobject) || On(b, "LeverOnOff"));
		Assert.True(On(a.animobject));
	}

	/// <summary>
	/// Source 0 plays the move and reverse clips, source 1 plays while turning and source 2 plays
	/// while someone is seated. The lever is already pulled on return, so the player starts seated.
	/// </summary>
	static ActivateLever Vehicle(out DriveVehicle dv) {
		GameObject car = Obj("Car");
		car.AddComponent<Rigidbody>();
		for (int i = 0; i < 3; i++) car.AddComponent<AudioSource>();
		dv = car.AddComponent<DriveVehicle>();
		dv.characterPos = Obj("Seat");
		dv.characterPos.transform.SetParent(car.transform);
		dv.characterPos.transform.localPosition = Vector3.up;
		dv.startSound = new AudioClip(); dv.moveSound = new AudioClip(); dv.reverseSound = new AudioClip(); dv.rotateSound = new AudioClip();
		dv.drivingSpeed = 10f; dv.brakeIntensity = 5f; dv.turnSpeed = 1f;
		dv.limitRotation = true; dv.rotationBounds = 2f;
		// Layer mask 1 selects only layer 0 as obstruction.
		dv.whatIsObstruction = 1;
		Obj("Camera", "MainCamera");
		Obj("Handler", "Handler");
		ActivateLever l = Lever(0, "Vehicle");
		l.transform.SetParent(car.transform);
		Step();
		l.LeverOn();
		return l;
	}

	[Fact]
	public void DriveVehicleSeatsDrivesTurnsWithinBoundsAndSetsThePlayerDownOnAFreeSide() {
		ThirdPersonController p = Player();
		DriveVehicle dv;
		Vehicle(out dv);
		AudioSource[] s = dv.GetComponents<AudioSource>();
		Rigidbody rb = dv.GetComponent<Rigidbody>();
		// Being seated makes the player's body kinematic and starts source 2.
		Assert.True(p.isDriving && p.GetComponent<Rigidbody>().isKinematic && s[2].isPlaying);
		Step(20);
		Assert.Equal(dv.transform, p.transform.parent);
		// After 20 steps the player hangs under the car at the seat's local up position, which is
		// world (0, 1, 0).
		Assert.True(Vector3.Distance(Vector3.up, p.transform.position) < 1e-3f);
		p.input.SetAxis("LV", 1f);
		Step();
		Assert.True(rb.velocity.z > 0f && s[0].isPlaying && s[0].clip == dv.moveSound);
		p.input.SetAxis("LV", -1f);
		Step();
		Assert.True(s[0].clip == dv.reverseSound);
		p.input.SetAxis("LV", 0f);
		p.input.SetAxis("LH", 1f);
		Step(6);
		Assert.False(s[0].isPlaying);
		Assert.True(s[1].isPlaying);
		// Six steps of full LH with limitRotation on and rotationBounds 2 leave the yaw at 3
		// degrees. The move sound stops and the turn sound plays.
		Assert.Equal(3f, dv.transform.eulerAngles.y, 2);
		p.input.SetAxis("LH", 0f);
		// A wall at x −0.8 blocks the seat's left side, so getting out must set the player on the
		// right, at seat + right.
		Box("Wall").transform.position = new Vector3(-0.8f, 1f, 0f);
		Press(p.input);
		Step(20);
		Assert.Null(p.transform.parent);
		Assert.True(Vector3.Distance(Vector3.up + dv.characterPos.transform.right, p.transform.position) < 1e-3f);
		Assert.False(p.isDriving || p.GetComponent<Rigidbody>().isKinematic || s[2].isPlaying);
	}

	[Fact]
	public void VehicleLeverIgnoresPressesFor2sAfterLeaving() {
		ThirdPersonController p = Player();
		DriveVehicle dv;
		ActivateLever l = Vehicle(out dv);
		Press(p.input);
		Assert.True(p.isDriving);
		Step(20);
		Press(p.input);
		Assert.False(p.isDriving || dv.thisVehicle);
		// A pull 1.9 s after leaving does nothing. After 0.2 s more, past the 2 s mark, a pull
		// seats the player again.
		Wait(1.9f);
		l.LeverOn();
		Assert.False(p.isDriving);
		Wait(0.2f);
		l.LeverOn();
		Assert.True(p.isDriving && dv.thisVehicle);
	}
}
