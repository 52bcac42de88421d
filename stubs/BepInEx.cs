// Stand-in for the BepInEx mod loader: the plugin attributes, base class and chainloader.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace BepInEx
{
	/// <summary>Marks a class as a plugin, with its GUID, name and version.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class BepInPlugin : Attribute
	{
		public readonly string GUID, Name, Version;

		public BepInPlugin(string GUID, string Name, string Version)
		{
			this.GUID = GUID;
			this.Name = Name;
			this.Version = Version;
		}
	}

	/// <summary>Names a plugin that must be loaded before the plugin that carries this.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class BepInDependency : Attribute
	{
		public readonly string DependencyGUID;

		public BepInDependency(string DependencyGUID)
		{
			this.DependencyGUID = DependencyGUID;
		}
	}

	/// <summary>Base of every plugin.</summary>
	public abstract class BaseUnityPlugin : MonoBehaviour
	{
	}

	/// <summary>Loads plugins, each once all it depends on is loaded.</summary>
	public static class Chainloader
	{
		public static Dictionary<string, BaseUnityPlugin> Load(params Assembly[] assemblies)
		{
			List<Type> pending = assemblies.SelectMany(assembly => assembly.GetTypes()).Where(type => type.GetCustomAttribute<BepInPlugin>() != null).ToList();
			Dictionary<string, BaseUnityPlugin> loaded = new Dictionary<string, BaseUnityPlugin>();
			Type ready;
			// A plugin whose dependency never loads stays pending.
			while ((ready = pending.FirstOrDefault(type => type.GetCustomAttributes<BepInDependency>().All(dependency => loaded.ContainsKey(dependency.DependencyGUID)))) != null)
			{
				pending.Remove(ready);
				BepInPlugin plugin = ready.GetCustomAttribute<BepInPlugin>();
				loaded[plugin.GUID] = (BaseUnityPlugin)new GameObject(plugin.Name).AddComponent(ready);
				Console.WriteLine($"Loaded {plugin.Name} {plugin.Version}");
			}
			return loaded;
		}
	}
}
