/*
 * Tests of the level-select wheel, driven through the shared Play helpers that load scene_Main,
 * step the engine and press keys or GUI controls. Each test reaches the wheel from the title menu,
 * then checks the MasterScript fields, item transforms and renderers, or saved prefs. Saved
 * progress is seeded by writing the prefs file before the scene reads it; a stored value of 1
 * marks a level done and 2 a level done with its teddy.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectTests : Play {
	static MenuItemScript[] Items => All<MenuItemScript>("MenuItem");

	[Fact]
	public void WheelHoldsTwelveNumberedItemsWithTheirSavedProgressAndBackLeadsToTheTitle() {
		TitleMenu();
		Click("Play");
		Assert.DoesNotContain(GUI.drawn, d => d.text.EndsWith("Teddies Found"));
		// The file is written after the first visit has already read the prefs, so assigning the
		// path to itself clears the cached data and makes the next read load these two lines.
		File.WriteAllText(PlayerPrefs.path, "LEVELSTATS3 int 1\nLEVELSTATS5 int 2\n");
		PlayerPrefs.path = PlayerPrefs.path;
		TitleMenu();
		Click("Play");
		// Worked from the seeded lines: levels 3 and 5 count as completed, and only level 5,
		// stored as 2, adds a teddy.
		Assert.True(Drew("2 Levels Completed") && Drew("1 Teddies Found"));
		MenuItemScript[] items = Items;
		Assert.Equal(12, items.Length);
		for (int i = 0; i < 12; i++) {
			Vector3 p = items[i].transform.position;
			// Items sit on a circle of radius 40, 3.6 degrees (pi/50) apart, starting on the x
			// axis; item 0 is raised 0.5 because it is the selected one.
			Assert.Equal(new Vector3(40 * Mathf.Cos(i * Mathf.PI / 50), i == 0 ? 0.5f : 0, 40 * Mathf.Sin(i * Mathf.PI / 50)), p);
			Assert.All(items[i].transform.Cast<Transform>().Select(t => t.GetComponent<TextMesh>()).Where(t => t != null), t => Assert.Equal((i + 1).ToString(), t.text));
		}
		Assert.Equal(7, items[0].transform.Cast<Transform>().Count(t => t.GetComponent<TextMesh>() != null));
		Renderer teddy(int i) => items[i].transform.Find("TeddyMesh").GetComponent<Renderer>();
		// The LEVELSTATS key is one-based, so LEVELSTATS3 shows on items[2] and LEVELSTATS5 on
		// items[4]: a 1 swaps in the done material, and a 2 also hides the box and shows the
		// teddy.
		Assert.Equal(("boxMat", true, false), (items[0].renderer.material.name, items[0].renderer.enabled, teddy(0).enabled));
		Assert.Equal(("boxMatDone", true, false), (items[2].renderer.material.name, items[2].renderer.enabled, teddy(2).enabled));
		Assert.Equal(("boxMatDone", false, true), (items[4].renderer.material.name, items[4].renderer.enabled, teddy(4).enabled));
		Click("Back");
		Assert.True(Master.topMenu && Drew("Play"));
	}

	[Fact]
	public void KeysStepTheWheelOneItemAPressSnappedAndHeldOnceEveryElevenSteps() {
		MasterScript m = TitleMenu();
		Click("Play");
		// The wheel starts on the first item, so a left press there leaves it at -90.
		Steps(1, "left");
		Assert.Equal(-90, m.currentMenuRot);
		// Each unheld step releases the key, so the next press counts as new.
		Steps(1);
		Steps(1, "right");
		Assert.Equal(-93.6f, m.currentMenuRot, 3);
		Steps(1);
		// A held key steps on its first step and again every eleven steps (steps 1, 12 and 23), so
		// three more steps of 3.6 take -93.6 to -104.4.
		Steps(23, "right");
		Assert.Equal(-104.4f, m.currentMenuRot, 3);
		Steps(1);
		Steps(200, "right");
		// However long right is held, the wheel stops at -129.5, short of the eleventh item at
		// -129.6.
		Assert.Equal(-129.5f, m.currentMenuRot, 3);
		Steps(1);
		Steps(1, "left");
		// One left press lands on -126, ten item steps from -90, so a press from the stop snaps to
		// an item position rather than adding 3.6.
		Assert.Equal(-126f, m.currentMenuRot, 3);
	}

	[Fact]
	public void PointerInAQuarterTurnsTheWheelOnceMovementAllowsItAndTheCameraFacesIt() {
		MasterScript m = TitleMenu();
		Input.MovePointer(790, 300);
		Steps(1);
		Click("Play");
		Steps(10);
		// The pointer was already at the right edge when Play was clicked, and the wheel does not
		// turn until the pointer has been moved out of that zone.
		Assert.Equal(-90, m.currentMenuRot);
		Input.MovePointer(100, 300);
		Steps(1);
		Assert.True(m.allowMenuRotate);
		Input.MovePointer(790, 300);
		Steps(20);
		// Twenty steps in the right zone turn the wheel 19 degrees, 0.95 a step, and ten steps in
		// the left zone turn 9.5 back.
		Assert.Equal(-109, m.currentMenuRot, 2);
		Input.MovePointer(10, 300);
		Steps(10);
		Assert.Equal(-99.5f, m.currentMenuRot, 2);
		Input.MovePointer(400, 300);
		Steps(120);
		Transform cam = GameObject.Find("Main Camera").transform;
		// eulerAngles reports yaw in the 0 to 360 range, so a negative wheel angle appears shifted
		// by 360.
		Assert.Equal(360 + m.currentMenuRot, cam.eulerAngles.y, 2);
		Assert.Equal(45, cam.position.magnitude, 2);
	}

	[Fact]
	public void ReturnPicksTheNearestItemLoadsItsLevelOnTheNextStepAndThenPlaysIt() {
		MasterScript m = Wheel();
		PlayerScript first = Player;
		CamScript cam = Script<CamScript>("Main Camera");
		Steps(1, "right");
		// Two presses separated by eleven idle steps put the wheel near item index 2; the nearest
		// item decides the level, so currentLevelInt becomes 3.
		Steps(11);
		Steps(1, "right");
		Steps(90);
		Steps(1, "return");
		Assert.Equal(3, m.currentLevelInt);
		Assert.False(m.playing);
		// The old level's player is gone at once, and the new level is in place two steps later.
		Assert.Null(GameObject.Find("Player"));
		Steps(2);
		Assert.NotSame(first, Player);
		Assert.Equal(4, cam.camTargets.Count);
		Steps(1, "return");
		Assert.True(m.playing);
	}

	[Fact]
	public void HoverGrowsAnItemAClickSelectsItAndASecondClickPlaysIt() {
		MasterScript m = Wheel();
		MenuItemScript second = Items[1];
		Input.MovePointer(660, 157);
		Steps(2);
		// Two steps under the pointer grow the second item to 1.25; once it is selected it settles
		// at 1.3, raised 0.5, and the first item shrinks back to 1.
		Assert.Equal(1.25f, second.transform.localScale.x, 3);
		Steps(1, "mouse0");
		Assert.Equal(2, m.currentLevelInt);
		Assert.True(second.selected);
		Steps(3);
		Assert.Equal(0.5f, second.transform.position.y);
		Assert.Equal(1.3f, second.transform.localScale.x);
		Assert.Equal(1, Items[0].transform.localScale.x);
		Steps(1, "mouse0");
		Assert.True(m.playing);
	}

	[Fact]
	public void PlayButtonGrowsUnderThePointerPlaysTheChosenLevelOnAClickAndHidesItsChildrenInPlay() {
		MasterScript m = Wheel();
		Transform button = GameObject.Find("PlayButton").transform;
		Input.MovePointer(660, 157);
		Steps(3);
		Steps(1, "mouse0");
		Steps(5);
		Input.MovePointer(400, 475);
		Steps(1);
		Assert.Equal(1.45f, button.localScale.x, 3);
		Steps(1, "mouse0");
		Assert.True(m.playing);
		Assert.Equal(2, m.currentLevelInt);
		Steps(1);
		// Gathers the renderers of the button's children and grandchildren, four in all, which are
		// hidden during play and shown again one step after escape.
		Renderer[] parts = button.Cast<Transform>().SelectMany(c => c.Cast<Transform>().Append(c)).Select(t => t.GetComponent<Renderer>()).ToArray();
		Assert.Equal(4, parts.Length);
		Assert.All(parts, r => Assert.False(r.enabled));
		Steps(1, "escape");
		Steps(1);
		Assert.All(parts, r => Assert.True(r.enabled));
	}

	[Fact]
	public void EscapeLeavesThroughTheDyingPathAndPlayResumesFromTheStart() {
		File.WriteAllText(PlayerPrefs.path, "LEVELSTATS1 int 2\n");
		MasterScript m = Playing();
		MenuItemScript first = Items[0];
		// During play the first item shows neither its box nor its teddy; after leaving, the
		// stored 2 shows the teddy with the done material.
		Assert.False(first.transform.Find("TeddyMesh").GetComponent<Renderer>().enabled || first.renderer.enabled);
		Steps(20, "left");
		Assert.True(Player.transform.position.x < -2);
		Steps(1, "escape");
		Assert.False(m.playing);
		Assert.True(Player.dying);
		Steps(20);
		Assert.True(first.transform.Find("TeddyMesh").GetComponent<Renderer>().enabled && !first.renderer.enabled);
		Assert.Equal("boxMatDone", first.renderer.material.name);
		Steps(1, "return");
		Assert.False(Player.dying);
		// Play starts again from the level's starting point rather than where the player was.
		Assert.Equal(new Vector3(0, 1, -5), Player.transform.position);
	}
}
