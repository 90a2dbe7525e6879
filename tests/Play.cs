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
	protected static MasterScript TitleMenu() {
		Engine.Load("scene_Main");
		Steps(1);
		return Master;
	}

	protected static MasterScript Master => (MasterScript)GameObject.Find("_masterController").GetComponent("MasterScript");
	protected static PlayerScript Player => Master.playerScript;
	protected static T Script<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
	protected static T[] All<T>(string name) where T : Component => Engine.objects.Where(o => o.name == name && o.InScene).Select(o => o.GetComponent<T>()).ToArray();

	protected static bool Drew(string text) => GUI.drawn.Any(d => d.text == text);
	protected static float Alpha(string texture) => GUI.drawn.Last(d => d.kind == "texture" && d.text == texture).value;
	protected static bool Played(string clip) => AudioSource.played.Any(s => s.clip == clip);

	// One GUI click on the control that the last pass drew with this text, then a step to show
	// what it did.
	protected static void Click(string text) => ClickOn(GUI.drawn.First(d => d.kind != "texture" && d.text == text).rect, 0.5f);

	// The same on the nth slider, at this share of its width.
	protected static void Slide(int nth, float across) => ClickOn(GUI.drawn.Where(d => d.kind == "slider").ElementAt(nth).rect, across);

	static void ClickOn(Rect r, float across) {
		GUI.click = (r.x + r.width * across, r.y + r.height / 2);
		Steps(2);
	}

	protected static bool On(string toggle) => GUI.drawn.First(d => d.text == toggle).value == 1;

	// In the level select: the wheel turned on to level n, chosen, then played.
	protected static void PlayLevel(int n) {
		for (int i = Master.currentLevelInt; i < n; i++) {
			Steps(1, "right");
			Steps(11);
		}
		Steps(90);
		Steps(1, "return");
		Steps(2);
		Steps(1, "return");
		Steps(1);
	}

	// From the title menu to the level select, once the camera has turned to the wheel.
	protected static MasterScript Wheel() {
		MasterScript m = TitleMenu();
		Click("Play");
		Steps(99);
		return m;
	}

	// From there into play of the level already loaded.
	protected static MasterScript Playing() {
		MasterScript m = Wheel();
		Steps(1, "return");
		Steps(1);
		Assert.True(m.playing);
		return m;
	}
}
