/*
 * Exercises ObjectUsage pick-ups and the scripts around them: transparency with CreateWall, the
 * screwdriver, impact decals and pooled effects, sockets, the reset zone, the catapult and the
 * lamp's LightBulb. Every test builds a ParticlePool with Dust and Splash prefabs. Item makes
 * PickUp-tagged objects on layer 9 with a Highlighter and no mesh objects. Physics callbacks are
 * sent directly with SendMessage. Setting the player's currentObj by hand marks an item as held.
 */
using HighlightingSystem;
using UnityEngine;
using Xunit;

public class ObjectMiscTests : PlayerFieldsTest
{
	/// <summary>
	/// RequestEffect picks among these two prefabs by the object type it is given.
	/// </summary>
	static ParticlePool Pool() {
		ParticlePool pool = Add<ParticlePool>("ParticlePool");
		pool.particleEffects = new[] { Add<ParticleSystem>("Dust").gameObject, Add<ParticleSystem>("Splash").gameObject };
		return pool;
	}

	static ObjectUsage Item(string name, string type) {
		GameObject g = Obj(name, "PickUp", 9);
		g.AddComponent<Highlighter>();
		ObjectUsage o = g.AddComponent<ObjectUsage>();
		o.objType = type;
		// Starts empty, and a test that needs material swaps sets its own.
		o.meshObjects = new ObjectUsage.MeshObject[0];
		return o;
	}

	[Fact]
	public void PickedUpObjectTurnsTransparentAndShowsItsWallUntilDropped() {
		Pool();
		ObjectUsage o = Item("Plug", "plug");
		MeshRenderer r = Add<MeshRenderer>("Mesh");
		r.sharedMaterial = new Material { name = "Wood" };
		Material glass = new Material { name = "Glass" };
		o.meshObjects = new[] { new ObjectUsage.MeshObject { mesh = r.gameObject, transparentMaterials = new[] { glass } } };
		CreateWall w = o.gameObject.AddComponent<CreateWall>();
		w.spawnWall = Obj("Wall");
		Step();
		// The first Step hides the wall.
		Assert.False(w.spawnWall.activeSelf);
		o.transparentOn = true;
		w.SpawnTheWall(true);
		Step();
		// With transparentOn and the wall spawned, the mesh's shared material becomes the glass
		// one.
		Assert.Same(glass, r.sharedMaterial);
		Assert.True(w.spawnWall.activeSelf);
		o.transparentOn = false;
		w.SpawnTheWall(false);
		Step();
		// Only the name prefix is checked, so the restored material need not be the original
		// instance.
		Assert.StartsWith("Wood", r.sharedMaterial.name);
		Assert.False(w.spawnWall.activeSelf);
	}

	[Fact]
	public void ScrewdriverTurnsABoltWithinReach() {
		Pool();
		ObjectUsage s = Item("Screwdriver", "screwdriver");
		Anim("Hand").transform.SetParent(s.transform);
		BoxCollider bolt = Box("Bolt", "Activate");
		bolt.size = Vector3.one * 0.2f;
		bolt.transform.position = Vector3.forward;
		bolt.gameObject.AddComponent<Animator>();
		ActivateType type = bolt.gameObject.AddComponent<ActivateType>();
		type.type = "bolt";
		Step();
		s.Use();
		// At distance 1 the bolt is out of reach, so its Animator stays off.
		Assert.False(On(bolt));
		bolt.transform.position = Vector3.forward * 0.5f;
		type.type = "nut";
		s.Use();
		// At 0.5 the target is in reach but typed nut, so nothing happens.
		Assert.False(On(bolt));
		type.type = "bolt";
		s.Use();
		// Only a bolt-typed target in reach switches its Animator on and sets usingObj.
		Assert.True(On(bolt) && s.usingObj);
	}

