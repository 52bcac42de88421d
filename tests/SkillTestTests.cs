/*
 * Runs the chainloader and the example's setup, checking that the SkillTest plugin loads only with
 * its dependency and that two entries leave the expected skills and drivers.
 */
using BepInEx;
using EntityStates.Commando;
using RoR2;
using RoR2.CharacterAI;
using Xunit;

namespace Tests
{
	/// <summary>One test a job, run as the example runs it.</summary>
	public class SkillTestTests
	{
		[Fact]
		public void LoaderLoadsPluginOnlyWithItsDependency()
		{
			// Handed first, the plugin must wait for its dependency.
			Assert.Contains("com.beltanex.aitest", Chainloader.Load(typeof(SkillTest.SkillTest).Assembly, typeof(R2API.ApiPlugin).Assembly).Keys);
			// Without the API assembly, its dependency never loads, so nothing does.
			Assert.Empty(Chainloader.Load(typeof(SkillTest.SkillTest).Assembly));
		}

		[Fact]
		public void FirstEntryGivesSkillsAndDriversOnceAndEntryContinues()
		{
			// Two entered bodies show that the hooks pass control on to the game's method.
			Assert.Equal(2, Example.Program.EnterTwoPlayers().enteredBodies.Count);
			SkillLocator locator = BodyCatalog.FindBodyPrefab("LemurianBody").GetComponent<SkillLocator>();
			// GameContent.Load gives this body two skills, so four after two entries means they
			// were added for one entry only.
			Assert.Equal(4, locator.gameObject.GetComponents<GenericSkill>().Length);
			Assert.Equal(("Dash", typeof(DodgeState), 5f, locator.primary.stateMachine), (locator.utility.skillName, locator.utility.activationState.stateType, locator.utility.baseRechargeInterval, locator.utility.stateMachine));
			// Special reuses the bruiser's primary state; the struct compares by its stateType.
			Assert.Equal(("TripleFire", BodyCatalog.FindBodyPrefab("LemurianBruiserBody").GetComponent<SkillLocator>().primary.activationState, 10f), (locator.special.skillName, locator.special.activationState, locator.special.baseRechargeInterval));
			AISkillDriver[] drivers = ((SpawnCard)UnityEngine.Resources.Load("SpawnCards/CharacterSpawnCards/cscLemurian")).prefab.GetComponents<AISkillDriver>();
			// Two drivers come from GameContent.Load, and components keep their order of adding,
			// so indexes 2 and 3 are the added ones.
			Assert.Equal(4, drivers.Length);
			Assert.Equal((SkillSlot.Utility, 0f, 30f), (drivers[2].skillSlot, drivers[2].minDistance, drivers[2].maxDistance));
			Assert.Equal((SkillSlot.Special, 0f, 30f), (drivers[3].skillSlot, drivers[3].minDistance, drivers[3].maxDistance));
		}
	}
}
