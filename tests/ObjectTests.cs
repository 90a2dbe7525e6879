/*
 * Tests of the level's objects in play: chargers, forcefields, fryers, the key, the locked exit
 * and the trail. The player is moved by holding keys, usually until a condition holds, and the
 * tests check charges, layers, renderers, played sounds and saved stats. Most tests end with a
 * reset through the r key followed by 60 steps, after which every object is expected back in its
 * starting state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ObjectTests : Play {
	static Vector3 At => Player.transform.position;
	static Renderer Shown(string name) => GameObject.Find(name).renderer;

	// Holds the keys until the condition holds.
	static void Until(Func<bool> done, params string[] keys) {
		// Gives up after 500 steps, so a condition that never holds fails the assert instead of
		// looping.
		for (int i = 0; i < 500 && !done(); i++) {
			Steps(1, keys);
		}
		Assert.True(done());
	}

	[Fact]
	public void ChargersTintThemselvesAndGiveTheirChargeOnceWhichThePlayerShows() {
		MasterScript m = Playing();
		Transform green = GameObject.Find("GreenCharger").transform, red = GameObject.Find("RedCharger").transform;
		// The cylinders use the same texture objects as the menu swatches, so a colour change
		// there reaches them.
		Assert.Same(m.greenTex, green.Find("Cylinder").GetComponent<Renderer>().material.mainTexture);
		Assert.Same(m.redTex, red.Find("Cylinder").GetComponent<Renderer>().material.mainTexture);
		Assert.All(green.Find("Particle System").GetComponent<ParticleAnimator>().colorAnimation, c => Assert.Equal(m.greenColor, c));
		Assert.All(red.Find("Particle System").GetComponent<ParticleAnimator>().colorAnimation, c => Assert.Equal(m.redColor, c));
		Material mesh = Shown("Cube.001").material;
		Assert.Same(Player.blackTex, mesh.mainTexture);
		Steps(30, "right");
		Steps(10);
		Assert.Equal("GREEN", Player.charge);
		// Ten more steps in the charger still give only one charge sound: the charge is given
		// once.
		Assert.Single(AudioSource.played, s => s.clip == "chargesound");
		Assert.Same(m.greenTex, mesh.mainTexture);
		Steps(1, "r");
		Steps(60);
		Assert.Same(Player.blackTex, mesh.mainTexture);
	}

	[Fact]
	public void ForcefieldsAndFryersLetThroughOnlyAPlayerOfTheirCharge() {
		MasterScript m = Playing();
		GameObject field = GameObject.Find("Forcefield"), fryer = GameObject.Find("Fryer");
		// A field on layer 8 or a fryer on layer 9 blocks; the one matching the player's charge
		// moves to layer 10.
		Assert.Equal((8, 9), (field.layer, fryer.layer));
		Assert.False(fryer.renderer.enabled);
		Assert.All(fryer.transform.Cast<Transform>(), c => Assert.Same(m.redTex, c.GetComponent<Renderer>().material.mainTexture));
		Steps(28, "right");
		Assert.Equal(10, field.layer);
		Until(() => At.x < -3.5f, "left");
		Until(() => Player.charge == "RED", "left");
		// Picking up red switches the field back to blocking and opens the fryer instead.
		Assert.Equal((8, 10), (field.layer, fryer.layer));
		Until(() => At.x > 0.5f && Player.fixedAxis == new Vector3(0, 0, 1), "left");
		Assert.False(Player.dying);
	}

	[Fact]
	public void KeyTurnsIsTakenWithABurstAndComesBackAfterARespawn() {
		Playing();
		Transform key = GameObject.Find("Key").transform;
		float turn = key.eulerAngles.y;
		Steps(10);
		// The key turns one degree about y each step.
		Assert.Equal(turn + 10, key.eulerAngles.y, 2);
		Steps(28, "right");
		Until(() => Player.hasKey, "left");
		Steps(1);
		Assert.True(Played("keysound") && Shown("PlayerKey").enabled && !key.renderer.enabled);
		ParticleEmitter burst = GameObject.Find("KeySparkle").particleEmitter;
		// The burst emits 20 to 30 particles once, then has its emission set to zero at the key's
		// position.
		Assert.InRange(burst.particleCount, 20, 30);
		Assert.Equal((0f, 0f), (burst.minEmission, burst.maxEmission));
		Assert.Equal(key.position, burst.transform.position);
		Steps(99);
		Assert.NotNull(GameObject.Find("KeySparkle"));
		Steps(1);
		// The sparkle object lasts exactly 100 steps: present after 99 more, gone after the next.
		Assert.Null(GameObject.Find("KeySparkle"));
		Steps(1, "r");
		Steps(60);
		Assert.False(Player.hasKey || Shown("PlayerKey").enabled);
		Assert.True(key.renderer.enabled);
	}

	[Fact]
	public void LockedExitOpensWithTheKeyTakesTheTeddyAndIsLockedAgainAfterARespawn() {
		MasterScript m = Playing();
		ExitScript door = Script<ExitScript>("Exit");
		Renderer teddy = Shown("TeddyPickup");
		Steps(14, "right");
		Assert.False(door.open);
		// Fourteen steps right reach the door without the key, which leaves it closed with its
		// lock showing and the teddy hidden.
		Assert.True(Shown("DoorLock").enabled && Shown("DoorLockPlane").enabled && !teddy.enabled);
		Steps(14, "right");
		Until(() => door.open, "left");
		Assert.True(Played("landsound") && door.animation.IsPlaying("open"));
		Assert.False(Player.hasKey || Shown("DoorLock").enabled || Shown("DoorLockPlane").enabled);
		Steps(1);
		// The teddy pickup appears a step after the door opens.
		Assert.True(teddy.enabled);
		Until(() => Player.hasTeddy, "left");
		Assert.True(Played("teddysound"));
		Steps(1);
		Assert.False(teddy.enabled);
		AudioSource.played.Clear();
		Until(() => door.hasTeddy, "right");
		// At the default volume of 1 the delivery plays at 0.4, twice the 0.2 that the volume test
		// sees at 0.5.
		Assert.Equal(("teddysound", 0.4f, 0.35f), AudioSource.played.Last());
		Steps(1);
		Assert.True(Shown("DoorTeddy").enabled && !Player.hasTeddy && !teddy.enabled);
		Steps(1, "r");
		Steps(60);
		// After a reset the door is locked again and plays its closed animation, so walking up
		// without the key no longer opens it.
		Assert.False(door.open || door.hasTeddy || Shown("DoorTeddy").enabled);
		Assert.True(door.locked && Shown("DoorLock").enabled && door.animation.IsPlaying("closed"));
		Steps(14, "right");
		Assert.False(door.open);
	}

	[Fact]
	public void LeavingByAnOpenExitRecordsTheLevelOnceAndKeepsATeddyRecord() {
		// Level 2 is stored as done with its teddy, so the run below takes the counts from one
		// record to two levels and one teddy.
		File.WriteAllText(PlayerPrefs.path, "LEVELSTATS2 int 2\n");
		MasterScript m = Playing();
		KongregateAPI stats = Script<KongregateAPI>("KongregateAPI");
		ExitScript door = Script<ExitScript>("Exit");
		// Unlocked by hand so the door opens without fetching the key.
		door.locked = false;
		Steps(14, "right");
		Assert.True(door.open && Played("landsound"));
		Steps(5, "right", "s");
		Assert.True(m.playing);
		Steps(1, "e");
		Assert.False(m.playing);
		// Level 1 finished without a teddy is stored as 1; the stats script receives the same
		// totals.
		Assert.Equal((2, 1), (m.levelsDone, m.teddiesDone));
		Assert.Equal(1, PlayerPrefs.GetInt("LEVELSTATS1"));
		Assert.Equal((2, 1), (stats.stats["LevelsCompleted"], stats.stats["TeddiesFound"]));
		Steps(20);
		Assert.True(Drew("2 Levels Completed"));
		Assert.Equal("boxMatDone", m.currentLevelItem.renderer.material.name);
		Steps(1, "return");
		Steps(3);
		Script<ExitScript>("Exit").locked = false;
		Steps(14, "right");
		Steps(1, "s");
		Assert.False(m.playing);
		// Finishing level 1 again leaves levelsDone at 2: a level counts once.
		Assert.Equal(2, m.levelsDone);
		Steps(20);
		PlayLevel(2);
		Script<ExitScript>("Exit").locked = false;
		Steps(14, "right");
		Steps(1, "s");
		Assert.False(m.playing);
		// Finishing level 2 without its teddy keeps the stored 2, so a teddy record is never
		// lowered.
		Assert.Equal(2, PlayerPrefs.GetInt("LEVELSTATS2"));
		m = TitleMenu();
		Click("Play");
		Assert.True(Drew("2 Levels Completed") && Drew("1 Teddies Found"));
	}

	[Fact]
	public void TrailTurnsATenthOfTheWayToATargetItPicksAnewEveryTwentyOddSteps() {
		Playing();
		Transform trail = GameObject.Find("Trail").transform;
		var turns = new List<float>();
		Quaternion last = trail.rotation;
		for (int i = 0; i < 120; i++) {
			Steps(1);
			// The angle from the turn's own vector part: acos of a dot product near 1 loses small turns.
			Quaternion turn = new Quaternion(-last.x, -last.y, -last.z, last.w) * trail.rotation;
			// A rotation by angle a has a vector part of length sin(a/2), so the angle is twice
			// its arcsine, capped at 1.
			turns.Add((float)(2 * Math.Asin(Math.Min(1, Math.Sqrt(turn.x * turn.x + turn.y * turn.y + turn.z * turn.z)))));
			last = trail.rotation;
		}
		// Turning a tenth of the remaining angle each step makes each turn 0.9 of the last; a
		// ratio more than 0.02 away from 0.9 marks a new target.
		List<int> picks = Enumerable.Range(1, turns.Count - 1).Where(i => Math.Abs(turns[i] / turns[i - 1] - 0.9f) > 0.02f).ToList();
		Assert.InRange(picks.Count, 4, 6);
		// Over 120 steps that gives four to six new targets, 21 or 22 steps apart.
		Assert.All(picks.Zip(picks.Skip(1), (a, b) => b - a), gap => Assert.InRange(gap, 21, 22));
	}
}
