// A stand-in for the Unity engine: game objects and the components the game uses, in their plainest
// working form. The objects of the loaded level live in Engine.objects.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		public List<Component> components = new List<Component>();

		// A new object joins the loaded level, as in the engine.
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

		public void SendMessage(string methodName, object value) {
			foreach (Component component in components.ToList()) Engine.Send(component, methodName, value);
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Renderer renderer => gameObject.renderer;
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		// Runs the routine up to its first yield now; Engine.Frame resumes it in later frames.
		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) Engine.routines.Add(routine);
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// No parents here, so local and world rotation are one.
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;
		internal Vector3 force;
		public void AddForce(Vector3 added) { force += added; }
	}

	// A box of the given size centred on its transform.
	public class Collider : Component {
		public bool isTrigger;
		public Vector3 size;
		internal List<Collider> inside = new List<Collider>();

		internal bool Holds(Vector3 point) {
			Vector3 d = point - transform.position;
			return System.Math.Abs(d.x) <= size.x / 2 && System.Math.Abs(d.y) <= size.y / 2 && System.Math.Abs(d.z) <= size.z / 2;
		}
	}

	public class Material {
		public Color color = Color.white;
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Camera : Component {
		public static Camera main => Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}
}
