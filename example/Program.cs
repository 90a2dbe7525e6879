// The start: does the engine's part. It opens the splash scene, then reads lines of
// "STEPS [KEY ...] [mouse=X,Y] [click=X,Y]" from standard input: it holds the keys for STEPS steps
// of 0.02 s, puts the pointer at X,Y (pixels from the bottom-left) and hands one click at X,Y
// (pixels from the top-left) to the next GUI pass. After each line it prints what the last GUI
// pass drew, the sounds started and a status line. The scripts' own prints go to standard error.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

Scenes.Register();
Engine.Load("scene_Splash");
for (string line; (line = Console.ReadLine()) != null; ) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	(string word, float[] at)[] points;
	int steps;
	try {
		steps = int.Parse(words[0]);
		points = words.Skip(1).Where(w => w.Contains('=')).Select(w => (w, Point(w))).ToArray();
	} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
		Console.WriteLine("expected: STEPS [KEY ...] [mouse=X,Y] [click=X,Y]");
		continue;
	}
	Input.Hold(words.Skip(1).Where(w => !w.Contains('=')));
	foreach ((string word, float[] at) in points) {
		if (word.StartsWith("mouse=")) {
			Input.MovePointer(at[0], at[1]);
		} else {
			GUI.click = (at[0], at[1]);
		}
	}
	AudioSource.played.Clear();
	for (int i = 0; i < steps; i++) {
		Engine.Step();
	}
	foreach (var d in GUI.drawn) {
		string value = d.kind == "texture" ? " alpha " + F(d.value) : d.kind == "toggle" ? (d.value == 1 ? " on" : " off") : d.kind == "slider" ? " value " + F(d.value) : "";
		if (d.image is Texture2D swatch && swatch.width > 1) {
			value += " colour " + swatch.applied[0];
		}
		Console.WriteLine(d.kind + (d.text == null ? "" : " \"" + d.text.Replace("\n", "\\n") + "\"") + " at " + d.rect + value);
	}
	foreach (var s in AudioSource.played) {
		Console.WriteLine("sound " + s.clip + " volume " + F(s.volume) + " pitch " + F(s.pitch));
	}
	string status = "scene " + Engine.scene;
	MasterScript master = (MasterScript)GameObject.Find("_masterController")?.GetComponent("MasterScript");
	if (master != null) {
		status += " playing " + master.playing + " topMenu " + master.topMenu + " level " + master.currentLevelInt;
	}
	// Between a level's removal and its successor's arrival, the master still holds the old player.
	PlayerScript player = master?.playerScript;
	Animation moves = GameObject.Find("PlayerModel")?.animation;
	if (player != null && moves != null) {
		status += " player " + player.transform.position + " fixedAxis " + player.fixedAxis + " localRot " + F(player.localRot) + " charge " + player.charge
			+ " hasKey " + player.hasKey + " hasTeddy " + player.hasTeddy + " dying " + player.dying;
		status += " animation " + string.Join("+", new[] { "idle", "idle2", "walk", "run", "rise", "riseB", "fall", "land" }.Where(moves.IsPlaying));
	}
	Transform cam = GameObject.Find("Main Camera")?.transform;
	if (cam != null) {
		status += " camera " + cam.position + " " + cam.eulerAngles;
	}
	Console.WriteLine(status);
}

static string F(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);

// X,Y after the "=".
static float[] Point(string word) {
	float[] p = word.Split('=')[1].Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
	return p.Length == 2 ? p : throw new FormatException();
}
