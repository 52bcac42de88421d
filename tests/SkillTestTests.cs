using BepInEx;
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
			Assert.Empty(Chainloader.Load(typeof(SkillTest.SkillTest).Assembly));
		}
	}
}
