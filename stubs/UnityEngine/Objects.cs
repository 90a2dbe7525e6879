// Stand-in for the engine: objects, components, transforms and the scene. Positions and rotations
// are kept in world space; a parent's move does not carry its children.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;

		// Copies the object with its children and components, field values and all, into the scene.
		public static Object Instantiate(Object original) => ((GameObject)original).Copy(null);

		// Removes the object and its children at the end of the step.
		public static void Destroy(Object obj) => Engine.doomed.Add((GameObject)obj);

		public override string ToString() => name;
	}

	public class GameObject : Object {
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal readonly int scene = Engine.generation;
		internal bool prefab, destroyed;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		// For the host: an object that stays outside the scene until it is instantiated, as do the
		// objects put under it.
		public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

		internal bool InScene {
			get {
				Transform root = transform;
				while (root.parent != null) {
					root = root.parent;
				}
				return !destroyed && scene == Engine.generation && !root.gameObject.prefab;
			}
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.InScene);

		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		// For the host.
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			Attach(c);
			return c;
		}

		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Camera camera => GetComponent<Camera>();
		public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();
		public Collider collider => GetComponent<Collider>();

		void Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b) {
				b.started = false;
				Engine.behaviours.Add(b);
			}
		}

		internal GameObject Copy(Transform parent) {
			GameObject copy = new GameObject(name) { layer = layer };
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			copy.transform.parent = parent;
			foreach (Component c in components) {
				copy.Attach(c.Copy());
			}
			foreach (Transform child in transform.children) {
				child.gameObject.Copy(copy.transform);
			}
			return copy;
		}

		internal void Remove() {
			destroyed = true;
			Engine.objects.Remove(this);
			Engine.behaviours.RemoveAll(b => b.gameObject == this);
			foreach (Transform child in transform.children.ToList()) {
				child.gameObject.Remove();
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public Animation animation => gameObject.animation;
		public AudioSource audio => gameObject.audio;
		public Camera camera => gameObject.camera;
		public ParticleEmitter particleEmitter => gameObject.particleEmitter;
		public Collider collider => gameObject.collider;
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		// A field-for-field copy; components that hold objects of their own copy those too.
		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class MonoBehaviour : Component {
		internal bool started;

		// The engine's log is standard error.
		public static void print(object message) => System.Console.Error.WriteLine(message);
	}

	public class Transform : Component, IEnumerable {
		Vector3 pos;
		Quaternion rot = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);

		// Like the engine, a NaN position or rotation is refused and logged.
		public Vector3 position {
			get => pos;
			set {
				if (value.HasNaN) {
					MonoBehaviour.print("transform.position assign attempt for '" + gameObject.name + "' is not valid: " + value);
				} else {
					pos = value;
				}
			}
		}

		public Quaternion rotation {
			get => rot;
			set {
				if (value.HasNaN) {
					MonoBehaviour.print("transform.rotation assign attempt for '" + gameObject.name + "' is not valid");
				} else {
					rot = value;
				}
			}
		}

		public Vector3 eulerAngles {
			get => rot.eulerAngles;
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public Vector3 up => rot * Vector3.up;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				parentTransform?.children.Add(this);
			}
		}

		public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		// Rotate and Translate work in the transform's own axes.
		public void Rotate(float x, float y, float z) => rotation = rot * Quaternion.Euler(x, y, z);
		public void Translate(float x, float y, float z) => position = pos + rot * new Vector3(x, y, z);
		public Vector3 TransformDirection(Vector3 direction) => rot * direction;

		public void LookAt(Vector3 target, Vector3 worldUp) {
			if (target - pos == Vector3.zero) {
				MonoBehaviour.print("Look rotation viewing vector is zero");
			} else {
				rotation = Quaternion.LookRotation(target - pos, worldUp);
			}
		}
	}
}
