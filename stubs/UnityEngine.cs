// Stand-in for the Unity engine: the objects, components and assets that the plugin uses.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Base of every engine object.</summary>
	public class Object
	{
		public string name;

		// As in the engine, true for an object that exists.
		public static implicit operator bool(Object obj)
		{
			return obj != null;
		}
	}

	/// <summary>A part attached to a GameObject.</summary>
	public class Component : Object
	{
		public GameObject gameObject;
	}

	/// <summary>A component with behaviour.</summary>
	public class MonoBehaviour : Component
	{
	}

	/// <summary>An object in the scene, holding its components in the order they were added.</summary>
	public class GameObject : Object
	{
		private readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(System.Type type)
		{
			Component component = (Component)System.Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			// As in the engine, a new component's Awake runs as it is added.
			type.GetMethod("Awake")?.Invoke(component, null);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}
	}

	public struct Vector3
	{
	}

	public struct Quaternion
	{
	}

	/// <summary>The game's assets, by path.</summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			assets.TryGetValue(path, out Object asset);
			return asset;
		}
	}
}
