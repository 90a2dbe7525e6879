// The engine's part that its scene files would hold: the two scenes, built in code, with the field
// values that the scenes would set. Art, sounds and animations are blank placeholders named after
// their fields.
using System.Reflection;
using UnityEngine;

public static class Scenes {

	public static void Register() {
		Engine.AddScene("scene_Splash", SplashScene);
		Engine.AddScene("scene_Main", MainScene);
	}

	static void SplashScene() {
		Blank(new GameObject("Splash").AddComponent<SplashScript>());
	}

	static void MainScene() {
		GameObject level = Level();

		GameObject master = new GameObject("_masterController");
		MasterScript m = master.AddComponent<MasterScript>();
		master.AddComponent<AudioSource>();
		Blank(m);
		m.topMenu = true;
		m.theSkin = new GUISkin { name = "theSkin" };
		m.theSkinB = new GUISkin { name = "theSkinB" };
		m.menuPrefab = MenuItem();

		GameObject cam = new GameObject("Main Camera");
		cam.AddComponent<Camera>();
		cam.AddComponent<CamScript>();
		cam.AddComponent<AudioSource>();

		LevelManagerScript manager = new GameObject("LevelManager").AddComponent<LevelManagerScript>();
		for (int i = 1; i <= 15; i++) {
			typeof(LevelManagerScript).GetField("level" + i).SetValue(manager, level);
		}

		new GameObject("KongregateAPI").AddComponent<KongregateAPI>();

		// Straight above the wheel's centre, so the level-select camera always sees it, and above
		// the wheel, so no ray through its pixels meets an item.
		GameObject play = Shown("PlayButton", null, 0, 15, 0);
		Box(play, 12, 8, 4, 8);
		play.AddComponent<PlayButtonScript>();
		Shown("PlayLabelShadow", Shown("PlayLabel", play.transform, 0, 16, -4).transform, 0, 16, -4);
		Shown("PlayArrowShadow", Shown("PlayArrow", play.transform, 0, 14, -4).transform, 0, 14, -4);
	}

	// One wheel item: a box with its number on seven text meshes, and a teddy.
	static GameObject MenuItem() {
		GameObject item = GameObject.Prefab("MenuItem");
		item.AddComponent<Renderer>().material = new Material("boxMat");
		Box(item, 11, 2, 1, 2);
		MenuItemScript s = item.AddComponent<MenuItemScript>();
		s.boxMat = new Material("boxMat");
		s.boxMatDone = new Material("boxMatDone");
		foreach (string text in new[] { "TextA", "TextB", "TextC", "TextBB", "TextCC", "TextBBB", "TextCCC" }) {
			Shown(text, item.transform, 0, 0, 0).AddComponent<TextMesh>();
		}
		Shown("TeddyMesh", item.transform, 0, 0, 0);
		return item;
	}

