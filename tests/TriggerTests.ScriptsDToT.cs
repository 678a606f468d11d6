/*
 * Checks trigger, collision and particle scripts by sending Unity message names to their
 * components and asserting on animator flags, active states, PlayerPrefs and rigidbody
 * constraints. Most tests first send a collider that should be ignored, then the matching tag or
 * name, so each filter is shown to reject as well as accept. Stay/exit pairs also check that the
 * state goes back on exit. Timed cases assert just before and just after a delay to pin down how
 * long a pulse lasts.
 */
using UnityEngine;
using Xunit;

public partial class TriggerTests
{
	[Fact]
	public void DoorSpaceOpenWhilePlayerStays() {
		var d = Add<DoorSpace>("Door");
		d.door = Anim();
		var p = Box("P", "Player");
		// A collider without the Player tag leaves the door closed. The script reacts to the tag,
		// not to any contact, and exiting with the same player collider closes it again.
		Send(d, "OnTriggerStay", Box("Rock"));
		Assert.False(On(d.door));
		Send(d, "OnTriggerStay", p);
		Assert.True(On(d.door));
		Send(d, "OnTriggerExit", p);
		Assert.False(On(d.door));
	}

	[Fact]
	public void EnableCinematic1SavedByPlayer() {
		var e = Add<EnableCinematic1>("Cinematic");
		Send(e, "OnTriggerEnter", Box("Rock"));
		// HasKey being false shows that nothing is written for a non-player, not even a zero.
		Assert.False(PlayerPrefs.HasKey("Cinematic1"));
		Send(e, "OnTriggerEnter", Box("P", "Player"));
		Assert.Equal(1, PlayerPrefs.GetInt("Cinematic1"));
	}

	[Fact]
	public void EnableOtherObjectOnCharacterStay() {
		var e = Add<EnableOtherObjectOnCollider>("E");
		e.otherobject = Obj("Other");
		e.otherobject.SetActive(false);
		Send(e, "OnTriggerStay", Box("Rock"));
		Assert.False(e.otherobject.activeSelf);
		// The match here is on the name Character alone, with no tag given.
		Send(e, "OnTriggerStay", Box("Character"));
		Assert.True(e.otherobject.activeSelf);
	}

	[Fact]
	public void ExtinguishFireCaseSwitchesOffOnCase() {
		var x = Add<ExtinguishFireCase>("Extinguisher");
		// The array collects the animators in the order they are assigned, so index 0 is casepc.
		// All three start switched on so that switching off can be observed.
		Animator[] a = { x.casepc = Anim(), x.screen = Anim(), x.keyboard = Anim() };
		foreach (var n in a) n.SetBool("OnOff", true);
		// A particle hit on an object named Desk leaves the case running.
		Send(x, "OnParticleCollision", Obj("Desk"));
		Assert.True(On(a[0]));
		Send(x, "OnParticleCollision", Obj("Case"));
		Assert.DoesNotContain(a, n => On(n));
	}

	[Fact]
	public void FinalBossHitBarrelFor2Seconds() {
		var f = Add<FinalBoss>("Boss");
		f.finalboss = Anim();
		Send(f, "OnCollisionEnter", Hit("Rock"));
		Assert.False(On(f.finalboss, "HitBarrel1"));
		// Only the exact clone name counts. The flag is checked at 1.9 s, while it is still set,
		// and at 2.1 s, after it is cleared, which brackets a two-second pulse.
		Send(f, "OnCollisionEnter", Hit("BarrelOne(Clone)"));
		Wait(1.9f);
		Assert.True(On(f.finalboss, "HitBarrel1"));
		Wait(.2f);
		Assert.False(On(f.finalboss, "HitBarrel1"));
	}

