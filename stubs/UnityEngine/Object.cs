// Stand-in for the Unity engine: objects, game objects, components and scripts, with Unity's
// rule that a destroyed object equals null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			return ReferenceEquals(a, b) || (!a && !b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object o)
		{
			return this == o as Object;
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// A GameObject goes with its components and children; a component leaves its object.
		/// </summary>
		public static void Destroy (Object o)
		{
			if (!o)
				return;
			// Destruction takes effect at once here, while Unity defers it until after the current
			// frame's update loop.
			o.destroyed = true;
			if (o is GameObject go)
			{
				go.components.ForEach(c => c.destroyed = true);
				foreach (Transform child in go.transform.children.ToList())
					Destroy(child.gameObject);
				go.transform.parent = null;
				GameObject.all.Remove(go);
			}
			else
			{
				((Component)o).gameObject.components.Remove((Component)o);
			}
		}

		public static void DestroyObject (Object o)
		{
			Destroy(o);
		}

		/// <summary>
		/// Only a GameObject is accepted here, where Unity also takes a component and keeps its
		/// object.
		/// </summary>
		public static void DontDestroyOnLoad (Object o)
		{
			((GameObject)o).kept = true;
		}

		/// <summary>
		/// Copies a GameObject with its children and components, fields as they are.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// The clone keeps the original's parent, unlike Unity, where this overload leaves it
			// at the scene root; components are shallow copies, while Unity points references
			// inside the copied hierarchy at the clones.
			GameObject copy = Copy((GameObject)original, ((GameObject)original).transform.parent);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy (GameObject original, Transform parent)
		{
			GameObject go = new GameObject(original.name + "(Clone)");
			go.tag = original.tag;
			go.SetActive(original.activeSelf);
			go.transform.parent = parent;
			go.transform.position = original.transform.position;
			go.transform.rotation = original.transform.rotation;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
				go.Add((Component)c.MemberwiseClone());
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, go.transform);
			return go;
		}

		/// <summary>
		/// Components of that type on active objects, in the order the objects were made.
		/// </summary>
		public static Object[] FindObjectsOfType (Type type)
		{
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		}

		public static Object FindObjectOfType (Type type)
		{
			return FindObjectsOfType(type).FirstOrDefault();
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			return (T)Add(new T());
		}

		internal Component Add (Component c)
		{
			c.gameObject = this;
			components.Add(c);
			Engine.asleep.Add(c);
			return c;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T> ()
		{
			// Inactive children are searched too, unlike Unity, which by default skips inactive
			// objects.
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				if (found == null)
					found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		/// <summary>
		/// Calls the method on every script of this object that has it, whatever its access.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component c in components.ToList())
				Engine.Call(c, methodName, value);
		}

		public void BroadcastMessage (string methodName, object value = null)
		{
			SendMessage(methodName, value);
			foreach (Transform child in transform.children.ToList())
				child.gameObject.BroadcastMessage(methodName, value);
		}

		public static GameObject FindWithTag (string tag)
		{
			// A tag that is not defined gives null here, unlike Unity, which throws.
			return all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T> ()
		{
			return gameObject.GetComponentInChildren<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs to the first yield at once; the engine's loop resumes it when what it waits for is due.
		/// </summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Resume(this, routine);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToList().GetEnumerator();
		}

		public void Translate (Vector3 translation)
		{
			position += translation;
		}

		public void Rotate (Vector3 eulerAngles)
		{
			rotation.eulerAngles += eulerAngles;
		}
	}
}
