/*
 * Tests of the title, options, about and in-play menus, clicking the controls drawn in the last
 * GUI pass and checking what was drawn, saved to the prefs file, or set on MasterScript. Settings
 * change in the options screen but are applied and saved only when it is left by Back; a fresh
 * TitleMenu then shows them loaded from the file. Other tests cover the control sheet, clearing
 * saved data, level hints, sound volumes and the screen fades.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void TitleMenuShowsNewLevelsUntilPlayAndSavesTheLevelCount() {
		// A saved count of 10 is lower than the twelve wheel items, which is what brings up the
		// new-levels notice.
		File.WriteAllText(PlayerPrefs.path, "LEVELCOUNT int 10\n");
		TitleMenu();
		Assert.True(Drew("logoTex") && Drew("Play") && Drew("Options") && Drew("About"));
		Assert.True(Drew("New Levels Added!"));
		Click("Play");
		Click("Back");
		Assert.False(Drew("New Levels Added!"));
		// After the wheel has been seen once, the current count of 12 is written in the prefs
		// file's "key type value" form, so the notice does not come back.
		Assert.Contains("LEVELCOUNT int 12", File.ReadAllText(PlayerPrefs.path));
		TitleMenu();
		Assert.False(Drew("New Levels Added!"));
	}

	[Fact]
	public void ColourSlidersRepaintTheSwatchesAndTheChargedThingsOnTheNextStep() {
		MasterScript m = TitleMenu();
		Click("Options");
		// The fourth slider at a quarter of its width sets the green swatch's first colour channel
		// to 0.25.
		Slide(3, 0.25f);
		Texture cap = GameObject.Find("GreenCharger").transform.Find("Cylinder").GetComponent<Renderer>().material.mainTexture;
		// The charger's cylinder holds the same texture object as the menu swatch, so the swatch
		// repaint reaches it without copying.
		Assert.Same(m.greenTex, cap);
		Steps(1);
		// The pixels are applied on the following step, and the red swatch keeps its 0.8, 0.4,
		// 0.4.
		Assert.All(m.greenTex.applied, c => Assert.Equal(new Color(0.25f, 0.8f, 0.4f), c));
		Assert.All(m.redTex.applied, c => Assert.Equal(new Color(0.8f, 0.4f, 0.4f), c));
	}

	[Fact]
	public void OptionsBackAppliesAndSavesEverySettingAndTheNextStartLoadsThem() {
		MasterScript m = TitleMenu();
		Click("Options");
		Slide(0, 0.5f);
		Slide(6, 0.5f);
		Slide(7, 0.25f);
		Slide(8, 1);
		Click("Invert X");
		Click("Invert Y");
		Click("6x (Beautiful)");
		// The volume slider reads 550% here, which loads back as a gameVolume of 5.5.
		Assert.Contains(GUI.drawn, d => d.text == "550%");
		Click("Review Controls");
		Click("Back");
		// Leaving the control sheet goes back to options without saving; only the second Back, out
		// of options, writes the settings.
		Assert.DoesNotContain("GAMEVOL", File.ReadAllText(PlayerPrefs.path));
		Click("Back");
		Assert.Equal(QualityLevel.Beautiful, QualitySettings.currentLevel);
		m = TitleMenu();
		Assert.Equal((true, true, 5.5f, 0.5f, 2f), (m.invertX, m.invertY, m.gameVolume, m.mouseSensitivity, m.gamePadSensitivity));
		// The first slider at half its width gives the red swatch a first channel of 0.5 on the
		// next start.
		Assert.Equal(new Color(0.5f, 0.4f, 0.4f), m.redTex.GetPixel(49, 49));
		Click("Options");
		Assert.True(On("6x (Beautiful)") && !On("2x (Simple)"));
		Click("Reset settings to default");
		Assert.True(On("2x (Simple)") && !On("6x (Beautiful)") && !On("Invert X"));
		// After the reset the volume is 1 and the first slider drawn reads 0.8.
		Assert.Equal((1f, 0.8f), (m.gameVolume, GUI.drawn.First(d => d.kind == "slider").value));
	}

	[Fact]
	public void ExactlyOneAntiAliasToggleStaysOn() {
		TitleMenu();
		Click("Options");
		Click("0x (Fast)");
		// Clicking the toggle that is already on leaves it on, so one toggle stays selected.
		Click("0x (Fast)");
		string[] aa = { "0x (Fast)", "2x (Simple)", "4x (Good)", "6x (Beautiful)", "16x (Fantastic)" };
		Assert.Equal(new[] { "0x (Fast)" }, aa.Where(On));
		Click("16x (Fantastic)");
		Assert.Equal(new[] { "16x (Fantastic)" }, aa.Where(On));
	}

	[Fact]
	public void ControlSheetFromOptionsAndHelpInPlayTogglesOncePerPress() {
		TitleMenu();
		Click("Options");
		Click("Review Controls");
		Assert.True(Drew("controlSheet") && Drew("Review Controls"));
		Click("Back");
		Assert.True(Drew("Options"));
		Click("Back");
		Playing();
		// Holding return for ten steps shows the sheet once rather than flipping it every step;
		// each later toggle needs a released step in between.
		Steps(10, "return");
		Assert.True(Drew("controlSheet"));
		Steps(1);
		Steps(1, "return");
		Assert.False(Drew("controlSheet"));
		Steps(1);
		Steps(1, "return");
		Assert.True(Drew("controlSheet"));
		Click("Back");
		// Back in play hides the sheet, and escape from play both leaves the level and hides it.
		Assert.False(Drew("controlSheet"));
		Steps(1, "return");
		Assert.True(Drew("controlSheet"));
		Steps(1, "escape");
		Steps(1);
		Assert.False(Master.playing || Drew("controlSheet"));
	}

	[Fact]
	public void AboutShowsTheCreditsAndOpensTheAddress() {
		TitleMenu();
		Click("About");
		Assert.Contains(GUI.drawn, d => d.text.StartsWith("BOXGAME by Jane Doe"));
		TextWriter before = Console.Out;
		StringWriter output = new StringWriter();
		// The link is opened by writing a line to standard output, captured here and then
		// restored.
		Console.SetOut(output);
		Click("Click here to find out more");
		Console.SetOut(before);
		Assert.Equal("open URL http://www.developer.example/blog/?p=31", output.ToString().Trim());
		Click("Back");
		Assert.True(Drew("Play"));
	}

	[Fact]
	public void ClearSaveYesEmptiesThePrefsAndNoGoesBack() {
		File.WriteAllText(PlayerPrefs.path, "LEVELSTATS1 int 2\nGAMEVOL float 3\n");
		TitleMenu();
		Click("Options");
		Click("Clear saved settings and progress");
		Click("No");
		Assert.True(Drew("Review Controls"));
		Click("Clear saved settings and progress");
		Click("Yes");
		Assert.True(Drew("CLEARED"));
		// Yes empties the prefs file completely, while No returns to the options screen with
		// nothing changed.
		Assert.Equal("", File.ReadAllText(PlayerPrefs.path));
	}

	[Fact]
	public void LevelHintsFollowTheLevelTheFaceAndTheRotation() {
		MasterScript m = Playing();
		Assert.True(Drew(" To move Left:   press the left key, A key, or gamepad stick"));
		Steps(1, "escape");
		// Twenty steps after escape the wheel is back, so PlayLevel can choose another level.
		Steps(20);
		PlayLevel(2);
		Assert.Equal(2, m.currentLevelInt);
		Assert.True(Drew(" To quit a level:   press the Esc key, or 'start' gamepad button"));
		Steps(1, "escape");
		Steps(20);
		PlayLevel(5);
		Assert.Equal(5, m.currentLevelInt);
		Assert.True(Drew(" To turn on 'precision cam':   press the Tab key, or 'Y' gamepad button"));
		Steps(40, "right");
		// Holding right long enough turns the player onto another face, fixing it to the x axis,
		// and the hint changes with it.
		Assert.Equal(new Vector3(1, 0, 0), Player.fixedAxis);
		Assert.True(Drew(" If you get stuck, press the R key, or 'X' gamepad button to reset the level"));
	}

	[Fact]
	public void EachSoundEffectHasItsClipVolumeAndPitchScaledByTheVolumeSetting() {
		MasterScript m = TitleMenu();
		// At half volume each effect plays at half its full-volume level: the key sound, for
		// instance, at 0.25.
		m.gameVolume = 0.5f;
		var expected = new (string effect, string clip, float volume, float pitch)[] {
			("KEY", "keysound", 0.25f, 1), ("DIE", "diesound", 0.2f, 2), ("CHARGE", "chargesound", 0.15f, 1),
			("LAND", "footstepsound", 0.2f, 0.35f), ("TEDDY", "teddysound", 0.5f, 1), ("DELIVER", "teddysound", 0.2f, 0.35f),
			("JUMP", "teddysound", 0.1f, 0.5f), ("OPEN", "landsound", 0.5f, 2) };
		foreach (var e in expected) {
			AudioSource.played.Clear();
			m.playSound(e.effect);
			Assert.Equal((e.clip, e.volume, e.pitch), AudioSource.played.Single());
		}
		foreach (string effect in new[] { "ARROW", "STEP" }) {
			AudioSource.played.Clear();
			m.playSound(effect);
			var s = AudioSource.played.Single();
			Assert.Equal(effect == "ARROW" ? ("arrowsound", 0.3f) : ("footstepsound", 0.1f), (s.clip, s.volume));
			// Arrow and step sounds vary their pitch at random between 0.9 and 1.1, so only their
			// range is checked.
			Assert.InRange(s.pitch, 0.9f, 1.1f);
		}
	}

	[Fact]
	public void GameOpensBlackAndFadesInAndADeathFadesOutRespawnsThenFadesIn() {
		TitleMenu();
		Assert.Equal(1, Alpha("fadeTex"));
		Steps(50);
		// The fade starts fully black and is about half done after 50 steps, near one hundredth a
		// step.
		Assert.InRange(Alpha("fadeTex"), 0.49f, 0.51f);
		Playing();
		Assert.Equal(0, Alpha("fadeTex"));
		Steps(1, "r");
		int steps = 1;
		for (; Player.dying; steps++) {
			Steps(1);
		}
		// Counts steps until the player stops dying after the reset key: 50 to 52, with the screen
		// black at the respawn and half faded in 50 steps later.
		Assert.InRange(steps, 50, 52);
		Assert.Equal(1, Alpha("fadeTex"));
		Steps(50);
		Assert.InRange(Alpha("fadeTex"), 0.49f, 0.51f);
	}
}
