// Stand-in for the engine's objects and components: nothing is drawn or heard. Transform is
// translation only: position is the parent's position plus localPosition; rotation, eulerAngles
// and localScale are kept as set and not composed with the parent's.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		// Copies the game object with its children; the copy is a root at position and rotation.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			// Only transforms are copied, so the copy holds no other component, and a component
			// original gets the copy's Transform back; Unity copies every component and returns
			// the clone of the original's type.
			GameObject copy = Copy(source, null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (original is GameObject)
				return copy;
			return copy.transform;
		}

		static GameObject Copy (GameObject original, Transform parent) {
			GameObject copy = new GameObject(original.name);
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.eulerAngles = original.transform.eulerAngles;
			for (int i = 0; i < original.transform.childCount; i++)
				Copy(original.transform.GetChild(i).gameObject, copy.transform);
			return copy;
		}
	}

	public class GameObject : Object {
		public string name;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find(o => o.name == name);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent (Type type) {
			return components.Find(type.IsInstanceOfType);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public AudioSource audio { get { return GetComponent(typeof(AudioSource)) as AudioSource; } }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Light light { get { return gameObject.GetComponent(typeof(Light)) as Light; } }
		public Renderer renderer { get { return gameObject.GetComponent(typeof(Renderer)) as Renderer; } }
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parentTransform;
		List<Transform> children = new List<Transform>();

		Vector3 origin { get { return parentTransform == null ? new Vector3() : parentTransform.position; } }

		public Vector3 position {
			get { return origin + localPosition; }
			set { localPosition = value - origin; }
		}

		// Keeps the world position.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children[index];
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class AudioSource : Component {
		public float pitch = 1;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop, unlike Unity, where it turns false once the clip ends.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class Light : Component {
		public float range;
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Material {
		public Vector2 mainTextureOffset;
	}
}
