/*
 * Drives the weapon scripts through Rewired player 0 input, with a disabled third-person
 * controller as the holder. Each weapon fires only after the controller's currentObj is set to its
 * object. Shots are activated copies of inactive prefab objects, so tests count active
 * RockCollision objects or read the bullet objects through Get. Rock collision and its timers are
 * also covered, as are portal warps with their cooldown and the fall-speed death check.
 */
using System;
using System.Linq;
using Rewired;
using UnityEngine;
using Xunit;

public class WeaponTests : EngineTest
{
	/// <summary>
	/// Each access fetches player 0 from ReInput again.
	/// </summary>
	static Player In { get { return ReInput.players.GetPlayer(0); } }

	static ThirdPersonController Player() {
		var p = Obj("Character", "Player").AddComponent<ThirdPersonController>();
		p.enabled = false;
		p.input = In;
		Obj("Camera", "MainCamera");
		return p;
	}

	/// <summary>
	/// Each prefab gets the listed components and is then deactivated, so only copies a weapon
	/// activates show up as active.
	/// </summary>
	static GameObject Prefab(string name, params Type[] types) {
		var g = Obj(name);
		foreach (var t in types) g.AddComponent(t);
		g.SetActive(false);
		return g;
	}

	/// <summary>
	/// Only active rocks are counted, so inactive prefabs and idle copies are left out.
	/// </summary>
	static int Rocks() { return Host.All<RockCollision>().Count(r => r.gameObject.activeSelf); }

	[Fact]
	public void ShootPortalFiresYellowThenVioletFromHeldGun() {
		var p = Player();
		var g = Add<ShootPortal>("PortalGun");
		g.speed = 10;
		g.shotSpawn = Obj("Spawn").transform;
		g.shotSpawn.position = Vector3.right;
		g.yellowShot = Prefab("Y", typeof(PortalBallCollision), typeof(Rigidbody));
		g.violetShot = Prefab("V", typeof(PortalBallCollision), typeof(Rigidbody));
		g.yellowPortal = Prefab("YP", typeof(StepThroughPortal), typeof(AudioSource));
		g.violetPortal = Prefab("VP", typeof(StepThroughPortal), typeof(AudioSource));
		g.portalCreateSound = new AudioClip();
		Step();
		GameObject y = Get<GameObject>(g, "yBullet"), v = Get<GameObject>(g, "vBullet");
		// This press happens before currentObj points at the gun, so no shot is fired.
		Press(In);
		Assert.False(y.activeSelf);
		p.currentObj = g.gameObject;
		Press(In);
		Assert.True(y.activeSelf && y.transform.position == Vector3.right);
		// The expected velocity is the normalized (-1, 0, 100) direction scaled by speed 10, which
		// is almost entirely along z.
		Assert.True(y.GetComponent<Rigidbody>().velocity == new Vector3(-1, 0, 100).normalized * 10);
		// A press while the yellow shot is out fires no violet one. NextBallPlease then hides
		// yellow and plays the p2 portal's sound, so the next press fires violet, which lasts past
		// 9.9 s but not 10.1 s.
		Press(In);
		Assert.False(v.activeSelf);
		var yp = Get<GameObject>(g, "p2");
		yp.SetActive(true);
		g.NextBallPlease();
		Assert.True(!y.activeSelf && yp.GetComponent<AudioSource>().isPlaying);
		Press(In);
		Assert.True(v.activeSelf);
		Wait(9.9f);
		Assert.True(v.activeSelf);
		Wait(.2f);
		Assert.False(v.activeSelf);
	}

	[Fact]
	public void ShootSlingerFiresOneRockAPressLimitedByFireRate() {
		var p = Player();
		var s = Add<ShootSlinger>("Slingshot");
		s.transform.position = Vector3.right;
		s.speed = 10;
		s.fireRate = 1;
		s.rock = Prefab("Rock", typeof(RockCollision), typeof(Rigidbody));
		s.particleDust = Prefab("Dust", typeof(ParticleSystem));
		s.shotSpawn = Obj("Spawn").transform;
		s.shotSpawn.SetParent(s.transform, false);
		Step();
		Press(In);
		Assert.Equal(0, Rocks());
		p.currentObj = s.gameObject;
		Press(In);
		var d = new Vector3(-1, 0, 100).normalized;
		var r = Host.All<RockCollision>().Single(x => x.gameObject.activeSelf);
		// The rock spawns 0.3 units along d from the slingshot at (1, 0, 0), and the slingshot
		// itself is turned to face d.
		Assert.True(r.transform.position == Vector3.right + d * .3f && s.transform.forward == d);
		Assert.True(r.GetComponent<Rigidbody>().velocity == d * 10);
		// With fireRate 1, this press comes inside the cooldown and fires nothing, and it is not
		// queued either, because the count is still 1 after the wait. A fresh press then fires the
		// second rock.
		Press(In);
		Wait(1f);
		Assert.Equal(1, Rocks());
		Press(In);
		Assert.Equal(2, Rocks());
	}

