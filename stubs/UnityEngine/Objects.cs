// A plain stand-in for the game engine's API, not the engine: the scene's objects and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Clones the object, with copies of its components and their field values, into the running
		// scene at that pose.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.tag = original.tag;
			copy.SetActive(original.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Copies only this object's own components, shallowly through MemberwiseClone, and no
			// children, unlike Unity, which clones the whole hierarchy.
			foreach (Component component in original.components)
			{
				if (!(component is Transform))
				{
					copy.components.Add(component.CopyTo(copy));
				}
			}
			Engine.objects.Add(copy);
			return copy;
		}

		// The object leaves the scene, with its children, at the end of the frame.
		public static void Destroy(GameObject gameObject)
		{
			Engine.destroyed.Add(gameObject);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public Light light
		{
			get { return (Light)GetComponent(typeof(Light)); }
		}

		public AudioSource audio
		{
			get { return (AudioSource)GetComponent(typeof(AudioSource)); }
		}

		public Rigidbody rigidbody
		{
			get { return (Rigidbody)GetComponent(typeof(Rigidbody)); }
		}

		/// <summary>
		/// Any tag string is accepted here; Unity throws for a tag not defined in the project.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(found => found.activeSelf && found.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public Light light
		{
			get { return gameObject.light; }
		}

		public AudioSource audio
		{
			get { return gameObject.audio; }
		}

		public Rigidbody rigidbody
		{
			get { return gameObject.rigidbody; }
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public Component GetComponent(string type)
		{
			return gameObject.components.Find(component => component.GetType().Name == type);
		}

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	// A child keeps its offset from its parent and turns with it.
	public class Transform : Component
	{
		/// <summary>
		/// A plain field: setting it keeps localPosition, so the world position can jump, unlike
		/// Unity's parent setter, which keeps the world position.
		/// </summary>
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 forward
		{
			get { return rotation * new Vector3(0, 0, 1); }
		}

		// A zero direction leaves the turn as it was.
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction.magnitude > 1e-5f)
			{
				rotation = Quaternion.LookRotation(direction);
			}
		}
	}
}
