// Stand-in for the Unity engine's UnityEngine.Object, GameObject, Component, Behaviour and
// MonoBehaviour: scene objects with components, no renderer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// Keeps a GameObject, or a component's GameObject, through later scene loads
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
			gameObject.kept = true;
		}

		// Components of that type on the loaded scene's objects and on those kept
		public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Component
		{
			return GameObject.objects.Where(o => includeInactive || o.activeSelf).SelectMany(o => o.GetComponents<T>()).ToArray();
		}
	}

	public class GameObject : Object
	{
		// Every object of the loaded scene and those kept by DontDestroyOnLoad
		internal static readonly List<GameObject> objects = new List<GameObject>();

		internal bool kept;
		private readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			// Every object has a transform and belongs to the loaded scene
			this.name = name;
			AddComponent(typeof(Transform));
			objects.Add(this);
		}

		public Transform transform
		{
			get { return GetComponent<Transform>(); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public Component AddComponent(Type type)
		{
			// The component belongs to this object from now on
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return GetComponents<T>().FirstOrDefault();
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		// Calls the method of that name on every enabled script of this object, as the engine calls
		// Start, Update and OnTriggerEnter
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour>().Where(s => s.enabled))
			{
				MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
				{
					method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
				}
			}
		}

		// Only active objects are found
		public static GameObject Find(string name)
		{
			return objects.FirstOrDefault(o => o.activeSelf && o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name
		{
			get { return gameObject.name; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;

		public bool isActiveAndEnabled
		{
			get { return enabled && gameObject.activeSelf; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
	}

	// A UI layer: shown while enabled
	public class Canvas : Behaviour
	{
	}

	// The trigger the player walks into another object's trigger with
	public class Collider : Component
	{
	}
}
