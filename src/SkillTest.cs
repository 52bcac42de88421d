/*
 * Adds a dash and a triple-fire skill to the Lemurian enemy, with AI to use them. A Run hook fires
 * when players first enter a run and checks whether the Lemurian body prefab still lacks a utility
 * skill. If so, it adds two GenericSkill components, fills them in and assigns them to the utility
 * and special slots. It then adds two AISkillDriver components to the Lemurian spawn card's prefab
 * that trigger those slots. Prefab edits persist for the session, so the utility check makes the
 * setup happen once, and the original handler always runs afterwards.
 */
using BepInEx;
using UnityEngine;
using EntityStates.Commando;
using EntityStates;
using RoR2;

namespace SkillTest
{
	[BepInPlugin("com.beltanex.aitest", "AITest", "1.0.0")]
	[BepInDependency("com.bepis.r2api")]
	public class SkillTest : BaseUnityPlugin
    {
        /// <summary>
        /// Runs once when BepInEx loads the plugin, so the hook below is subscribed a single time
        /// and stays for the rest of the process.
        /// </summary>
        public void Awake()
        {
			On.RoR2.Run.HandlePlayerFirstEntryAnimation += (orig, self, body, spawnPosition, spawnRotation) =>
			{
				GameObject bodyPrefab = RoR2.BodyCatalog.FindBodyPrefab("LemurianBody");
				// The empty utility slot is the marker for an unmodified prefab. After the first
				// pass it is filled, so later runs skip the whole block and do not stack extra
				// components.
				if (!bodyPrefab.GetComponent<RoR2.SkillLocator>().utility)
				{
					bodyPrefab.AddComponent<RoR2.GenericSkill>();
					// Index 2 is the newly added component only if the body already had exactly
					// two GenericSkill components. The same holds for index 3 after the second
					// add.
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[2].skillName = "Dash";
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[2].baseRechargeInterval = 5f;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[2].baseMaxStock = 1;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[2].rechargeStock = 1;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[2].isBullets = false;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[2].shootDelay = 0.3f;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[2].beginSkillCooldownOnSkillEnd = false;
					// Both new skills use the primary skill's state machine, so the dash, triple
					// fire and primary share one machine. At Skill interrupt priority they compete
					// for it.
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[2].stateMachine = RoR2.BodyCatalog.FindBodyPrefab("LemurianBody").GetComponent<RoR2.SkillLocator>().primary.stateMachine;
					// The dash reuses the Commando's dodge state as its activation state.
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[2].activationState = new EntityStates.SerializableEntityStateType(typeof(EntityStates.Commando.DodgeState));
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[2].interruptPriority = EntityStates.InterruptPriority.Skill;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[2].isCombatSkill = true;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[2].noSprint = false;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[2].canceledFromSprinting = false;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[2].mustKeyPress = false;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[2].requiredStock = 1;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[2].stockToConsume = 1;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[2].hasExecutedSuccessfully = false;
					// The slot must be assigned after the fields are set, because the utility
					// check above depends on it.
					bodyPrefab.GetComponent<RoR2.SkillLocator>().utility = RoR2.BodyCatalog.FindBodyPrefab("LemurianBody").GetComponents<RoR2.GenericSkill>()[2];
					bodyPrefab.AddComponent<RoR2.GenericSkill>();
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[3].skillName = "TripleFire";
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[3].baseRechargeInterval = 10f;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[3].baseMaxStock = 1;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[3].rechargeStock = 1;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[3].isBullets = false;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[3].shootDelay = 0.3f;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[3].beginSkillCooldownOnSkillEnd = false;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[3].stateMachine = RoR2.BodyCatalog.FindBodyPrefab("LemurianBody").GetComponent<RoR2.SkillLocator>().primary.stateMachine;
					// The triple fire copies the activation state of the Lemurian Bruiser's
					// primary skill rather than defining its own state.
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[3].activationState = RoR2.BodyCatalog.FindBodyPrefab("LemurianBruiserBody").GetComponent<RoR2.SkillLocator>().primary.activationState;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[3].interruptPriority = EntityStates.InterruptPriority.Skill;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[3].isCombatSkill = true;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[3].noSprint = false;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[3].canceledFromSprinting = false;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[3].mustKeyPress = false;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[3].requiredStock = 1;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[3].stockToConsume = 1;
					bodyPrefab.GetComponents<RoR2.GenericSkill>()[3].hasExecutedSuccessfully = false;
					bodyPrefab.GetComponent<RoR2.SkillLocator>().special = RoR2.BodyCatalog.FindBodyPrefab("LemurianBody").GetComponents<RoR2.GenericSkill>()[3];
					// If the load returns null, the cast also yields null and the next line throws
					// NullReferenceException. A non-SpawnCard asset makes the cast throw
					// InvalidCastException.
					SpawnCard spawnCard = (SpawnCard)Resources.Load("SpawnCards/CharacterSpawnCards/cscLemurian");
					spawnCard.prefab.AddComponent<RoR2.CharacterAI.AISkillDriver>();
					spawnCard.prefab.AddComponent<RoR2.CharacterAI.AISkillDriver>();
					// As with skills, indexes 2 and 3 assume the prefab had two drivers before
					// these adds.
					spawnCard.prefab.GetComponents<RoR2.CharacterAI.AISkillDriver>()[2].requireSkillReady = true;
					spawnCard.prefab.GetComponents<RoR2.CharacterAI.AISkillDriver>()[2].skillSlot = SkillSlot.Utility;
					spawnCard.prefab.GetComponents<RoR2.CharacterAI.AISkillDriver>()[2].moveTargetType = RoR2.CharacterAI.AISkillDriver.TargetType.CurrentEnemy;
					spawnCard.prefab.GetComponents<RoR2.CharacterAI.AISkillDriver>()[2].minDistance = 0f;
					// The driver is eligible only when the current enemy is within 0 to 30 units,
					// in line of sight and aimed at.
					spawnCard.prefab.GetComponents<RoR2.CharacterAI.AISkillDriver>()[2].maxDistance = 30f;
					spawnCard.prefab.GetComponents<RoR2.CharacterAI.AISkillDriver>()[2].activationRequiresTargetLoS = true;
					spawnCard.prefab.GetComponents<RoR2.CharacterAI.AISkillDriver>()[2].activationRequiresAimConfirmation = true;
					spawnCard.prefab.GetComponents<RoR2.CharacterAI.AISkillDriver>()[3].requireSkillReady = true;
					spawnCard.prefab.GetComponents<RoR2.CharacterAI.AISkillDriver>()[3].skillSlot = SkillSlot.Special;
					spawnCard.prefab.GetComponents<RoR2.CharacterAI.AISkillDriver>()[3].moveTargetType = RoR2.CharacterAI.AISkillDriver.TargetType.CurrentEnemy;
					spawnCard.prefab.GetComponents<RoR2.CharacterAI.AISkillDriver>()[3].minDistance = 0f;
					spawnCard.prefab.GetComponents<RoR2.CharacterAI.AISkillDriver>()[3].maxDistance = 30f;
					spawnCard.prefab.GetComponents<RoR2.CharacterAI.AISkillDriver>()[3].activationRequiresTargetLoS = true;
					spawnCard.prefab.GetComponents<RoR2.CharacterAI.AISkillDriver>()[3].activationRequiresAimConfirmation = true;
				}
				// The original handler is called after the edits in every case, so the player's
				// entry behaviour is unchanged.
				orig(self, body, spawnPosition, spawnRotation);
			};
		}
	}
}
