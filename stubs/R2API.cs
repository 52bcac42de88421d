// Stand-in for the API plugin that the project depends on, and the generated hooks it ships.
using BepInEx;
using UnityEngine;

namespace R2API
{
	/// <summary>The API plugin, loaded before the plugins that depend on it.</summary>
	[BepInPlugin("com.bepis.r2api", "R2API", "1.0.0")]
	public class ApiPlugin : BaseUnityPlugin
	{
	}
}

namespace On.RoR2
{
	/// <summary>Hooks on the game's Run.</summary>
	public static class Run
	{
		public delegate void orig_HandlePlayerFirstEntryAnimation(global::RoR2.Run self, global::RoR2.CharacterBody body, Vector3 spawnPosition, Quaternion spawnRotation);

		public delegate void hook_HandlePlayerFirstEntryAnimation(orig_HandlePlayerFirstEntryAnimation orig, global::RoR2.Run self, global::RoR2.CharacterBody body, Vector3 spawnPosition, Quaternion spawnRotation);

		public static event hook_HandlePlayerFirstEntryAnimation HandlePlayerFirstEntryAnimation;

		// The last handler added runs outermost; the innermost orig is the game's own method.
		internal static void Call(orig_HandlePlayerFirstEntryAnimation own, global::RoR2.Run self, global::RoR2.CharacterBody body, Vector3 spawnPosition, Quaternion spawnRotation)
		{
			orig_HandlePlayerFirstEntryAnimation next = own;
			foreach (hook_HandlePlayerFirstEntryAnimation hook in HandlePlayerFirstEntryAnimation?.GetInvocationList() ?? new System.Delegate[0])
			{
				orig_HandlePlayerFirstEntryAnimation inner = next;
				next = (runSelf, runBody, position, rotation) => hook(inner, runSelf, runBody, position, rotation);
			}
			next(self, body, spawnPosition, spawnRotation);
		}
	}
}
