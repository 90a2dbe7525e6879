using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the example's scenes as the program joins them; each test gets its own prefs file.
public abstract class Play {
	protected Play() {
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
		Input.MovePointer(0, 0);
		GUI.click = null;
		AudioSource.played.Clear();
		Scenes.Register();
	}

	// Holds the keys for n steps.
	protected static void Steps(int n, params string[] keys) {
		Input.Hold(keys);
		for (int i = 0; i < n; i++) {
			Engine.Step();
		}
		Input.Hold(new string[0]);
	}

	// scene_Main after its first step: the title menu.
	protected static MasterScript Main() {
		Engine.Load("scene_Main");
		Steps(1);
		return Master;
	}

	protected static MasterScript Master => (MasterScript)GameObject.Find("_masterController").GetComponent("MasterScript");
	protected static PlayerScript Player => Master.playerScript;
	protected static T Script<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	protected static bool Drew(string text) => GUI.drawn.Any(d => d.text == text);
	protected static float Alpha(string texture) => GUI.drawn.Last(d => d.kind == "texture" && d.text == texture).value;
	protected static bool Played(string clip) => AudioSource.played.Any(s => s.clip == clip);

	// One GUI click on the centre of the control that the last pass drew with this text.
	protected static void Click(string text, int nth = 0) {
		var d = GUI.drawn.Where(d => d.kind != "texture" && d.text == text).ElementAt(nth);
		GUI.click = (d.rect.x + d.rect.width / 2, d.rect.y + d.rect.height / 2);
		Steps(1);
	}

	// From the title menu into play of the level already loaded.
	protected static MasterScript Playing() {
		MasterScript m = Main();
		Click("Play");
		Steps(100);
		Steps(1, "return");
		Steps(1);
		Assert.True(m.playing);
		return m;
	}
}
