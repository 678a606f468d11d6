/*
 * Covers scripts that watch animator states, rigidbody motion, trigger messages or the clock each
 * frame, and then switch animators, audio, render settings or objects. Each test wires the
 * script's fields to fresh objects, sets the inputs and steps frames or waits. It then reads the
 * results back through animator bools, component states or RenderSettings. Timed cases bracket
 * each threshold with one wait just short of it and one just past it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FrameTests : EngineTest
{
	/// <summary>
	/// Two buttons down leave the door shut; pressing the third opens it.
	/// </summary>
	[Fact]
	public void DoorStone3OpensWithAllButtonsDown() {
		var s = Add<DoorStone3>("Door");
		Animator[] b = { s.button = Anim(), s.button2 = Anim(), s.button3 = Anim() };
		s.door = Anim();
		b[0].Play("ButtonDown", 0);
		b[1].Play("ButtonDown", 0);
		Step();
		Assert.False(On(s.door, "Activated"));
		b[2].Play("ButtonDown", 0);
		Step();
		Assert.True(On(s.door, "Activated"));
	}

	/// <summary>
	/// Three frames with computer 1 on still count a single activation. The voice bools follow that
	/// count, and the fourth computer also sets Deactivated on halbig.
	/// </summary>
	[Fact]
	public void HalBigVoicesCountsEachComputerOnce() {
		var v = Add<HalBigVoices>("Voices");
		Animator[] c = { v.computer1 = Anim(), v.computer2 = Anim(), v.computer3 = Anim(), v.computer4 = Anim() };
		v.halbig = Anim();
		v.voice1 = Anim();
		c[0].SetBool("OnOff", true);
		Step(3);
		Assert.True(v.activations == 1 && On(v.voice1, "Voice1") && !On(v.voice1, "Voice2"));
		c[1].SetBool("OnOff", true);
		c[2].SetBool("OnOff", true);
		Step();
		Assert.True(On(v.voice1, "Voice3") && !On(v.halbig, "Deactivated"));
		c[3].SetBool("OnOff", true);
		Step();
		Assert.True(On(v.voice1, "Voice4") && On(v.halbig, "Deactivated"));
	}

	/// <summary>
	/// The spawner makes two clones on its first frame, one at each position. It makes two more
	/// once 3.5 seconds have passed: none by 3.4 s, two by 3.6 s.
	/// </summary>
	[Fact]
	public void InstantiateBarrelTwoEvery3AndAHalfSeconds() {
		var i = Add<InstantiateBarrel>("Spawner");
		i.barrelprefab = Obj("Barrel");
		i.position1 = Obj("A");
		i.position2 = Obj("B");
		i.position2.transform.position = Vector3.up;
		// Clones are found by the "(Clone)" suffix that Instantiate adds to their names.
		System.Func<Transform[]> barrels = () => Host.All<Transform>().Where(t => t.name == "Barrel(Clone)").ToArray();
		Step();
		Assert.Equal(2, barrels().Length);
		Assert.Contains(barrels(), t => t.position == Vector3.up);
		Wait(3.4f);
		Assert.Equal(2, barrels().Length);
		Wait(.2f);
		Assert.Equal(4, barrels().Length);
	}

	/// <summary>
	/// All three buttons on start the machine, the computer and the screen. The machine stays on
	/// until the last button is off as well.
	/// </summary>
	[Fact]
	public void LHCOnAndOffByAllThreeButtons() {
		var l = Add<LHC>("LHC");
		Animator[] b = { l.button1 = Anim(), l.button2 = Anim(), l.button3 = Anim() };
		l.lhcmachine = Anim();
		l.computerstart = Anim();
		l.screen2 = Anim();
		foreach (var a in b) a.Play("ButtonOn", 0);
		Step();
		Assert.True(On(l.lhcmachine, "Activated") && On(l.computerstart, "Activated") && On(l.screen2, "Activated"));
		b[0].Play("ButtonOff", 0);
		b[1].Play("ButtonOff", 0);
		Step();
		Assert.True(On(l.lhcmachine, "Activated"));
		b[2].Play("ButtonOff", 0);
		Step();
		Assert.False(On(l.lhcmachine, "Activated") || On(l.screen2, "Activated"));
	}

	/// <summary>
	/// An untagged collider named Character is enough here. A rock leaves the light unchanged, and
	/// leaving the trigger restores it.
	/// </summary>
	[Fact]
	public void LightsOffWhileCharacterInside() {
		var l = Add<LightsOffOnPlayerEnter>("Lights");
		var c = Box("Character");
		// The lit ambient colour expected both before the entry and after the exit.
		Color lit = new Color(0.6262435f, 0.7009405f, 0.8602941f);
		Send(l, "OnTriggerStay", Box("Rock"));
		Step();
		Assert.Equal(lit, RenderSettings.ambientLight);
		Send(l, "OnTriggerStay", c);
		Step();
		Assert.Equal(Color.black, RenderSettings.ambientGroundColor);
		Send(l, "OnTriggerExit", c);
		Step();
		Assert.Equal(lit, RenderSettings.ambientLight);
	}

	/// <summary>
	/// Nothing plays at 1.9 s. By 2.1 s the movie and the logo sound play, and the movie is the
	/// renderer's main texture.
	/// </summary>
	[Fact]
	public void MovieTexturePlaysAfterSeconds() {
		var m = Add<MovieTextureClass>("Screen");
		var r = m.gameObject.AddComponent<MeshRenderer>();
		m.movTexture = new MovieTexture();
		m.seconds = 2;
		var a = Add<AudioSource>("Logo");
		a.clip = new AudioClip { length = 9 };
		m.audiologo = a.gameObject;
		Wait(1.9f);
		Assert.False(m.movTexture.isPlaying || a.isPlaying);
		Wait(.2f);
		Assert.True(m.movTexture.isPlaying && a.isPlaying);
		Assert.Same(m.movTexture, r.material.mainTexture);
	}

	/// <summary>
	/// Linear velocity switches on the cart's sound only. Angular velocity alone switches on the
	/// wheel's sound.
	/// </summary>
	[Fact]
	public void MovingAudioByVelocityAndRotationBySpin() {
		var m = Add<MovingAudio>("Cart");
		var r = Add<MovingAudioRotation>("Wheel");
		r.obj = m.obj = Add<Rigidbody>("Body");
		var s = Add<AudioSource>("S");
		var t = Add<AudioSource>("T");
		m.audioobject = s.gameObject;
		r.audioobject = t.gameObject;
		Step();
		Assert.False(s.enabled || t.enabled);
		m.obj.velocity = Vector3.forward;
		Step();
		Assert.True(s.enabled && !t.enabled);
		m.obj.velocity = Vector3.zero;
		m.obj.angularVelocity = Vector3.up;
		Step();
		Assert.True(!s.enabled && t.enabled);
	}

	/// <summary>
	/// A fall at 26 units per second turns the dust and sound on. A fall at exactly 25 turns them
	/// off again, so 25 itself is below the threshold.
	/// </summary>
	[Fact]
	public void ParticlesKineticOnFastFall() {
		var k = Add<ParticlesKinetic>("K");
		k.character = Add<Rigidbody>("Character");
		var p = Add<ParticleSystem>("Dust");
		k.particles = p.gameObject;
		k.sound = Add<AudioSource>("Sound");
		Step();
		Assert.False(p.emission.enabled || k.sound.enabled);
		k.character.velocity = new Vector3(0, -26, 0);
		Step();
		Assert.True(p.emission.enabled && k.sound.enabled);
		k.character.velocity = new Vector3(0, -25, 0);
		Step();
		Assert.False(p.emission.enabled || k.sound.enabled);
	}

	/// <summary>
	/// useGravity set to false stands for the rabbit being held, and then it idles with its agent
	/// off. After it lands, 2.9 s is not enough, and being held again for three seconds keeps the
	/// agent off. 3.1 seconds after release the agent is on and Idle is false.
	/// </summary>
	[Fact]
	public void RabbitIdlesWhenHeldAndRunsAfter3SecondsDown() {
		var r = Add<Rigidbody>("Rabbit");
		var t = r.gameObject.AddComponent<RabbitTaken>();
		var agent = r.gameObject.AddComponent<NavMeshAgent>();
		t.rabbit = r.gameObject;
		t.rabbitanim = Anim();
		r.useGravity = false;
		Step();
		Assert.True(On(t.rabbitanim, "Idle") && !agent.enabled);
		r.useGravity = true;
		Send(r, "OnCollisionEnter", Hit("Floor"));
		Wait(2.9f);
		Assert.False(agent.enabled);
		r.useGravity = false;
		Wait(3f);
		Assert.False(agent.enabled);
		r.useGravity = true;
		Wait(3.1f);
		Assert.True(agent.enabled && !On(t.rabbitanim, "Idle"));
	}

	/// <summary>
	/// A rock is ignored, while an AffectOnlyPickup collider activates both the cage and the
	/// spikes. With Activated cleared, lifting the relic by turning gravity off sets it again.
	/// </summary>
	[Fact]
	public void RelicByPickupOrLiftedActivatesCage() {
		var r = Add<Rigidbody>("Relic");
		var x = r.gameObject.AddComponent<Relic>();
		x.cage = Anim();
		x.spikes = Anim();
		Step();
		Send(x, "OnTriggerEnter", Box("Rock"));
		Assert.False(On(x.cage, "Activated"));
		Send(x, "OnTriggerEnter", Box("AffectOnlyPickup"));
		Assert.True(On(x.cage, "Activated") && On(x.spikes, "Activated"));
		x.cage.SetBool("Activated", false);
		r.useGravity = false;
		Step();
		Assert.True(On(x.cage, "Activated"));
	}

	/// <summary>
	/// Something else changes the path after the first frame, and the next frame sets it back to
	/// DeferredLighting.
	/// </summary>
	[Fact]
	public void RenderingPathKeptDeferred() {
		var c = Add<Camera>("Camera", "MainCamera");
		Add<RenderingPathChangedDeferred>("R");
		Step();
		c.renderingPath = RenderingPath.UsePlayerSettings;
		Step();
		Assert.Equal(RenderingPath.DeferredLighting, c.renderingPath);
	}

	/// <summary>
	/// The flags stay set, so one, two and three of them give a rotation of 3, 6 and 9 times
	/// Time.time.
	/// </summary>
	[Fact]
	public void RotatingSkyAccelerateByFlag() {
		RenderSettings.skybox = new Material();
		var a = Add<RotatingSkyAccelerate>("Sky");
		a.rotatingskybox1 = true;
		Step();
		Assert.Equal(Time.time * 3, RenderSettings.skybox.GetFloat("_Rotation"));
		a.rotatingskybox2 = true;
		Step();
		Assert.Equal(Time.time * 6, RenderSettings.skybox.GetFloat("_Rotation"));
		a.rotatingskybox3 = true;
		Step();
		Assert.Equal(Time.time * 9, RenderSettings.skybox.GetFloat("_Rotation"));
	}

	[Fact]
	public void RotatingSkyboxByAdjustment() {
		RenderSettings.skybox = new Material();
		Add<RotatingSkybox>("Sky").adjustment = 2;
		Wait(1f);
		Assert.Equal(Time.time * 2, RenderSettings.skybox.GetFloat("_Rotation"));
	}

	/// <summary>
	/// The five candle fires are private and filled by reflection. With the book and radio on and
	/// the goat in the pentacle, the goat stays until the cassette is inactive too. Then the goat
	/// is hidden and the evocation's OnOff is set.
	/// </summary>
	[Fact]
	public void SatanEvocationNeedsAllFour() {
		var s = Add<SatanEvocation>("Pentacle");
		for (int i = 1; i <= 5; i++) Set(s, "candlefire" + i, Obj("Fire"));
		s.goat = Obj("Goat");
		s.cassette = Obj("Cassette");
		s.book = Anim();
		s.radio = Anim();
		s.satanevoke = Anim();
		s.book.Play("BookOn", 0);
		s.radio.Play("On", 0);
		Send(s, "OnTriggerStay", s.goat.AddComponent<BoxCollider>());
		Step();
		Assert.True(s.goat.activeSelf);
		s.cassette.SetActive(false);
		Step();
		Assert.True(!s.goat.activeSelf && On(s.satanevoke));
	}

	/// <summary>
	/// One second in, the tint's green is near 1, and two seconds in, its blue is; the ambient
	/// light is black.
	/// </summary>
	[Fact]
	public void SkyboxBlackPingPongsTint() {
		RenderSettings.skybox = new Material();
		Add<SkyboxBlack>("Sky");
		Wait(1f);
		Assert.Equal(1f, RenderSettings.skybox.GetColor("_Tint").g, 3);
		Wait(1f);
		Assert.Equal(1f, RenderSettings.skybox.GetColor("_Tint").b, 3);
		Assert.Equal(Color.black, RenderSettings.ambientLight);
	}

	/// <summary>
	/// One frame turns the camera part of the way, leaving it 70 to 85 degrees off the target, and
	/// three seconds bring it within one degree. The private alpha reads 1 after a frame without
	/// smoothing and falls below 1 once the target moves.
	/// </summary>
	[Fact]
	public void SmoothLookAt2TurnsTowardTarget() {
		var s = Add<SmoothLookAt2>("Cam");
		s.target = Obj("T").transform;
		s.target.position = Vector3.right * 10;
		Step();
		Assert.InRange(Vector3.Angle(s.transform.forward, Vector3.right), 70f, 85f);
		Wait(3f);
		Assert.True(Vector3.Angle(s.transform.forward, Vector3.right) < 1f);
		s.smooth = false;
		Step();
		Assert.True(s.transform.forward == Vector3.left && Get<float>(s, "alpha") == 1f);
		s.target.position = Vector3.right * 5;
		Step();
		Assert.True(Get<float>(s, "alpha") < 1f);
	}

	[Fact]
	public void StartingDeactivatedHidesItem() {
		var s = Add<StartingDeactivated>("S");
		s.item = Obj("Item");
		Step();
		Assert.False(s.item.activeSelf);
	}

	/// <summary>
	/// The slow-motion flag sets the time scale to 0.5, and the off flag brings it back to 1.
	/// </summary>
	[Fact]
	public void TimeRallentyByFlag() {
		var r = Add<TimeRallenty>("R");
		r.rallentyon = true;
		Step();
		Assert.Equal(.5f, Time.timeScale);
		r.rallentyon = false;
		r.rallentyoff = true;
		Step();
		Assert.Equal(1f, Time.timeScale);
	}

	/// <summary>
	/// One bolt leaves the door's OnOff false; both bolts set it.
	/// </summary>
	[Fact]
	public void WoodenPlateOpensWithBothBolts() {
		var w = Add<WoodenPlate>("Plate");
		w.WoodenDoorAnimator = Anim();
		w.bolt1animator = Anim();
		w.bolt2animator = Anim();
		w.bolt1animator.SetBool("OnOff", true);
		Step();
		Assert.False(On(w.WoodenDoorAnimator));
		w.bolt2animator.SetBool("OnOff", true);
		Step();
		Assert.True(On(w.WoodenDoorAnimator));
	}
}
