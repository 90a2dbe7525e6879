/*
 * Steps through the splash scene and checks its frame labels and fade, then its switch to the main
 * scene.
 */
using UnityEngine;
using Xunit;

public class SplashTests : Play {
	[Fact]
	public void SplashAnimatesFadesInWaitsFadesOutAndLoadsTheMainScene() {
		Engine.Load("scene_Splash");
		for (int i = 0; i < 26; i++) {
			float t = Time.time;
			Steps(1);
			// The label is taken from the time before the step, at 25 frames a second over 26
			// frames.
			Assert.Equal("frame" + ((int)(t * 25 % 26) + 1), GUI.drawn[1].text);
		}
		Steps(24);
		Assert.Equal(0.5f, Alpha("fadeTex"), 2);
		Steps(150);
		Assert.True(Alpha("fadeTex") <= 0);
		Steps(100);
		Assert.InRange(Alpha("fadeTex"), 0.77f, 0.79f);
		Steps(22);
		// The scene is still the splash at this point and turns to the main one a single step
		// later.
		Assert.Equal("scene_Splash", Engine.scene);
		Steps(1);
		Assert.Equal("scene_Main", Engine.scene);
	}
}