	[Fact]
	public void GlassBrokenByTagAndGlassBroken2ByHammer() {
		var g = Add<GlassBroken>("Glass");
		g.glass = Anim();
		// GlassBroken accepts the ActivatorMain tag and ignores the HammerGlass name. GlassBroken2
		// below works the other way round, for both trigger stay and collision stay.
		Send(g, "OnTriggerEnter", Box("HammerGlass"));
		Assert.False(On(g.glass));
		Send(g, "OnTriggerEnter", Box("X", "ActivatorMain"));
		Assert.True(On(g.glass));
		var t = Add<GlassBroken2>("Glass2");
		var c = Add<GlassBroken2>("Glass3");
		t.glass = Anim();
		c.glass = Anim();
		Send(t, "OnTriggerStay", Box("X", "ActivatorMain"));
		Assert.False(On(t.glass, "Activated"));
		Send(t, "OnTriggerStay", Box("HammerGlass"));
		Send(c, "OnCollisionStay", Hit("HammerGlass"));
		Assert.True(On(t.glass, "Activated") && On(c.glass, "Activated"));
	}

	[Fact]
	public void HalMechanismsRunWhilePlayerStaysUnlessDeactivated() {
		// Both mechanism types are held to the same contract, so one loop runs identical steps
		// against each. Their animators are assigned through Set by field name.
		foreach (MonoBehaviour m in new MonoBehaviour[] { Add<HalMechanism>("Hal"), Add<HalBigMechanism>("HalBig") }) {
			Animator mech = Anim(), hal = Anim();
			Set(m, "mechanism", mech);
			Set(m, "hal", hal);
			var p = Box("P", "Player");
			Send(m, "OnTriggerStay", Box("Rock"));
			Assert.False(On(hal));
			Send(m, "OnTriggerStay", p);
			Assert.True(On(mech) && On(hal));
			// Once hal is marked Deactivated by hand, the next stay stops the mechanism, but hal
			// itself stays on until the player exits.
			hal.SetBool("Deactivated", true);
			Send(m, "OnTriggerStay", p);
			Assert.False(On(mech));
			Send(m, "OnTriggerExit", p);
			Assert.False(On(hal));
		}
	}

	[Fact]
	public void HalDeactivatedByActivateTag() {
		var h = Add<HalDeactivated>("H");
		h.hal = Anim();
		// A Player tag does not deactivate hal; only the Activate tag does.
		Send(h, "OnTriggerStay", Box("P", "Player"));
		Assert.False(On(h.hal, "Deactivated"));
		Send(h, "OnTriggerStay", Box("A", "Activate"));
		Assert.True(On(h.hal, "Deactivated"));
	}

	[Fact]
	public void HoleBlockRemovedWhilePrinterInside() {
		var h = Add<HoleBlock>("Hole");
		h.block = Obj("Block");
		// A Chair leaves the block in place. The Printer name hides it while inside, and exit
		// restores it.
		Send(h, "OnTriggerStay", Box("Chair"));
		Assert.True(h.block.activeSelf);
		var p = Box("Printer");
		Send(h, "OnTriggerStay", p);
		Assert.False(h.block.activeSelf);
		Send(h, "OnTriggerExit", p);
		Assert.True(h.block.activeSelf);
	}

	[Fact]
	public void KeyFallFreesConstraints() {
		var k = Add<Rigidbody>("Key");
		// The constraints start as a non-None value, so clearing them to None is observable.
		k.constraints = (RigidbodyConstraints)126;
		k.gameObject.AddComponent<KeyFall>();
		// A collision with any object, here Floor, is enough to clear every constraint.
		Send(k, "OnCollisionEnter", Hit("Floor"));
		Assert.Equal(RigidbodyConstraints.None, k.constraints);
	}

	[Fact]
	public void LeverActivateByRockBallClone() {
		var l = Add<LeverActivate>("L");
		l.gate = Anim();
		l.lever = Anim();
		// RockBall 1 is rejected and RockBall 1(Clone) accepted, so the clone suffix is required.
		// A match sets both the gate and the lever.
		Send(l, "OnTriggerStay", Box("RockBall 1"));
		Assert.False(On(l.gate, "Activated"));
		Send(l, "OnTriggerStay", Box("RockBall 1(Clone)"));
		Assert.True(On(l.gate, "Activated") && On(l.lever, "LeverOnOff"));
	}

