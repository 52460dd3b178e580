// Stand-in for the Unity 4 engine's scene objects: Object, GameObject, Transform, Component, Behaviour,
// MonoBehaviour. Unity itself is not rebuilt; PlayerLoop.cs runs these the way its player would.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Removes the object and everything under it from the scene at once; it leaves its parent.
		public static void Destroy(GameObject obj)
		{
			obj.transform.parent = null;
			Remove(obj);
		}

		static void Remove(GameObject obj)
		{
			PlayerLoop.objects.Remove(obj);
			foreach (Transform child in obj.transform.children.ToArray())
			{
				Remove(child.gameObject);
			}
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			foreach (GameObject obj in PlayerLoop.objects)
			{
				T found = obj.GetComponent<T>();
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}

	public class GameObject : Object
	{
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public bool activeSelf { get; private set; }

		// As in Unity, a new object belongs to the scene that is loaded.
		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			PlayerLoop.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public AudioSource audio
		{
			get { return gameObject.GetComponent<AudioSource>(); }
		}

		// Calls the named method after the given seconds of scaled time.
		public void Invoke(string methodName, float time)
		{
			PlayerLoop.invokes.Add(new PlayerLoop.Invocation { behaviour = this, method = methodName, due = Time.time + time });
		}
	}
}