	[Fact]
	public void TommyGunFiresWhileInteractHeld() {
		var p = Player();
		var t = Add<TommyGun>("TommyGun");
		t.fireRate = .1f;
		t.rock = Prefab("Rock", typeof(RockCollision), typeof(Rigidbody));
		t.particleDust = Prefab("Dust", typeof(ParticleSystem));
		t.shotSpawn = Obj("Spawn").transform;
		var a = Anim();
		t.animObj = a.gameObject;
		Step();
		// Holding Interact fires nothing until currentObj is set. After that, one rock comes on
		// the first step and none over the next four steps. A second comes after 0.1 s, and after
		// release there are no more and the animator is off.
		In.SetButton("Interact", true);
		Step();
		Assert.Equal(0, Rocks());
		p.currentObj = t.gameObject;
		Step();
		Assert.True(Rocks() == 1 && On(a));
		Step(4);
		Assert.Equal(1, Rocks());
		Wait(.1f);
		Assert.Equal(2, Rocks());
		In.SetButton("Interact", false);
		Wait(.2f);
		Assert.True(Rocks() == 2 && !On(a));
	}

	[Fact]
	public void RockCollisionOnMaskedLayerAndRespawnTimer() {
		var dust = Add<ParticleSystem>("Dust");
		dust.Stop();
		Collider[] die = { Box("Die"), Box("Die2"), Box("DuckCollision") };
		foreach (var c in die) {
			c.enabled = false;
			c.transform.parent = dust.transform;
		}
		var r = Add<RockCollision>("Rock");
		var s = r.gameObject.AddComponent<AudioSource>();
		s.clip = new AudioClip();
		r.particles = dust.gameObject;
		// Only layer 9 counts. The Wall hit on the default layer is ignored, while Ground on layer
		// 9 plays the dust and sound, enables the die colliders, moves the dust to the rock, and
		// lifts the rock by 100.
		r.whatIsCollision = 1 << 9;
		r.transform.position = Vector3.right;
		var idle = Add<RockCollision>("Rock2");
		r.StartTimer();
		idle.StartTimer();
		Step();
		Send(r, "OnCollisionStay", Hit("Wall"));
		Assert.False(dust.isPlaying);
		Send(r, "OnCollisionStay", Hit("Ground", "Untagged", 9));
		Assert.True(dust.isPlaying && s.isPlaying && die.All(c => c.enabled));
		Assert.True(dust.transform.position == Vector3.right && r.transform.position == new Vector3(1, 100, 0));
		// At 2.1 s the die colliders are off again and the idle rock is still active. About 10.1 s
		// after both timers started, the rock that never hit is inactive and the one that hit is
		// still active.
		Wait(2.1f);
		Assert.True(!die.Any(c => c.enabled) && idle.gameObject.activeSelf);
		Wait(8f);
		Assert.True(r.gameObject.activeSelf && !idle.gameObject.activeSelf);
	}

	[Fact]
	public void StepThroughPortalWarpsToOtherWithCooldownSoundsAndDeath() {
		var p = Player();
		var body = p.GetComponent<Rigidbody>();
		var col = p.GetComponent<CapsuleCollider>();
		p.transform.rotation = Quaternion.Euler(0, 180, 0);
		Obj("portalpoint");
		var a = Add<StepThroughPortal>("PortalA");
		var b = Add<StepThroughPortal>("PortalB");
		b.transform.position = new Vector3(10, 5, 0);
		b.transform.rotation = Quaternion.Euler(0, 90, 0);
		a.otherPortal = b.gameObject;
		b.otherPortal = a.gameObject;
		for (int i = 0; i < 4; i++) {
			a.gameObject.AddComponent<AudioSource>();
			b.gameObject.AddComponent<AudioSource>();
		}
		a.enterSound = b.enterSound = new AudioClip();
		Step();
		Send(a, "OnTriggerStay", col);
		// B is at (10, 5, 0) and faces +x. Entering A puts the player 2 units along B's forward,
		// at (12, 5, 0), facing the same way.
		Assert.True(p.transform.position == new Vector3(12, 5, 0) && p.transform.forward == Vector3.right);
		Send(a, "OnTriggerStay", col);
		// The second stay in A plays only the first two of A's four audio sources.
		Assert.Equal(new[] { true, true, false, false }, a.GetComponents<AudioSource>().Select(s => s.isPlaying));
		// Entering B right after a warp does nothing. After 0.6 s it warps back to 2 units along
		// A's forward from the origin.
		Send(b, "OnTriggerStay", col);
		Assert.True(p.transform.position == new Vector3(12, 5, 0));
		Wait(.6f);
		Send(b, "OnTriggerStay", col);
		Assert.True(p.transform.position == new Vector3(0, 0, 2));
		// A fall speed of 25 does not set portalDie; 30 does, and portalVelo records that speed.
		body.velocity = new Vector3(0, -25, 0);
		Step();
		Assert.False(p.portalDie);
		body.velocity = new Vector3(0, -30, 0);
		Step();
		Assert.True(p.portalDie && Mathf.Abs(p.portalVelo.magnitude - 30) < .01f);
	}
}