	[Fact]
	public void MouseFleesFromPlayerAndTakesCheeseOnce() {
		var m = Add<Mouse>("Mouse");
		m.mouse = Anim();
		var p = Box("P", "Player");
		var c = Box("Cheese 1");
		Send(m, "OnTriggerStay", p);
		Assert.True(On(m.mouse, "Flee"));
		// Flee follows the player: it is set on stay and cleared on exit.
		Send(m, "OnTriggerExit", p);
		Assert.False(On(m.mouse, "Flee"));
		Send(m, "OnTriggerStay", c);
		Assert.True(On(m.mouse, "Cheese") && On(m.mouse, "DisabledMouse"));
		// After Cheese is reset by hand, a second stay with the same cheese does not set it again,
		// so the cheese reaction happens once.
		m.mouse.SetBool("Cheese", false);
		Send(m, "OnTriggerStay", c);
		Assert.False(On(m.mouse, "Cheese"));
	}

	[Fact]
	public void OnCollisionEnterHitWitchSetsNamedBool() {
		var w = Add<OnCollisionEnterHitWitch>("W");
		w.witch = Anim();
		// The bool to set is read from hitheavystring, so the test picks HitHeavy and checks for
		// that exact name.
		w.hitheavystring = "HitHeavy";
		Send(w, "OnCollisionEnter", Hit("Rock"));
		Assert.False(On(w.witch, "HitHeavy"));
		Send(w, "OnCollisionEnter", Hit("Character"));
		Assert.True(On(w.witch, "HitHeavy"));
	}

	[Fact]
	public void OnCollisionNameEnterTogglesLever() {
		var o = Add<OnCollisionNameEnterActivateAnimator>("O");
		o.animatoractivate = Anim();
		o.otheranimatoractivate = Anim();
		// Only namecollider3 is given a name. A second Ball hit turns both animators off again, so
		// each matching enter toggles them.
		o.namecollider3 = "Ball";
		var b = Hit("Ball");
		Send(o, "OnCollisionEnter", Hit("Rock"));
		Assert.False(On(o.animatoractivate, "LeverOnOff"));
		Send(o, "OnCollisionEnter", b);
		Assert.True(On(o.animatoractivate, "LeverOnOff") && On(o.otheranimatoractivate));
		Send(o, "OnCollisionEnter", b);
		Assert.False(On(o.animatoractivate, "LeverOnOff") || On(o.otheranimatoractivate));
	}

	[Fact]
	public void OnCollisionNameEnterIfAnimatedNeedsShovelActivate() {
		var o = Add<OnCollisionNameEnterActivateAnimatorIfAnimated>("O");
		o.animatoractivate = Anim();
		o.shovel = Anim();
		o.namecollider = "Lever";
		var c = Hit("Lever");
		Send(o, "OnCollisionStay", c);
		o.shovel.Play("ShovelActivate", 0);
		// Neither the Lever contact made before the shovel plays ShovelActivate nor this Rock
		// contact made afterwards sets LeverOnOff. Only a Lever contact while the shovel is in
		// that state does.
		Send(o, "OnCollisionStay", Hit("Rock"));
		Assert.False(On(o.animatoractivate, "LeverOnOff"));
		Send(o, "OnCollisionStay", c);
		Assert.True(On(o.animatoractivate, "LeverOnOff"));
	}

	[Fact]
	public void OnPlayerEnterActivateAndDeactivate() {
		var a = Add<OnPlayerEnterActivate>("A");
		var d = Add<OnPlayerEnterDeactivate>("D");
		a.objecttoenable = Obj("X");
		a.objecttoenable.SetActive(false);
		d.objecttodisable = Obj("Y");
		foreach (var n in new[] { "Rock", "Character" }) {
			// Before each send, the two objects must still be in opposite states. Rock leaves both
			// unchanged, and Character flips both.
			Assert.True(a.objecttoenable.activeSelf != d.objecttodisable.activeSelf);
			Send(a, "OnTriggerEnter", Box(n));
			Send(d, "OnTriggerEnter", Box(n));
		}
		Assert.True(a.objecttoenable.activeSelf && !d.objecttodisable.activeSelf);
	}

