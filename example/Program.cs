/*
 * Loads the API and SkillTest plugins, builds the game content and enters two players into a new
 * run, then prints how many entered, the Lemurian body's skills and the Lemurian master's AI skill
 * drivers.
 */
using System;
using BepInEx;
using RoR2;
using RoR2.CharacterAI;
using UnityEngine;

namespace Example
{
	/// <summary>Does the host's part, then prints the result.</summary>
	public static class Program
	{
		public static void Main()
		{
			// The count reaches 2 only if every hook on first entry calls its orig, because the
			// game's innermost method is what adds each body.
			Console.WriteLine($"Players entered: {EnterTwoPlayers().enteredBodies.Count}");
			foreach (GenericSkill skill in BodyCatalog.FindBodyPrefab("LemurianBody").GetComponents<GenericSkill>())
			{
				Console.WriteLine($"Skill '{skill.skillName}': {skill.activationState.stateType.Name}, recharge {skill.baseRechargeInterval}");
			}
			foreach (AISkillDriver driver in ((SpawnCard)Resources.Load("SpawnCards/CharacterSpawnCards/cscLemurian")).prefab.GetComponents<AISkillDriver>())
			{
				Console.WriteLine($"Driver {driver.skillSlot}: {driver.minDistance} to {driver.maxDistance}, needs skill ready: {driver.requireSkillReady}");
			}
		}

		public static Run EnterTwoPlayers()
		{
			// Chainloader orders plugins by their dependencies, so the order of these assemblies
			// does not matter.
			Chainloader.Load(typeof(R2API.ApiPlugin).Assembly, typeof(SkillTest.SkillTest).Assembly);
			GameContent.Load();
			Run run = new GameObject("Run").AddComponent<Run>();
			for (int player = 0; player < 2; player++)
			{
				// Each entry passes through On.RoR2.Run.Call, so hooks added in plugin Awake wrap
				// it.
				run.HandlePlayerFirstEntryAnimation(new GameObject("Player").AddComponent<CharacterBody>(), default(Vector3), default(Quaternion));
			}
			return run;
		}
	}
}
