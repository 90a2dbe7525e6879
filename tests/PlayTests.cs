/*
 * Tests for the playing level that set up a scene, advance it with Steps while holding named
 * inputs, then read the player's position and fields, the model's animations, the main camera and
 * the played-audio log. Each test first calls Playing(), or TitleMenu() for the overview, so the
 * scene objects that GameObject.Find returns belong to that test.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : Play {
	/// <summary>
	/// Reads the live position on every use, so a value stored in a local before Steps stays a
	/// snapshot to compare against.
	/// </summary>
	static Vector3 At => Player.transform.position;
	static Animation Moves => GameObject.Find("PlayerModel").animation;
	static Transform Cam => GameObject.Find("Main Camera").transform;
	/// <summary>
	/// The bound is strict, so a distance equal to within fails.
	/// </summary>
	static bool Near(Vector3 a, Vector3 b, float within) => (a - b).magnitude < within;

	[Fact]
	public void HorizontalMovesAlongTheFaceAndTurnsTheModelControlHalvesIt() {
		Playing();
		float x = At.x;
		Steps(10, "left");
		// Ten steps moving 1.4 means 0.14 per step, and z stays on the front face's plane at -5.
		Assert.Equal(x - 1.4f, At.x, 3);
		Assert.Equal(-5, At.z);
		Assert.True(Moves.IsPlaying("run"));
		Steps(30, "left");
		Assert.Equal(270, GameObject.Find("PlayerModelHolder").transform.eulerAngles.y, 0);
		Steps(10, "right", "s");
		// From x at 0, the wall stops the player near -2.75 + 0.14, and ten steps holding "s" then
		// add 0.07 each, half the normal 0.14.
		Assert.Equal(x + 0.7f - 2.75f + 0.14f, At.x, 1);
		Assert.True(Moves.IsPlaying("walk"));
		Steps(30, "right");
		Assert.Equal(90, GameObject.Find("PlayerModelHolder").transform.eulerAngles.y, 0);
		Assert.Equal(-5, At.z);
	}

	[Fact]
	public void JumpRisesAndFallsUnderGravityAndLandsOneUnitAboveTheGround() {
		Playing();
		Steps(1, "up");
		Assert.True(Played("teddysound"));
		// From rest at 0.975 the first jump step lifts the player by 0.5.
		Assert.Equal(1.475f, At.y, 3);
		List<float> heights = new List<float> { At.y };
		// The footstep sound ends the loop, and 60 steps bound it if no landing comes.
		for (int i = 0; i < 60 && !Played("footstepsound"); i++) {
			Steps(1);
			heights.Add(At.y);
		}
		// Pairs each height with the next one, giving one per-step change fewer than there are
		// heights.
		float[] moves = heights.Zip(heights.Skip(1), (a, b) => b - a).ToArray();
		Assert.Equal(0.45f, moves[0], 3);
		// Index ^2 is the change before the final one, which ends on the landing height.
		Assert.Equal(-0.225f, moves[^2], 3);
		Assert.True(Moves.IsPlaying("land"));
		Assert.Equal(0.975f, At.y, 3);
		Assert.Equal(4.75f, heights.Max() - 1, 2);
	}

	[Fact]
	public void AJumpIsRefusedOnTheLandingStepAfterALongFallAndTheModelAnimatesTheArc() {
		Playing();
		var seen = new List<string>();
		var heights = new List<float>();
		for (int i = 0; i < 60; i++) {
			Steps(1, "up");
			heights.Add(At.y);
			// Except keeps each animation name to its first sighting, so seen lists them in the
			// order they first played.
			seen.AddRange(new[] { "rise", "riseB", "fall", "land" }.Where(Moves.IsPlaying).Except(seen));
		}
		Assert.Equal(new[] { "rise", "riseB", "fall", "land" }, seen);
		// The first step below 1 is the fall's last; the landing step refuses the jump, the next takes it.
		int landed = heights.FindIndex(y => y < 1);
		Assert.True(landed > 5);
		// The jump that is refused on the landing step starts on the next one, and one step later
		// the height passes 1.4.
		Assert.Equal(landed + 2, heights.FindIndex(landed, y => y > 1.4f));
	}

	[Fact]
	public void ModelIdlesThenPlaysItsSecondIdleAfter250Steps() {
		Playing();
		Steps(240);
		// At 240 steps the second idle has not begun, but by 260 it has.
		Assert.True(Moves.IsPlaying("idle") && !Moves.IsPlaying("idle2"));
		Steps(20);
		Assert.True(Moves.IsPlaying("idle2"));
	}

	[Fact]
	public void WalkingPlaysTwoStepsACycle() {
		Playing();
		AudioSource.played.Clear();
		Steps(107, "left");
		// 107 steps of walking left give five or six footstep sounds.
		Assert.InRange(AudioSource.played.Count(s => s.clip == "footstepsound"), 5, 6);
	}

	[Fact]
	public void AWallOnLayerEightStopsTheMove() {
		Playing();
		Steps(40, "left");
		// The wall stops the player between -2.65 and -2.60, before x reaches -2.75.
		Assert.InRange(At.x, -2.75f + 0.1f, -2.75f + 0.15f);
		Assert.Equal("NONE", Player.charge);
	}

	[Fact]
	public void CameraFollowsTenBackLookingAtTheNearTargetsAndEasesInKeepingItsLookWithNoneInReach() {
		Playing();
		Vector3 before = Cam.position;
		Steps(1);
		// After one step the camera has moved less than 5 units, so it eases rather than jumping.
		Assert.True((Cam.position - before).magnitude < 5);
		Steps(400);
		// With the player at z -5, the settled camera sits 10 units behind at z -15 and looks
		// along +z.
		Assert.True(Near(new Vector3(0, At.y, -15), Cam.position, 0.1f));
		Assert.True(Near(new Vector3(0, 0, 1), Cam.TransformDirection(new Vector3(0, 0, 1)), 0.01f));
		Steps(32, "right");
		Steps(400);
		Assert.Equal(10, (Cam.position - At).magnitude, 1);
		// Each corner target is weighted by 1 minus its distance over 10, and any at 10 or more
		// drops out.
		var near = new[] { new Vector3(-2.5f, 1, -2.5f), new Vector3(2.5f, 1, -2.5f), new Vector3(-2.5f, 1, 2.5f), new Vector3(2.5f, 1, 2.5f) }
			.Select(t => (t, weight: 1 - (t - At).magnitude / 10)).Where(p => p.weight > 0).ToArray();
		Vector3 look = near.Aggregate(Vector3.zero, (sum, p) => sum + p.t * p.weight) / near.Sum(p => p.weight);
		Assert.Equal(3, near.Length);
		Assert.True(Near((look - At).normalized, Cam.TransformDirection(new Vector3(0, 0, 1)), 0.001f));
		// With no targets left the camera keeps its last look direction.
		Script<CamScript>("Main Camera").camTargets.Clear();
		Steps(400);
		Assert.True(Near((look - At).normalized, Cam.TransformDirection(new Vector3(0, 0, 1)), 0.001f));
		Assert.Equal(10, (Cam.position - At).magnitude, 1);
	}

	[Fact]
	public void MouseAndKeyOrbitsRoundThePlayerAndTheLevelCentre() {
		MasterScript m = Playing();
		Input.MovePointer(300, 300);
		Steps(1, "mouse0");
		Steps(400, "mouse0");
		Assert.Equal(10, (Cam.position - At).magnitude, 1);
		// Holding mouse0 with the pointer at (300, 300) brings the yaw to 30.
		Assert.Equal(30, Cam.eulerAngles.y, 0);
		m.invertX = true;
		m.mouseSensitivity = 2;
		Input.MovePointer(400, 1500);
		Steps(400, "mouse0");
		// Inverted X and sensitivity 2 with the pointer at (400, 1500) give a pitch of 270 and a
		// yaw of 10.
		Assert.Equal(270, Cam.eulerAngles.x, 0);
		Assert.Equal(10, Cam.eulerAngles.y, 0);
		Steps(400, "mouse2");
		// Mouse2 orbits the level centre (0, 3, 0) at 35 units.
		Assert.Equal(35, (Cam.position - new Vector3(0, 3, 0)).magnitude, 1);
		Steps(400, "shift", "left");
		Assert.Equal(10, (Cam.position - At).magnitude, 1);
		// Holding shift turns left into camera control, so the player stays at the start.
		Assert.Equal(new Vector3(0, 0.975f, -5), At);
		Steps(400, "joystick-button-5", "up");
		Assert.Equal(35, (Cam.position - new Vector3(0, 3, 0)).magnitude, 1);
		Assert.Equal(270, Cam.eulerAngles.x, 0);
	}

	[Fact]
	public void PrecisionCamSitsStraightBehindThePlayer() {
		Playing();
		// Tab switches to the precision camera before the walk.
		Steps(1, "tab");
		Steps(28, "right");
		Steps(40, "right");
		Steps(400);
		Assert.Equal(new Vector3(1, 0, 0), Player.fixedAxis);
		// On the face whose axis is +x the camera sits 10 units out along that axis and faces back
		// with yaw 270.
		Assert.True(Near(At + new Vector3(10, 0, 0), Cam.position, 0.01f));
		Assert.Equal(270, Cam.eulerAngles.y, 0);
	}

	[Fact]
	public void OnTheTitleMenuTheCameraEasesToItsOverview() {
		TitleMenu();
		Steps(900);
		Assert.True(Near(new Vector3(-70, 100, -70), Cam.position, 0.05f));
		Assert.True(Near(Quaternion.Euler(45, 45, 0) * new Vector3(0, 0, 1), Cam.TransformDirection(new Vector3(0, 0, 1)), 0.01f));
	}

	[Fact]
	public void WalkingRoundTheBlockCrossesItsFourEdgesBackToTheFront() {
		Playing();
		Steps(28, "right");
		var faces = new List<(Vector3 axis, float plane)>();
		// A face is recorded only when the fixed axis changes, so faces lists each face once per
		// visit.
		for (int i = 0; i < 320; i++) {
			Steps(1, "left");
			if (faces.Count == 0 || faces[^1].axis != Player.fixedAxis) {
				faces.Add((Player.fixedAxis, Player.planarPos));
			}
		}
		// Walking left leads from the front to the -x face, then the back, then +x, and back to
		// the front.
		Assert.Equal(new[] { (new Vector3(0, 0, -1), -5f), (new Vector3(-1, 0, 0), -5f), (new Vector3(0, 0, 1), 5f), (new Vector3(1, 0, 0), 5f), (new Vector3(0, 0, -1), -5f) }, faces);
		Assert.InRange(At.x, -1.5f, 0);
	}

	[Fact]
	public void CrossingAnEdgeToTheTopTurnsLocalRotAndPullsInNearTheEnd() {
		MasterScript m = Playing();
		// A Renderer and an EdgeScript of type "F" are added to an object named EdgeF at (5, 3,
		// 0).
		GameObject marker = new GameObject("EdgeF");
		marker.AddComponent<Renderer>();
		marker.transform.position = new Vector3(5, 3, 0);
		EdgeScript edge = marker.AddComponent<EdgeScript>();
		edge.edgeType = "F";
		Steps(1);
		Player.fixedAxis = new Vector3(1, 0, 0);
		Player.planarPos = 5;
		Player.localRot = 90;
		// The player is put on the +x face just below the top at 3, with no vertical motion.
		Player.transform.position = new Vector3(5, 2.9f, -4.95f);
		Player.yMove = 0;
		Steps(1, "right");
		// One step right carries the player onto the top face, whose plane is 3, with localRot
		// 180.
		Assert.Equal((new Vector3(0, 1, 0), 3f, 180f), (Player.fixedAxis, Player.planarPos, Player.localRot));
		Assert.Equal(new Vector3(5 - 0.04f, 3, -4.9f), At);
	}

	[Fact]
	public void AnArrowTurnsAPlayerOfItsChargeOncePerPass() {
		MasterScript m = Playing();
		Assert.Same(m.greenTex, GameObject.Find("Arrow").renderer.material.mainTexture);
		Steps(28, "right");
		AudioSource.played.Clear();
		// Walking right ends once the arrow has changed localRot.
		while (Player.localRot == 0) {
			Steps(1, "right");
		}
		Steps(10);
		Assert.Equal(180, Player.localRot);
		// Exactly one arrow sound means the turn happened once during the pass.
		Assert.Equal(1, AudioSource.played.Count(s => s.clip == "arrowsound"));
		Steps(60);
		Assert.Equal(5, At.y, 1);
	}

	[Fact]
	public void ResetAndHazardsKillThenRespawnAtTheStart() {
		MasterScript m = Playing();
		Steps(28, "right");
		Steps(48, "right");
		// After 76 steps right the player has turned to 180 and taken the green charge.
		Assert.Equal((180f, "GREEN"), (Player.localRot, Player.charge));
		Steps(1, "r");
		Assert.True(Player.dying && Played("diesound"));
		Steps(60);
		// Sixty steps after "r" the player is back at the start with no charge.
		Assert.Equal((new Vector3(0, 0.975f, -5), new Vector3(0, 0, -1), 0f, "NONE"), (At, Player.fixedAxis, Player.localRot, Player.charge));
		Steps(28, "right");
		Steps(85, "left");
		Assert.Equal(new Vector3(-1, 0, 0), Player.fixedAxis);
		Steps(10, "left", "up");
		Steps(50, "left");
		Assert.Equal(("GREEN", new Vector3(0, 0, 1)), (Player.charge, Player.fixedAxis));
		AudioSource.played.Clear();
		Steps(40, "left");
		Assert.True(Player.dying && Played("diesound"));
		Assert.InRange(At.x, -1.3f, -0.5f);
	}
}