	[Fact]
	public void ImpactProjectsADecalAndThrowsPooledDustButNotFromThePlayer() {
		ParticlePool pool = Pool();
		ObjectUsage o = Item("Burger", "burger");
		o.useDecal = true;
		o.decalPrefab = Obj("Decal");
		Step();
		o.SendMessage("OnCollisionEnter", new Collision(Box("Character", "Player"), new ContactPoint(Vector3.one, Vector3.up)));
		// A hit against a Player-tagged collider makes neither dust nor a decal.
		Assert.Equal(0, pool.transform.childCount);
		Assert.Null(GameObject.Find("Decal(Clone)"));
		o.SendMessage("OnCollisionEnter", new Collision(Box("Floor"), new ContactPoint(Vector3.one, Vector3.up)));
		o.SendMessage("OnCollisionEnter", new Collision(Box("Floor"), new ContactPoint(Vector3.one, Vector3.up)));
		Assert.Equal(Vector3.one, GameObject.Find("Decal(Clone)").transform.position);
		// After two floor hits there is a decal at the contact point, but the pool holds a single
		// effect.
		Assert.Equal(1, pool.transform.childCount);
		ParticleSystem dust = pool.transform.GetChild(0).GetComponent<ParticleSystem>();
		// A burger throws Splash, not Dust, and the effect is placed at the contact point.
		Assert.Equal("Splash", dust.name);
		Assert.Equal(Vector3.one, dust.transform.position);
		Assert.True(dust.emission.enabled && dust.isPlaying);
		Wait(10.1f);
		// After 10.1 s the effect's emission is off again, which the pool test shows makes it
		// reusable.
		Assert.False(dust.emission.enabled);
	}

	[Fact]
	public void ParticlePoolReusesAnIdleEffectByNameElseMakesOne() {
		ParticlePool pool = Pool();
		GameObject a = pool.RequestEffect("rock");
		Assert.Equal("DustMini", a.name);
		Assert.Equal(pool.transform, a.transform.parent);
		// rock yields DustMini under the pool. While that clone still emits, a second request
		// makes a new one.
		Assert.NotSame(a, pool.RequestEffect("rock"));
		ParticleSystem.EmissionModule em = a.GetComponent<ParticleSystem>().emission;
		em.enabled = false;
		Assert.Equal("Splash", pool.RequestEffect("burger").name);
		// With the first clone's emission off, burger makes a third child (Splash) and rock gets
		// the idle first clone back, so the pool has three children in all.
		Assert.Same(a, pool.RequestEffect("rock"));
		Assert.Equal(3, pool.transform.childCount);
	}

	[Fact]
	public void SocketTakesAFreePlugOfItsTypeAndLightsUntilItLeaves() {
		ThirdPersonController p = Player();
		Pool();
		Socket s = Add<Socket>("Socket");
		s.needsObjType = "lightbulb";
		s.orientation = Obj("Slot");
		s.orientation.transform.position = Vector3.up;
		s.activateObj = Obj("Light");
		ObjectUsage plug = Item("Bulb", "lightbulb"), fork = Item("Fork", "fork");
		Rigidbody rb = plug.gameObject.AddComponent<Rigidbody>();
		BoxCollider col = plug.gameObject.AddComponent<BoxCollider>();
		Step();
		Assert.False(s.activateObj.activeSelf);
		p.currentObj = plug.gameObject;
		s.SendMessage("OnTriggerStay", col);
		s.SendMessage("OnTriggerStay", fork.gameObject.AddComponent<BoxCollider>());
		// While the bulb is held the socket ignores it, and a fork never matches the needed
		// lightbulb type.
		Assert.False(s.activateObj.activeSelf);
		p.currentObj = null;
		s.SendMessage("OnTriggerStay", col);
		Assert.True(s.activateObj.activeSelf && rb.isKinematic);
		// Once released, the bulb snaps to the orientation at (0, 1, 0), turns kinematic and
		// switches activateObj on.
		Assert.Equal(Vector3.up, plug.transform.position);
		s.SendMessage("OnTriggerExit", col);
		// Leaving the trigger turns the light off and gives the bulb back to physics.
		Assert.False(s.activateObj.activeSelf || rb.isKinematic);
	}

	[Fact]
	public void ResetObjPosReturnsADroppedPickupToItsStart() {
		ThirdPersonController p = Player();
		Pool();
		ResetObjPos zone = Add<ResetObjPos>("KillZone");
		ObjectUsage o = Item("Crate", "box");
		BoxCollider col = o.gameObject.AddComponent<BoxCollider>();
		Step();
		o.transform.position = Vector3.down * 50f;
		p.currentObj = o.gameObject;
		zone.SendMessage("OnTriggerStay", col);
		o.gameObject.layer = 0;
		p.currentObj = null;
		zone.SendMessage("OnTriggerStay", col);
		// The zone skips a held crate and a crate off layer 9. Both earlier calls leave it at y
		// −50.
		Assert.Equal(Vector3.down * 50f, o.transform.position);
		o.gameObject.layer = 9;
		zone.SendMessage("OnTriggerStay", col);
		// A free crate on layer 9 goes back to its start, the origin here.
		Assert.Equal(Vector3.zero, o.transform.position);
	}

