// Stand-in for the game: the types and members that the plugin uses, and the content it names.
using System;
using System.Collections.Generic;
using EntityStates;
using RoR2.CharacterAI;
using UnityEngine;

namespace RoR2
{
	/// <summary>A skill of a body.</summary>
	public class GenericSkill : MonoBehaviour
	{
		public string skillName;
		public float baseRechargeInterval, shootDelay;
		public int baseMaxStock, rechargeStock, requiredStock, stockToConsume;
		public bool isBullets, beginSkillCooldownOnSkillEnd, isCombatSkill, noSprint, canceledFromSprinting, mustKeyPress, hasExecutedSuccessfully;
		public EntityStateMachine stateMachine;
		public SerializableEntityStateType activationState;
		public InterruptPriority interruptPriority;
	}

	/// <summary>The skills of a body, by slot.</summary>
	public class SkillLocator : MonoBehaviour
	{
		public GenericSkill primary, utility, special;
	}

	// Numbered after primary and secondary.
	public enum SkillSlot
	{
		Utility = 2,
		Special = 3
	}

	/// <summary>Runs a body's states.</summary>
	public class EntityStateMachine : MonoBehaviour
	{
	}

	/// <summary>A character's body.</summary>
	public class CharacterBody : MonoBehaviour
	{
	}

	/// <summary>An asset naming what to spawn.</summary>
	public class SpawnCard : UnityEngine.Object
	{
		public GameObject prefab;
	}

	/// <summary>The body prefabs, by name.</summary>
	public static class BodyCatalog
	{
		internal static readonly Dictionary<string, GameObject> bodyPrefabs = new Dictionary<string, GameObject>();

		public static GameObject FindBodyPrefab(string name)
		{
			bodyPrefabs.TryGetValue(name, out GameObject prefab);
			return prefab;
		}
	}

	/// <summary>A run of the game, which players enter.</summary>
	public class Run : MonoBehaviour
	{
		public readonly List<CharacterBody> enteredBodies = new List<CharacterBody>();

		public void HandlePlayerFirstEntryAnimation(CharacterBody body, Vector3 spawnPosition, Quaternion spawnRotation)
		{
			On.RoR2.Run.Call((self, entered, position, rotation) => self.enteredBodies.Add(entered), this, body, spawnPosition, spawnRotation);
		}
	}

	/// <summary>The content that the plugin names, made afresh on each load.</summary>
	public static class GameContent
	{
		public static void Load()
		{
			Body("LemurianBody", typeof(LemurianPrimaryState), typeof(LemurianSecondaryState));
			Body("LemurianBruiserBody", typeof(BruiserPrimaryState));
			GameObject master = new GameObject("LemurianMaster");
			master.AddComponent<AISkillDriver>();
			master.AddComponent<AISkillDriver>();
			Resources.assets["SpawnCards/CharacterSpawnCards/cscLemurian"] = new SpawnCard { prefab = master };
		}

		private static void Body(string name, params Type[] states)
		{
			GameObject body = BodyCatalog.bodyPrefabs[name] = new GameObject(name);
			EntityStateMachine stateMachine = body.AddComponent<EntityStateMachine>();
			foreach (Type state in states)
			{
				GenericSkill skill = body.AddComponent<GenericSkill>();
				skill.stateMachine = stateMachine;
				skill.activationState = new SerializableEntityStateType(state);
			}
			body.AddComponent<SkillLocator>().primary = body.GetComponent<GenericSkill>();
		}

		private class LemurianPrimaryState : EntityState
		{
		}

		private class BruiserPrimaryState : EntityState
		{
		}

		private class LemurianSecondaryState : EntityState
		{
		}
	}
}

namespace RoR2.CharacterAI
{
	/// <summary>Tells an AI master when to use one of its body's skills.</summary>
	public class AISkillDriver : MonoBehaviour
	{
		public bool requireSkillReady, activationRequiresTargetLoS, activationRequiresAimConfirmation;
		public SkillSlot skillSlot;
		public TargetType moveTargetType;
		public float minDistance, maxDistance;

		public enum TargetType
		{
			CurrentEnemy
		}
	}
}

namespace EntityStates
{
	/// <summary>A state that a body's state machine runs.</summary>
	public class EntityState
	{
	}

	public struct SerializableEntityStateType
	{
		public Type stateType { get; }

		public SerializableEntityStateType(Type stateType)
		{
			this.stateType = stateType;
		}
	}

	public enum InterruptPriority
	{
		Skill
	}
}

namespace EntityStates.Commando
{
	/// <summary>A dodge.</summary>
	public class DodgeState : EntityState
	{
	}
}