	[Fact]
	public void OnTriggerEnterActivateAudioPlays() {
		var s = Add<AudioSource>("Speaker");
		s.clip = new AudioClip();
		s.gameObject.AddComponent<OnTriggerEnterActivateAudio>();
		// Even a Rock starts playback, so this script applies no filter to the collider.
		Send(s, "OnTriggerEnter", Box("Rock"));
		Assert.True(s.isPlaying);
	}

	[Fact]
	public void OnTriggerEnterAnimatorEnableByAirship() {
		var o = Add<OnTriggerEnterAnimatorEnable>("O");
		o.airship = Anim();
		// Airship is rejected and AirshipLevel accepted, so the match is on the full name.
		Send(o, "OnTriggerEnter", Box("Airship"));
		Assert.False(On(o.airship));
		Send(o, "OnTriggerEnter", Box("AirshipLevel"));
		Assert.True(On(o.airship));
	}

	[Fact]
	public void OnTriggerEnterPlayerActivateAudioNotRestarted() {
		var s = Add<AudioSource>("Radio");
		s.clip = new AudioClip();
		s.gameObject.AddComponent<OnTriggerEnterPlayerActivateAudio>();
		var c = Box("Character");
		Step();
		Send(s, "OnTriggerEnter", Box("Rock"));
		Assert.False(s.isPlaying);
		Send(s, "OnTriggerEnter", c);
		Wait(.6f);
		// This second Character enter arrives 0.6 s after the first. The final assert shows
		// playback has ended 1.2 s after the first enter, which the test takes to mean this enter
		// did not restart the clip.
		Send(s, "OnTriggerEnter", c);
		Assert.True(s.isPlaying);
		Wait(.6f);
		Assert.False(s.isPlaying);
	}

	[Fact]
	public void OnTriggerNameEnterSetsLever() {
		var o = Add<OnTriggerNameEnterActivateAnimator>("O");
		o.animatoractivate = Anim();
		o.otheranimatoractivate = Anim();
		// Only namecollider2 is given a name, and that name alone triggers both animators.
		o.namecollider2 = "Ball";
		Send(o, "OnTriggerStay", Box("Rock"));
		Assert.False(On(o.otheranimatoractivate));
		Send(o, "OnTriggerStay", Box("Ball"));
		Assert.True(On(o.animatoractivate, "LeverOnOff") && On(o.otheranimatoractivate));
	}

	[Fact]
	public void PentacolDownByCharacter() {
		var p = Add<PentacolDown>("P");
		p.pentacol = Anim();
		Send(p, "OnCollisionEnter", Hit("Rock"));
		Assert.False(On(p.pentacol));
		Send(p, "OnCollisionEnter", Hit("Character"));
		Assert.True(On(p.pentacol));
	}

	[Fact]
	public void ThecaCrashByChairPulsesSurprised() {
		var t = Add<ThecaCrash>("Theca");
		t.theca = Anim();
		t.trex = Anim();
		t.steamy = Obj("Steam");
		// A Rock leaves the steam active.
		Send(t, "OnCollisionEnter", Hit("Rock"));
		Assert.True(t.steamy.activeSelf);
		// A Chair sets theca and hides the steam at once. trex Surprised is on at 0.1 s and off
		// again by 0.3 s.
		Send(t, "OnCollisionEnter", Hit("Chair"));
		Assert.True(On(t.theca) && !t.steamy.activeSelf);
		Wait(.1f);
		Assert.True(On(t.trex, "Surprised"));
		Wait(.2f);
		Assert.False(On(t.trex, "Surprised"));
	}
}