	[Fact]
	public void CatapultKeepsItsHeightAndStopsUnlessHeld() {
		ThirdPersonController p = Player();
		Pool();
		ObjectUsage c = Item("Catapult", "catapult");
		c.transform.position = Vector3.up;
		Rigidbody rb = c.gameObject.AddComponent<Rigidbody>();
		Step();
		p.currentObj = c.gameObject;
		c.transform.position = new Vector3(2f, 3f, 0f);
		rb.velocity = new Vector3(1f, 5f, 0f);
		Step();
		// A held catapult moved to (2, 3, 0) with velocity (1, 5, 0) is put back at its start
		// height 1 and loses vertical speed, giving (2, 1, 0) and (1, 0, 0).
		Assert.Equal(new Vector3(2f, 1f, 0f), c.transform.position);
		Assert.Equal(Vector3.right, rb.velocity);
		p.currentObj = null;
		Step();
		// Once released, one step stops it entirely.
		Assert.Equal(Vector3.zero, rb.velocity);
	}

	[Fact]
	public void LightBulbSnapsIntoTheSocketAndInteractOrTheLampTakesItOut() {
		ThirdPersonController p = Player();
		Pool();
		ObjectUsage lamp = Item("Lamp", "lamp");
		LightBulb lb = lamp.gameObject.AddComponent<LightBulb>();
		lb.socket = Obj("Socket");
		lb.socket.transform.position = Vector3.up;
		lb.lightshaft = Obj("Shaft");
		lb.lightshaft.SetActive(false);
		lb.sound = lamp.gameObject.AddComponent<AudioSource>();
		lb.bulbIN = new AudioClip();
		lb.bulbOUT = new AudioClip();
		GameObject shelf = Obj("Shelf");
		BoxCollider bulb = Box("Bulb");
		bulb.transform.SetParent(shelf.transform);
		Rigidbody rb = bulb.gameObject.AddComponent<Rigidbody>();
		lb.regBulb = bulb.gameObject;
		Step();
		lamp.SendMessage("OnTriggerEnter", Box("Pebble"));
		// Only regBulb counts, so another collider entering the lamp does nothing.
		Assert.False(lb.lightshaft.activeSelf);
		lamp.SendMessage("OnTriggerEnter", bulb);
		// regBulb snaps to the socket at (0, 1, 0), turns kinematic, disables its collider and
		// shows the light shaft.
		Assert.True(lb.lightshaft.activeSelf && rb.isKinematic && !bulb.enabled);
		Assert.Equal(Vector3.up, bulb.transform.position);
		Press(p.input);
		// A press while the lamp is not curHighlighted leaves the bulb in the socket.
		Assert.Equal(lb.socket.transform, bulb.transform.parent);
		p.curHighlighted = lamp.GetComponent<Highlighter>();
		Press(p.input);
		// With the lamp highlighted, the press puts the bulb back under the shelf. Physics and the
		// collider are restored and bulbOUT plays.
		Assert.Equal(shelf.transform, bulb.transform.parent);
		Assert.False(lb.lightshaft.activeSelf || rb.isKinematic || !bulb.enabled);
		Assert.True(lb.sound.isPlaying && lb.sound.clip == lb.bulbOUT);
		lamp.SendMessage("OnTriggerEnter", bulb);
		// Right after removal, re-entering the trigger does not snap the bulb in.
		Assert.False(lb.lightshaft.activeSelf);
		Wait(1f);
		lamp.SendMessage("OnTriggerEnter", bulb);
		// After 1 s it snaps in again and bulbIN plays.
		Assert.True(lb.lightshaft.activeSelf && lb.sound.clip == lb.bulbIN);
		lamp.Use();
		// Using the lamp also takes the bulb out.
		Assert.Equal(shelf.transform, bulb.transform.parent);
	}
}
