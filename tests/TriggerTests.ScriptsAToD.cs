/*
 * Checks small level trigger scripts one by one. Each test adds a script, wires its fields to
 * fresh animators, objects, sources or colliders, then sends trigger or collision messages by name
 * or steps frames. It then asserts animator parameters, active flags, positions or the loaded
 * scene. The scripts tell colliders from Box and collisions from Hit apart by name, tag and layer,
 * so most tests first send a non-matching one to show it is ignored.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using Xunit;

public partial class TriggerTests : EngineTest
{
	/// <summary>
	/// Creates n animators and sets them as field1 to fieldn: "radio" with 3 gives radio1, radio2
	/// and radio3. The array keeps them in that order.
	/// </summary>
	static Animator[] Anims(Component s, string field, int n) {
		Animator[] a = new Animator[n];
		for (int i = 0; i < n; i++) Set(s, field + (i + 1), a[i] = Anim());
		return a;
	}
	/// <summary>
	/// The clip lets tests check isPlaying once the script plays the source.
	/// </summary>
	static AudioSource Source(string name) {
		AudioSource a = Add<AudioSource>(name);
		a.clip = new AudioClip();
		return a;
	}

	/// <summary>
	/// Any staying collider turns on all 19 sprinklers, Lake1 and the water hole. Each later stage
	/// waits for an object to go inactive: hiding blockwater moves on to Lake2 and the water
	/// window, and hiding closedwindow moves on to Lake3. Exit switches the sprinklers off and
	/// clears Lake1 and Lake2.
	/// </summary>
	[Fact]
	public void AntifireSprinklersAndLakeStages() {
		ActivateAntifire a = Add<ActivateAntifire>("Antifire");
		Animator[] s = Anims(a, "antifire", 19);
		a.lake = Anim();
		a.blockwater = Obj("Block");
		a.closedwindow = Obj("Window");
		a.waterhole = Obj("Hole");
		a.waterwindow = Obj("WaterWindow");
		Step();
		Assert.False(a.lake.GetBool("Lake1") || a.waterhole.activeSelf);
		Send(a, "OnTriggerStay", Box("Anything"));
		Step();
		Assert.All(s, x => Assert.True(x.GetBool("OnOff")));
		Assert.True(a.lake.GetBool("Lake1") && a.waterhole.activeSelf);
		Assert.False(a.lake.GetBool("Lake2"));
		a.blockwater.SetActive(false);
		Step();
		Assert.True(a.lake.GetBool("Lake2") && a.waterwindow.activeSelf);
		Assert.False(a.waterhole.activeSelf || a.lake.GetBool("Lake3"));
		a.closedwindow.SetActive(false);
		Step();
		Assert.True(a.lake.GetBool("Lake3"));
		Assert.False(a.waterwindow.activeSelf);
		Send(a, "OnTriggerExit", Box("Anything"));
		Step();
		Assert.All(s, x => Assert.False(x.GetBool("OnOff")));
		Assert.False(a.lake.GetBool("Lake1") || a.lake.GetBool("Lake2"));
	}

	/// <summary>
	/// The Player tag alone is not enough. Only a Player-tagged collider on layer 8 shows the item,
	/// and its exit hides it again.
	/// </summary>
	[Fact]
	public void AtDistanceByPlayerLayer() {
		ActivateAtDistance a = Add<ActivateAtDistance>("Area");
		a.item = Obj("Item");
		a.item.SetActive(false);
		Send(a, "OnTriggerEnter", Box("Character", "Player"));
		Assert.False(a.item.activeSelf);
		Collider p = Box("Character", "Player", 8);
		Send(a, "OnTriggerEnter", p);
		Assert.True(a.item.activeSelf);
		Send(a, "OnTriggerExit", p);
		Assert.False(a.item.activeSelf);
	}

	/// <summary>
	/// The player at x 3 shows the object, but at x 5 with a distance of 5 it is hidden again.
	/// </summary>
	[Fact]
	public void AtDistanceNewShowsWithinDistance() {
		GameObject p = Obj("Character", "Player");
		p.transform.position = new Vector3(10, 0, 0);
		ActivateAtDistanceNew a = Add<ActivateAtDistanceNew>("Area");
		a.obj = Obj("Obj");
		a.distance = 5;
		Step();
		Assert.False(a.obj.activeSelf);
		p.transform.position = new Vector3(3, 0, 0);
		Step();
		Assert.True(a.obj.activeSelf);
		p.transform.position = new Vector3(5, 0, 0);
		Step();
		Assert.False(a.obj.activeSelf);
	}

	/// <summary>
	/// A hit on anything but "Radio" leaves the tape alone. The radio gets otherClip on the music
	/// source, plays it and the insert sound, and hides the tape and its second collider.
	/// </summary>
	[Fact]
	public void CassetteIntoRadio() {
		ActivateAudio a = Add<ActivateAudio>("Cassette");
		AudioSource music = Add<AudioSource>("Music");
		a.audiosource = music.gameObject;
		a.otherClip = new AudioClip();
		a.cassette = Obj("Tape");
		a.cassettecollider2 = Box("TapeCollider");
		a.audioinsert = Source("Insert").gameObject;
		Send(a, "OnCollisionEnter", Hit("Table"));
		Assert.True(a.cassette.activeSelf);
		Send(a, "OnCollisionEnter", Hit("Radio"));
		Assert.Same(a.otherClip, music.clip);
		Assert.True(music.isPlaying && a.audioinsert.GetComponent<AudioSource>().isPlaying);
		Assert.False(a.cassette.activeSelf || a.cassettecollider2.enabled);
	}

	[Fact]
	public void BlackHoleOnStay() {
		ActivateBlackHole a = Add<ActivateBlackHole>("Hole");
		a.lhcmachine = Anim();
		Send(a, "OnTriggerStay", Box("Anything"));
		Assert.True(a.lhcmachine.GetBool("BlackHole"));
	}

	/// <summary>
	/// Both scripts check the Player tag, not the name: an untagged "Character" changes nothing.
	/// </summary>
	[Fact]
	public void PlayerTaggedEntriesOpenDoorAndHideWow() {
		ActivateDoor d = Add<ActivateDoor>("Door");
		d.door = Anim();
		DisableWow w = Add<DisableWow>("Wow");
		w.wowarea = Obj("WowArea");
		Collider other = Box("Character");
		Send(d, "OnTriggerEnter", other);
		Send(w, "OnTriggerEnter", other);
		Assert.False(d.door.GetBool("OnOff"));
		Assert.True(w.wowarea.activeSelf);
		Collider p = Box("Player", "Player");
		Send(d, "OnTriggerEnter", p);
		Send(w, "OnTriggerEnter", p);
		Assert.True(d.door.GetBool("OnOff"));
		Assert.False(w.wowarea.activeSelf);
	}

	[Fact]
	public void ShownWhileCharacterInside() {
		ActivateOnTriggerEnter a = Add<ActivateOnTriggerEnter>("Area");
		a.objecttodisable = Obj("Obj");
		Step();
		Assert.False(a.objecttodisable.activeSelf);
		Send(a, "OnTriggerEnter", Box("Rock"));
		Assert.False(a.objecttodisable.activeSelf);
		Collider c = Box("Character");
		Send(a, "OnTriggerEnter", c);
		Assert.True(a.objecttodisable.activeSelf);
		Send(a, "OnTriggerExit", c);
		Assert.False(a.objecttodisable.activeSelf);
	}

	/// <summary>
	/// On its first frame, DieWitch hides the walls and raises all three levers. ActivateRadios
	/// lowers them only for a Character entry.
	/// </summary>
	[Fact]
	public void WitchRadioLeversRaisedThenLowered() {
		DieWitch w = Add<DieWitch>("Witch");
		Animator[] r = Anims(w, "radio", 3);
		w.magicwalls = Obj("Walls");
		Step();
		Assert.False(w.magicwalls.activeSelf);
		Assert.All(r, x => Assert.True(x.GetBool("LeverOnOff")));
		ActivateRadios a = Add<ActivateRadios>("Radios");
		Set(a, "radio1", r[0]); Set(a, "radio2", r[1]); Set(a, "radio3", r[2]);
		Send(a, "OnTriggerEnter", Box("Rock"));
		Assert.All(r, x => Assert.True(x.GetBool("LeverOnOff")));
		Send(a, "OnTriggerEnter", Box("Character"));
		Assert.All(r, x => Assert.False(x.GetBool("LeverOnOff")));
	}

	/// <summary>
	/// The attack starts on the first frame after the food goes inactive.
	/// </summary>
	[Fact]
	public void RexAttacksOnceFoodGone() {
		ActivateRex a = Add<ActivateRex>("Rex");
		a.food = Obj("Food");
		a.trex = Anim();
		Step();
		Assert.False(a.trex.GetBool("Attack"));
		a.food.SetActive(false);
		Step();
		Assert.True(a.trex.GetBool("Attack"));
	}

	/// <summary>
	/// The fire lights only when the lighter animator is in LighterOn and the staying collider is
	/// named Lighter. A Match is ignored.
	/// </summary>
	[Fact]
	public void CandleLitByLighterOn() {
		AreaCandle a = Add<AreaCandle>("Candle");
		a.lighter = Anim();
		a.fire = Obj("Fire");
		a.fire.SetActive(false);
		Collider l = Box("Lighter");
		Send(a, "OnTriggerStay", l);
		a.lighter.Play("LighterOn", 0);
		Send(a, "OnTriggerStay", Box("Match"));
		Assert.False(a.fire.activeSelf);
		Send(a, "OnTriggerStay", l);
		Assert.True(a.fire.activeSelf);
	}

	/// <summary>
	/// The stomp is active only while a Player-tagged character stays and the lever is in On. After
	/// exit with the lever Off, it clears.
	/// </summary>
	[Fact]
	public void LeverStompWhilePlayerInside() {
		AudioActivatedLever a = Add<AudioActivatedLever>("Lever");
		a.lever = Anim();
		a.audiostompanim = Anim();
		a.lever.Play("On", 0);
		Send(a, "OnTriggerStay", Box("Rock"));
		Step();
		Assert.False(a.audiostompanim.GetBool("Activate"));
		Collider p = Box("Character", "Player");
		Send(a, "OnTriggerStay", p);
		Step();
		Assert.True(a.audiostompanim.GetBool("Activate"));
		Send(a, "OnTriggerExit", p);
		a.lever.Play("Off", 0);
		Step();
		Assert.False(a.audiostompanim.GetBool("Activate"));
	}

	/// <summary>
	/// Each script sets the current snapshot on its first frame: AudioMixer and AudioMixerLevels
	/// use snapshotaudio, and AudioMixerStartSnapshot uses snapshotaudiozero.
	/// </summary>
	[Fact]
	public void MixersFadeToTheirSnapshotAtStart() {
		AudioMixerSnapshot s = new AudioMixerSnapshot(), zero = new AudioMixerSnapshot();
		AudioMixer m = Add<AudioMixer>("Mixer");
		m.snapshotaudio = s;
		m.snapshotaudiozero = zero;
		Step();
		Assert.Same(s, AudioMixerSnapshot.current);
		AudioMixerStartSnapshot z = Add<AudioMixerStartSnapshot>("Zero");
		z.snapshotaudio = s;
		z.snapshotaudiozero = zero;
		Step();
		Assert.Same(zero, AudioMixerSnapshot.current);
		Add<AudioMixerLevels>("Levels").snapshotaudio = s;
		Step();
		Assert.Same(s, AudioMixerSnapshot.current);
	}

	[Fact]
	public void PitchFollowsTimeScale() {
		AudioSource a = Add<AudioSource>("Sound");
		a.gameObject.AddComponent<AudioRallenty>();
		Time.timeScale = 0.5f;
		Step();
		Assert.Equal(0.5f, a.pitch);
	}

	/// <summary>
	/// Wall mask 1 is layer 0, and portal mask 1 &lt;&lt; 11 is layer 11, where the portals sit. A
	/// floor on layer 4 is outside the wall mask, so that ball flies on. The wall at z 3, scaled 1
	/// deep, gets the portal on its near face at z 2.5, facing back toward the ball.
	/// </summary>
	[Theory]
	[InlineData(typeof(BallCollision))]
	[InlineData(typeof(PortalBallCollision))]
	public void BallPlacesPortalOnWall(Type type) {
		ShootPortal gun = Add<ShootPortal>("Gun");
		gun.portalCreateSound = new AudioClip();
		AudioSource sound = Add<AudioSource>("Sound");
		Set(gun, "p2S", sound);
		Set(gun, "p1S", sound);
		GameObject[] portals = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			portals[i] = Box("Portal", "Untagged", 11).gameObject;
			portals[i].SetActive(false);
		}
		Collider wall = Box("Wall", "PortalSurface");
		wall.transform.position = new Vector3(0, 0, 3);
		wall.transform.localScale = new Vector3(10, 10, 1);
		Component[] balls = new Component[2];
		for (int i = 0; i < 2; i++) {
			balls[i] = Obj("Ball").AddComponent(type);
			Set(balls[i], "portal", portals[i]);
			Set(balls[i], "pa", gun);
			Set(balls[i], "whatIsWall", (LayerMask)1);
			Set(balls[i], "whatIsPortalX", (LayerMask)(1 << 11));
		}
		Set(gun, "curBullet", balls[0].gameObject);
		Send(balls[0], "OnTriggerEnter", Box("Floor", "PortalSurface", 4));
		Assert.True(balls[0].gameObject.activeSelf);
		Send(balls[0], "OnTriggerEnter", wall);
		Assert.True(portals[0].activeSelf);
		Assert.Equal(new Vector3(0, 0, 2.5f), portals[0].transform.position);
		Assert.Equal(Vector3.back, portals[0].transform.forward);
		Assert.False(balls[0].gameObject.activeSelf);
		Assert.True(sound.isPlaying);
		// While the first portal is still active there, the second ball vanishes without placing a
		// portal. With cantCreate set, or from 20 units back, no portal appears either.
		Set(gun, "curBullet", balls[1].gameObject);
		Send(balls[1], "OnTriggerEnter", wall);
		Assert.False(portals[1].activeSelf);
		Assert.False(balls[1].gameObject.activeSelf);
		portals[0].SetActive(false);
		balls[1].gameObject.SetActive(true);
		Set(balls[1], "cantCreate", true);
		Send(balls[1], "OnTriggerEnter", wall);
		Assert.False(portals[1].activeSelf);
		Set(balls[1], "cantCreate", false);
		balls[1].gameObject.SetActive(true);
		balls[1].transform.position = Vector3.back * 20f;
		Send(balls[1], "OnTriggerEnter", wall);
		Assert.False(portals[1].activeSelf);
	}

	/// <summary>
	/// Only the flock collider starts all 16 birds and the hit sound. With testhitenable set, any
	/// collider does.
	/// </summary>
	[Fact]
	public void BaloonHitStartsBirds() {
		BaloonHit b = Add<BaloonHit>("Baloon");
		Animator[] birds = Anims(b, "bird", 16);
		b.baloonhit = Source("HitSound").gameObject;
		Send(b, "OnTriggerEnter", Box("Rock"));
		Assert.False(b.hit || birds[0].GetBool("Start"));
		Send(b, "OnTriggerEnter", Box("Flock Controller Free Roam Black"));
		Assert.True(b.baloonhit.GetComponent<AudioSource>().isPlaying);
		Assert.All(birds, x => Assert.True(x.GetBool("Start")));
		BaloonHit t = Add<BaloonHit>("Test");
		Animator[] more = Anims(t, "bird", 16);
		t.baloonhit = b.baloonhit;
		t.testhitenable = true;
		Send(t, "OnTriggerEnter", Box("Rock"));
		Assert.All(more, x => Assert.True(x.GetBool("Start")));
	}

	/// <summary>
	/// Each Baloon collision sends the bird out and lowers the blimp by an altitudeStep of 2, first
	/// to -2, then to -4 after two frames.
	/// </summary>
	[Fact]
	public void BirdHitLowersBlimpOneStepPerHit() {
		BlimpControl blimp = Add<BlimpControl>("Handler", "Handler");
		blimp.blimp = Obj("Blimp");
		blimp.altitudeStep = 2;
		BirdHit b = Add<BirdHit>("Bird");
		b.bird = Anim();
		Step();
		Send(b, "OnCollisionEnter", Hit("Baloon"));
		Step();
		Assert.Equal(-2f, blimp.blimp.transform.position.y);
		Assert.True(b.bird.GetBool("Out"));
		Send(b, "OnCollisionEnter", Hit("Baloon"));
		Step(2);
		Assert.Equal(-4f, blimp.blimp.transform.position.y);
	}

	/// <summary>
	/// Only a Player-tagged collision starts the train, items and arrival animators and stops the
	/// terrain.
	/// </summary>
	[Fact]
	public void TrainStartsOnPlayerCollision() {
		BlockAnimationsTrain t = Add<BlockAnimationsTrain>("Train");
		t.train = Anim(); t.itemsintrain = Anim(); t.terrain = Anim(); t.trainarriving = Anim();
		Send(t, "OnCollisionEnter", Hit("Rock"));
		Assert.False(t.train.GetBool("OnOff"));
		Send(t, "OnCollisionEnter", Hit("Character", "Player"));
		Assert.True(t.train.GetBool("OnOff") && t.itemsintrain.GetBool("OnOff") && t.trainarriving.GetBool("OnOff"));
		Assert.Equal(0f, t.terrain.speed);
	}

	/// <summary>
	/// A rock is ignored, a bone raises Water to 1, and a rabbit raises it to 2 and is hidden. The
	/// slurp dies only once waterblack plays WaterBlack.
	/// </summary>
	[Fact]
	public void BoilingWaterCountsIngredients() {
		BoilingWater w = Add<BoilingWater>("Pot");
		w.boilingwater = Anim(); w.waterblack = Anim(); w.slurp = Anim();
		Collider bone = Box("Bone"), rabbit = Box("rabbit@run");
		Send(w, "OnTriggerEnter", Box("Rock"));
		Send(w, "OnTriggerEnter", bone);
		Step();
		Assert.Equal(1, w.boilingwater.GetInteger("Water"));
		Assert.True(bone == null && bone.gameObject.activeSelf);
		Send(w, "OnTriggerEnter", rabbit);
		Step();
		Assert.Equal(2, w.boilingwater.GetInteger("Water"));
		Assert.False(rabbit.gameObject.activeSelf);
		Assert.False(w.slurp.GetBool("Die"));
		w.waterblack.Play("WaterBlack", 0);
		Step();
		Assert.True(w.slurp.GetBool("Die"));
	}

	/// <summary>
	/// A scenetochange of 2 loads scene 2 on a fresh save but scene 3 once completelevel1 is set.
	/// ChangeSceneCustom loads its number unchanged.
	/// </summary>
	[Fact]
	public void ChangeSceneAtStart() {
		Add<ChangeScene>("Change").scenetochange = 2;
		Step();
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
		PlayerPrefs.SetInt("completelevel1", 1);
		Add<ChangeScene>("Change").scenetochange = 2;
		Step();
		Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
		Add<ChangeSceneCustom>("Custom").scenetochange = 5;
		Step();
		Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
	}

	/// <summary>
	/// All three react only to a collider named Character, and DevilAttack also clears Attack on
	/// exit.
	/// </summary>
	[Fact]
	public void CharacterEntriesSetAnimators() {
		ClosingDoorOnTrigger c = Add<ClosingDoorOnTrigger>("Door");
		c.door = Anim();
		DeathPart1 d = Add<DeathPart1>("Death");
		d.animatordeath = Anim();
		DevilAttack v = Add<DevilAttack>("Devil");
		v.devil = Anim();
		Collider rock = Box("Rock"), ch = Box("Character");
		foreach (Component s in new Component[] { c, d, v }) Send(s, "OnTriggerEnter", rock);
		Assert.False(c.door.GetBool("Closed") || d.animatordeath.GetBool("OnOff") || v.devil.GetBool("Attack"));
		foreach (Component s in new Component[] { c, d, v }) Send(s, "OnTriggerEnter", ch);
		Assert.True(c.door.GetBool("Closed") && d.animatordeath.GetBool("OnOff") && v.devil.GetBool("Attack"));
		Send(v, "OnTriggerExit", ch);
		Assert.False(v.devil.GetBool("Attack"));
	}

	/// <summary>
	/// truefalse drives the collider animator and the fly particles, and truefalsewitch drives the
	/// fall. A Character entry with truefalse off turns both off.
	/// </summary>
	[Fact]
	public void WitchCollidersFollowFields() {
		CollidersWitchActivateAnimator a = Add<CollidersWitchActivateAnimator>("Colliders");
		a.collideranimator = Anim(); a.witch = Anim();
		a.particlefly = Obj("Fly");
		a.particlefly.SetActive(false);
		a.truefalse = true;
		a.truefalsewitch = true;
		Send(a, "OnTriggerEnter", Box("Rock"));
		Assert.False(a.particlefly.activeSelf || a.witch.GetBool("Fall"));
		Send(a, "OnTriggerEnter", Box("Character"));
		Assert.True(a.collideranimator.GetBool("OnOff") && a.witch.GetBool("Fall") && a.particlefly.activeSelf);
		a.truefalse = false;
		Send(a, "OnTriggerEnter", Box("Character"));
		Assert.False(a.collideranimator.GetBool("OnOff") || a.particlefly.activeSelf);
	}

	/// <summary>
	/// The named bool is cleared on the first frame and set again between 1.9 and 2.1 seconds.
	/// </summary>
	[Fact]
	public void ColumnsOffClearsThenSetsAfterTwoSeconds() {
		ColumnsOff c = Add<ColumnsOff>("Columns");
		c.columns = Anim();
		c.columnsstring = "Up";
		c.columns.SetBool("Up", true);
		Step();
		Assert.False(c.columns.GetBool("Up"));
		Wait(1.9f);
		Assert.False(c.columns.GetBool("Up"));
		Wait(0.2f);
		Assert.True(c.columns.GetBool("Up"));
	}

	/// <summary>
	/// Only the highest level set stays on: with level1 and level3 set, Third is true and First and
	/// Second are false.
	/// </summary>
	[Fact]
	public void HighestColumnLevelWins() {
		ColumnsSetLevel c = Add<ColumnsSetLevel>("Columns");
		c.columns = Anim();
		c.level1 = true;
		Step();
		Assert.True(c.columns.GetBool("First"));
		c.level3 = true;
		Step();
		Assert.False(c.columns.GetBool("First") || c.columns.GetBool("Second"));
		Assert.True(c.columns.GetBool("Third"));
	}

	/// <summary>
	/// Only FloppyDisk12 deactivates the computer, opens the metal door and is destroyed.
	/// </summary>
	[Fact]
	public void FloppyDeactivatesComputer() {
		ComputerDeactivated c = Add<ComputerDeactivated>("Computer");
		c.computer1 = Anim(); c.doormetal = Anim();
		Collider other = Box("FloppyDisk1"), disk = Box("FloppyDisk12");
		Send(c, "OnCollisionEnter", new Collision(other));
		Step();
		Assert.False(c.computer1.GetBool("Deactivated") || other.gameObject == null);
		Send(c, "OnCollisionEnter", new Collision(disk));
		Step();
		Assert.True(c.computer1.GetBool("Deactivated") && c.doormetal.GetBool("OnOff"));
		Assert.True(disk.gameObject == null);
	}

	/// <summary>
	/// A result needs both the egg's state and the right cook collider, so Cook1 before any state
	/// is played leaves cooking at 0. Cook2 in EggLevel0 holds Level1 for about 3 seconds, then
	/// cooking returns to 0. Cook3 in EggLevel1 gives Level2, and Cook2 in EggLevel2 holds Level3
	/// for about 5 seconds. Cook1 in EggLevel2 sets Level3 and leaves cooking at 3.
	/// </summary>
	[Fact]
	public void CookEggLevelsByState() {
		CookEgg e = Add<CookEgg>("Egg");
		e.egg = Anim();
		e.reenable = true;
		Send(e, "OnTriggerEnter", Box("Cook1"));
		Assert.Equal(0, e.cooking);
		e.egg.Play("EggLevel0", 0);
		Send(e, "OnTriggerEnter", Box("Cook2"));
		Step();
		Assert.True(e.egg.GetBool("Level1"));
		Wait(2.9f);
		Assert.True(e.egg.GetBool("Level1"));
		Wait(0.2f);
		Assert.False(e.egg.GetBool("Level1"));
		Assert.Equal(0, e.cooking);
		e.egg.Play("EggLevel1", 0);
		Send(e, "OnTriggerEnter", Box("Cook3"));
		Step();
		Assert.True(e.egg.GetBool("Level2"));
		Wait(1f);
		e.egg.Play("EggLevel2", 0);
		Send(e, "OnTriggerEnter", Box("Cook2"));
		Step();
		Assert.True(e.egg.GetBool("Level3"));
		Wait(4.8f);
		Assert.True(e.egg.GetBool("Level3"));
		Wait(0.3f);
		Assert.False(e.egg.GetBool("Level3"));
		e.egg.Play("EggLevel2", 0);
		Send(e, "OnTriggerEnter", Box("Cook1"));
		Step();
		Assert.True(e.egg.GetBool("Level3"));
		Assert.Equal(3, e.cooking);
	}

	/// <summary>
	/// OnOff follows a Player-tagged stay and clears on exit.
	/// </summary>
	[Fact]
	public void CupolaOnWhilePlayerStays() {
		CupoleMechanism c = Add<CupoleMechanism>("Cupola");
		c.cupole = Anim();
		Send(c, "OnTriggerStay", Box("Rock"));
		Assert.False(c.cupole.GetBool("OnOff"));
		Collider p = Box("Character", "Player");
		Send(c, "OnTriggerStay", p);
		Assert.True(c.cupole.GetBool("OnOff"));
		Send(c, "OnTriggerExit", p);
		Assert.False(c.cupole.GetBool("OnOff"));
	}

	/// <summary>
	/// Only a hit by "Terrain(1)" hides the radio model.
	/// </summary>
	[Fact]
	public void RadioHiddenOnGround() {
		DisableRadioOnTouch r = Add<DisableRadioOnTouch>("Radio");
		r.radio = Obj("RadioModel");
		Send(r, "OnCollisionEnter", Hit("Table"));
		Assert.True(r.radio.activeSelf);
		Send(r, "OnCollisionEnter", Hit("Terrain(1)"));
		Assert.False(r.radio.activeSelf);
	}

	/// <summary>
	/// Each frame the scripts force their sphere off or on, so the next Step undoes flipping both
	/// by hand.
	/// </summary>
	[Fact]
	public void SphereKeptOffOrOn() {
		DisableSphereEnergy d = Add<DisableSphereEnergy>("Off");
		d.sphereenergy = Obj("Sphere1");
		EnableSphereEnergy e = Add<EnableSphereEnergy>("On");
		e.sphereenergy = Obj("Sphere2");
		e.sphereenergy.SetActive(false);
		Step();
		Assert.False(d.sphereenergy.activeSelf);
		Assert.True(e.sphereenergy.activeSelf);
		d.sphereenergy.SetActive(true);
		e.sphereenergy.SetActive(false);
		Step();
		Assert.False(d.sphereenergy.activeSelf);
		Assert.True(e.sphereenergy.activeSelf);
	}
}