	// The example level: a square block, 10 by 10, with a floor and a ceiling round it. The player
	// walks in the planes x = -5, x = 5, z = -5 and z = 5, one unit above the floor, and turns
	// round the block's four upright edges. The README gives the layout.
	static GameObject Level() {
		GameObject level = GameObject.Prefab("Level");
		Transform l = level.transform;
		Box(Shown("Floor", l, 0, -0.5f, 0), 8, 14, 1, 14);
		Box(Shown("Ceiling", l, 0, 6.5f, 0), 8, 14, 1, 14);
		Shown("Block", l, 0, 3, 0);

		GameObject player = Shown("Player", l, 0, 1, -5);
		PlayerScript p = player.AddComponent<PlayerScript>();
		Blank(p);
		p.planarPos = -5;
		GameObject model = Make("PlayerModel", Make("PlayerModelHolder", player.transform, 0, 1, -5).transform, 0, 1, -5);
		Animation moves = model.AddComponent<Animation>();
		foreach (string clip in new[] { "idle", "idle2", "walk", "run", "rise", "riseB", "fall", "land" }) {
			moves.AddClip(clip, 1);
		}
		Shown("Cube.001", model.transform, 0, 1, -5).renderer.material.mainTexture = p.blackTex;
		Shown("PlayerKey", player.transform, 0, 1.5f, -5);
		Shown("Teddy", player.transform, 0, 1.5f, -5);

		foreach ((string type, float x, float z) in new[] { ("A", -5f, -5f), ("D", -5f, 5f), ("C", 5f, 5f), ("B", 5f, -5f) }) {
			EdgeScript edge = Shown("Edge" + type, l, x, 3, z).AddComponent<EdgeScript>();
			edge.edgeType = type;
			edge.edgeSize = 10;
		}

		Charger("GreenCharger", "GREEN", l, 4, -5);
		Charger("RedCharger", "RED", l, -5, 3);

		ArrowScript arrow = Shown("Arrow", l, 5, 1, 2).AddComponent<ArrowScript>();
		arrow.charge = "GREEN";
		arrow.outRotation = 180;

		GameObject field = Shown("Forcefield", l, -3, 3, -5);
		Box(field, 8, 0.5f, 6, 1);
		field.AddComponent<ForcefieldScript>().fieldCharge = "GREEN";

		GameObject fryer = Shown("Fryer", l, 0, 3, 5);
		Box(fryer, 9, 0.5f, 6, 1);
		fryer.AddComponent<FryerScript>().charge = "RED";
		Shown("FryerCoilA", fryer.transform, 0, 1, 5);
		Shown("FryerCoilB", fryer.transform, 0, 5, 5);

		GameObject sparkle = GameObject.Prefab("KeySparkle");
		ParticleEmitter emitter = sparkle.AddComponent<ParticleEmitter>();
		emitter.minEmission = 20;
		emitter.maxEmission = 30;
		sparkle.AddComponent<ParticleScript>();
		Shown("Key", l, 3, 1, 5).AddComponent<KeyScript>().particlePrefab = sparkle;

		GameObject exit = Make("Exit", l, 2, 1, -5);
		ExitScript door = exit.AddComponent<ExitScript>();
		door.locked = true;
		door.exitAxis = new Vector3(0, 0, -1);
		door.exitRot = 0;
		Animation doorMoves = exit.AddComponent<Animation>();
		doorMoves.AddClip("open", 1);
		doorMoves.AddClip("closed", 1);
		Shown("DoorLock", exit.transform, 2, 1, -5);
		Shown("DoorLockPlane", exit.transform, 2, 1, -5);
		Shown("DoorTeddy", exit.transform, 2, 1, -5);

		Shown("TeddyPickup", l, -1.5f, 1, -5).AddComponent<TeddyScript>();

		for (int i = 0; i < 4; i++) {
			Shown("CamTarget" + (i + 1), l, i % 2 == 0 ? -2.5f : 2.5f, 1, i < 2 ? -2.5f : 2.5f).AddComponent<CamTargetScript>();
		}
		Make("CamCenter", l, 0, 3, 0).AddComponent<CamCenterScript>();
		Make("Trail", l, 0, 8, 0).AddComponent<TrailturnScript>();
		return level;
	}

	// A charger group: the pad's cap, its particles and the pad itself.
	static void Charger(string name, string charge, Transform level, float x, float z) {
		Transform group = Make(name, level, x, 1, z).transform;
		Shown("Cylinder", group, x, 0.1f, z);
		GameObject particles = Make("Particle System", group, x, 1, z);
		particles.AddComponent<ParticleEmitter>();
		particles.AddComponent<ParticleAnimator>();
		Make("Charger", group, x, 1, z).AddComponent<ChargerScript>().theCharge = charge;
	}

	static GameObject Make(string name, Transform parent, float x, float y, float z) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	// With a renderer and a blank material of its own name.
	static GameObject Shown(string name, Transform parent, float x, float y, float z) {
		GameObject go = Make(name, parent, x, y, z);
		go.AddComponent<Renderer>().material = new Material(name);
		return go;
	}

	static void Box(GameObject go, int layer, float x, float y, float z) {
		go.layer = layer;
		go.AddComponent<BoxCollider>().size = new Vector3(x, y, z);
	}

	// Every texture and sound field gets a blank placeholder named after it.
	static void Blank(MonoBehaviour script) {
		foreach (FieldInfo f in script.GetType().GetFields()) {
			if (f.FieldType == typeof(Texture2D)) {
				f.SetValue(script, new Texture2D(1, 1) { name = f.Name });
			} else if (f.FieldType == typeof(AudioClip)) {
				f.SetValue(script, new AudioClip(f.Name));
			}
		}
	}
}
