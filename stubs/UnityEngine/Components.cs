// Stand-in for the engine: the components that the scripts drive. Nothing is rendered or heard;
// each keeps the state that the scripts and the host read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		readonly Color[] pixels;
		// What Apply last handed on to be shown.
		public Color[] applied;

		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
			applied = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;
		public Color GetPixel(int x, int y) => pixels[y * width + x];
		public void Apply() => applied = (Color[])pixels.Clone();
	}

	public class Material : Object {
		public Texture mainTexture;

		public Material(string name) { this.name = name; }
		public Material(Material source) { name = source.name; mainTexture = source.mainTexture; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material;

		// Each copy gets its own material, as the engine gives it.
		internal override Component Copy() {
			Renderer r = (Renderer)base.Copy();
			r.material = material == null ? null : new Material(material);
			return r;
		}
	}

	public class TextMesh : Component {
		public string text;
	}

	public class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Component {
		// For the host: every sound started, with its clip's name, volume and pitch.
		public static readonly List<(string clip, float volume, float pitch)> played = new List<(string, float, float)>();
		public float volume = 1, pitch = 1;
		public AudioClip clip;

		public void Play() => played.Add((clip?.name, volume, pitch));
	}

	public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

	public class AnimationState {
		public string name;
		public float speed = 1, normalizedTime, length;
		internal bool playing;
		// Seconds left of a fade-out; it stops when they run out.
		internal float fading = -1;
	}

	public class Animation : Component {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode;

		// For the host: a clip of the given length in seconds.
		public void AddClip(string name, float length) => states[name] = new AnimationState { name = name, length = length };

		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;
		public bool IsPlaying(string name) => this[name]?.playing == true;

		// The named clip plays, from its start unless it is playing already; the others stop.
		public bool Play(string name) => Start(name, 0);

		// The same, but the others play on while they fade out.
		public void CrossFade(string name) => CrossFade(name, 0.3f);
		public void CrossFade(string name, float fadeLength) => Start(name, fadeLength);

		bool Start(string name, float fadeLength) {
			AnimationState s = this[name];
			if (s == null) {
				return false;
			}
			foreach (AnimationState other in states.Values.Where(o => o != s && o.playing)) {
				other.fading = other.fading < 0 ? fadeLength : System.Math.Min(other.fading, fadeLength);
				other.playing = other.fading > 0;
			}
			if (!s.playing) {
				s.normalizedTime = 0;
			}
			s.playing = true;
			s.fading = -1;
			return true;
		}

		public void Stop() {
			foreach (AnimationState s in states.Values) {
				s.playing = false;
				s.fading = -1;
				s.normalizedTime = 0;
			}
		}

		internal void Advance(float seconds) {
			foreach (AnimationState s in states.Values.Where(s => s.playing)) {
				s.normalizedTime += s.speed * seconds / s.length;
				if (s.fading >= 0 && (s.fading -= seconds) <= 0) {
					s.playing = false;
					s.fading = -1;
				}
			}
		}

		internal override Component Copy() {
			Animation a = (Animation)base.Copy();
			a.states = states.Values.ToDictionary(s => s.name, s => new AnimationState { name = s.name, speed = s.speed, normalizedTime = s.normalizedTime, length = s.length, playing = s.playing, fading = s.fading });
			return a;
		}
	}

	public class ParticleEmitter : Component {
		public float minEmission = 10, maxEmission = 10;
		public int particleCount;

		// One burst of between minEmission and maxEmission particles.
		public void Emit() => particleCount += (int)Random.Range(minEmission, maxEmission);
	}

	public class ParticleAnimator : Component {
		Color[] colors = new Color[5];

		// The getter hands out a copy, as the engine's does: a change counts once it is assigned back.
		public Color[] colorAnimation {
			get => (Color[])colors.Clone();
			set => colors = (Color[])value.Clone();
		}

		internal override Component Copy() {
			ParticleAnimator p = (ParticleAnimator)base.Copy();
			p.colors = (Color[])colors.Clone();
			return p;
		}
	}

	public class Camera : Component {
		// 60 degrees of vertical field of view over the screen.
		public Ray ScreenPointToRay(Vector3 position) {
			float scale = (float)System.Math.Tan(System.Math.PI / 6) / (Screen.height / 2f);
			Vector3 local = new Vector3((position.x - Screen.width / 2f) * scale, (position.y - Screen.height / 2f) * scale, 1);
			return new Ray(transform.position, transform.TransformDirection(local));
		}
	}

	public class Collider : Component {
	}

	// An axis-aligned box: the transform's position plus center, size times the transform's scale.
	public class BoxCollider : Collider {
		public Vector3 center = Vector3.zero;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public static class Physics {
		// The nearest box on a layer in the mask that the ray meets within maxDistance; a box that
		// holds the ray's origin is passed over.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) {
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (GameObject go in Engine.objects.Where(o => o.InScene && (layerMask & 1 << o.layer) != 0)) {
				foreach (BoxCollider box in go.components.OfType<BoxCollider>()) {
					Vector3 scale = go.transform.localScale, mid = go.transform.position + box.center;
					Vector3 half = new Vector3(box.size.x * scale.x, box.size.y * scale.y, box.size.z * scale.z) / 2;
					float d = Entry(ray, mid - half, mid + half);
					if (d <= maxDistance && d < best) {
						best = d;
						hit = new RaycastHit { point = ray.origin + ray.direction * d, distance = d, collider = box };
					}
				}
			}
			return hit.collider != null;
		}

		// Where the ray enters the box, or infinity: a miss, or an origin inside.
		static float Entry(Ray ray, Vector3 min, Vector3 max) {
			float near = 0, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			bool inside = true;
			for (int i = 0; i < 3; i++) {
				inside &= o[i] >= lo[i] && o[i] <= hi[i];
				if (d[i] == 0) {
					if (o[i] < lo[i] || o[i] > hi[i]) {
						return float.PositiveInfinity;
					}
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
			}
			return inside || near > far ? float.PositiveInfinity : near;
		}
	}
}
