/*
 * Drives the field, platform and trigger scripts around the player, one frame or a few seconds at
 * a time. It then checks the velocities, positions, animator states and settings the scripts leave
 * behind. Fields the scene would fill are set directly, or through Set by reflection when they are
 * private. Several expected speeds equal a force times the default 0.02-second fixed step at a
 * mass of 1.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class FieldMiscTests : PlayerFieldsTest
{
	/// <summary>
	/// The field sits 4 units ahead on z. By default everything is pushed along -z: 10 × 0.02 = 0.2
	/// for the player and the small force 2 × 0.02 = 0.04 for item 17. Setting attract flips the
	/// sign, and turning the field off leaves everything at rest.
	/// </summary>
	[Fact]
	public void AttractRepelPushesOrPullsThePlayerAndAllItemsWhileOn() {
		Rigidbody player = Player().GetComponent<Rigidbody>();
		AttractRepel f = Add<AttractRepel>("Field");
		f.transform.position = Vector3.forward * 4f;
		f.force = 10f;
		f.smallforce = 2f;
		Rigidbody[] items = new Rigidbody[17];
		// The seventeen item fields are private, so reflection fills item1 to item17.
		for (int i = 0; i < 17; i++) Set(f, "item" + (i + 1), items[i] = Add<Rigidbody>("Item" + (i + 1)));
		Rigidbody[] all = items.Concat(new[] { player }).ToArray();
		f.turnOn = true;
		Step(2);
		Assert.Equal(-0.2f, player.velocity.z, 4);
		Assert.Equal(-0.04f, items[16].velocity.z, 4);
		Assert.All(all, r => Assert.True(r.velocity.z < 0f));
		f.attract = true;
		// Velocities are zeroed before each phase, so the signs checked come from that frame
		// alone.
		foreach (Rigidbody r in all) r.velocity = Vector3.zero;
		Step();
		Assert.Equal(0.04f, items[16].velocity.z, 4);
		Assert.All(all, r => Assert.True(r.velocity.z > 0f));
		f.turnOn = false;
		foreach (Rigidbody r in all) r.velocity = Vector3.zero;
		Step();
		Assert.All(all, r => Assert.Equal(Vector3.zero, r.velocity));
	}

	/// <summary>
	/// A rock is ignored, and the player starts Activate. A second entry while another state plays
	/// changes nothing. After the 0.5-second state the animator is back at Default. With
	/// deactivateAfterAnim set, the object ends up inactive.
	/// </summary>
	[Fact]
	public void ActivateAnimPlaysOncePerPlayerEntryThenResetsOrDisables() {
		ActivateAnim a = Add<ActivateAnim>("Trap");
		Animator anim = a.gameObject.AddComponent<Animator>();
		anim.SetStateLength("Activate", 0.5f);
		Collider p = Box("Character", "Player");
		Step();
		a.SendMessage("OnTriggerEnter", Box("Rock"));
		Assert.False(anim.GetCurrentAnimatorStateInfo(0).IsName("Activate"));
		a.SendMessage("OnTriggerEnter", p);
		Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("Activate"));
		Step();
		anim.Play("Idle", 0);
		a.SendMessage("OnTriggerEnter", p);
		Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("Idle"));
		Wait(0.55f);
		Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("Default"));
		a.deactivateAfterAnim = true;
		a.SendMessage("OnTriggerEnter", p);
		Wait(0.55f);
		Assert.False(a.gameObject.activeSelf);
	}

	/// <summary>
	/// A sign added before any main camera existed keeps facing +z. A sign added afterwards turns
	/// so that its forward runs from the camera at x = 10 toward the sign at the origin, which is
	/// -x.
	/// </summary>
	[Fact]
	public void BillBoardTurnsFromTheMainCameraUnlessNoneWasThereAtStart() {
		BillBoard early = Add<BillBoard>("Sign1");
		Step();
		Add<Camera>("Camera", "MainCamera").transform.position = Vector3.right * 10f;
		BillBoard b = Add<BillBoard>("Sign2");
		Step();
		Assert.True(Vector3.Distance(Vector3.left, b.transform.forward) < 1e-4f);
		Assert.Equal(Vector3.forward, early.transform.forward);
	}

	/// <summary>
	/// The velocity stays zero until a Character is reported inside. It then equals the bomb's
	/// position (1, 0, 2) scaled by 30.
	/// </summary>
	[Fact]
	public void ExplosionForce2SetsTheVelocityFromTheObjectsPositionOnceTheCharacterIsInside() {
		ThirdPersonController p = Player();
		ExplosionForce2 e = Add<ExplosionForce2>("Blast");
		e.thisobject = Obj("Bomb");
		e.thisobject.transform.position = new Vector3(1f, 0f, 2f);
		e.characterrigidb = p.GetComponent<Rigidbody>();
		Step();
		Assert.Equal(Vector3.zero, e.characterrigidb.velocity);
		Send(e, "OnTriggerStay", Box("Character"));
		Step();
		Assert.Equal(new Vector3(30f, 0f, 60f), e.characterrigidb.velocity);
	}

	/// <summary>
	/// Without adjustFixedTimeStep the fixed step stays at its 0.02 default. With it, at 50 frames
	/// per second, the step becomes 0.01.
	/// </summary>
	[Fact]
	public void FramecountCapsTheFrameRateAndHalvesTheFixedStepOnlyIfAsked() {
		Set(Add<Framecount>("Fps"), "limitFPS", 30);
		Step();
		Assert.Equal(30, Application.targetFrameRate);
		Assert.Equal(0.02f, Time.fixedDeltaTime);
		Framecount g = Add<Framecount>("Fps2");
		Set(g, "limitFPS", 50);
		Set(g, "adjustFixedTimeStep", true);
		Step();
		Assert.Equal(50, Application.targetFrameRate);
		Assert.Equal(0.01f, Time.fixedDeltaTime, 5);
	}

	/// <summary>
	/// The platform reaches its second point within five frames and holds it for the one-second
	/// wait: it is still there at 0.9 s and back at the origin by 1.1 s. It returns to the second
	/// point within 1.2 s more. The platform with a single point never leaves the origin.
	/// </summary>
	[Fact]
	public void MovingPlatformMovesWaitsAndLoops() {
		MovingPlatform m = Add<MovingPlatform>("Platform"), still = Add<MovingPlatform>("Still");
		m.gameObject.AddComponent<Rigidbody>();
		still.gameObject.AddComponent<Rigidbody>();
		m.positions = new[] { Vector3.zero, Vector3.forward };
		m.speed = 0.25f;
		m.waitTime = 1f;
		still.positions = new[] { Vector3.forward };
		Step(5);
		Assert.Equal(Vector3.forward, m.transform.position);
		Wait(0.9f);
		Assert.Equal(Vector3.forward, m.transform.position);
		Wait(0.2f);
		Assert.Equal(Vector3.zero, m.transform.position);
		Wait(1.2f);
		Assert.Equal(Vector3.forward, m.transform.position);
		Assert.Equal(Vector3.zero, still.transform.position);
	}

	[Fact]
	public void ClickOnTheNpcPlaysItsReply() {
		NPC npc = Add<NPC>("Npc");
		AudioSource reply = npc.gameObject.AddComponent<AudioSource>();
		reply.clip = new AudioClip();
		OnClickNPC click = Add<OnClickNPC>("NpcBody");
		click.npcScript = npc;
		EventSystem es = Add<EventSystem>("EventSystem");
		Step();
		Assert.False(reply.isPlaying);
		click.OnPointerClick(new PointerEventData(es));
		Assert.True(reply.isPlaying);
	}

	/// <summary>
	/// A crate's collider leaves the character still. The character's own capsule lifts it by 10 ×
	/// 0.02 = 0.2 on y.
	/// </summary>
	[Fact]
	public void PipesLiftTheCharacterOnly() {
		ThirdPersonController p = Player();
		Pipes pipe = Add<Pipes>("Pipe");
		pipe.pipeSpeed = 10f;
		pipe.characterrigidb = p.GetComponent<Rigidbody>();
		Step();
		pipe.SendMessage("OnTriggerStay", Box("Crate"));
		Assert.Equal(Vector3.zero, pipe.characterrigidb.velocity);
		pipe.SendMessage("OnTriggerStay", p.GetComponent<CapsuleCollider>());
		Assert.Equal(0.2f, pipe.characterrigidb.velocity.y, 4);
	}
}
