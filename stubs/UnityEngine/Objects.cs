// Stand-in for the Unity engine: not Unity, only the objects, components and members that the game's scripts and examples/Arena call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	// Base of all that stands in a scene
	public class Object {

		public string name;

		internal bool destroyed;

		// Clones a prefab into the scene: name + "(Clone)", the same tag, its components with their field values
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject prefab = (GameObject)original;
			GameObject clone = new GameObject(prefab.name + "(Clone)");
			clone.tag = prefab.tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (Component component in prefab.components) {
				if (component != prefab.transform) {
					clone.components.Add(component.Clone(clone));
				}
			}
			return clone;
		}

		// Carried out at the end of the frame
		public static void Destroy(Object obj) {
			Scene.destroying.Add((GameObject)obj);
		}

		// Every component of that type in the scene, in the order their objects were made
		public static T[] FindObjectsOfType<T>() where T : Component {
			return Scene.objects.SelectMany(o => o.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object {

		public string tag = "Untagged";

		internal List<Component> components = new List<Component>();

		Transform ownTransform;

		// Made in the scene
		public GameObject(string name) : this(name, true) {
		}

		internal GameObject(string name, bool inScene) {
			this.name = name;
			ownTransform = AddComponent<Transform>();
			if (inScene) {
				Scene.objects.Add(this);
			}
		}

		public Transform transform {
			get {
				if (destroyed) {
					throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
				}
				return ownTransform;
			}
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public static GameObject Find(string name) {
			return Scene.objects.Find(o => o.name == name);
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		// The object's own components and those of everything below it
		public T[] GetComponentsInChildren<T>() where T : Component {
			List<T> found = components.OfType<T>().ToList();
			foreach (Transform child in ownTransform.children) {
				found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Clone(GameObject owner) {
			Component clone = (Component)MemberwiseClone();
			clone.gameObject = owner;
			return clone;
		}
	}

	// Positions are kept in world space; a parent only lists its children
	public class Transform : Component {

		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;

		internal List<Transform> children = new List<Transform>();

		public void SetParent(Transform parent) {
			parent.children.Add(this);
		}
	}

	public class Renderer : Component {

		public bool enabled = true;
	}

	// A trigger that fills one cell of the grid
	public class Collider : Component {

		// Where it stood at the end of the last frame; none until its first frame
		internal Vector3? lastPosition;
	}
}
