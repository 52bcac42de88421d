using BepInEx;

namespace Example
{
	/// <summary>Does the host's part: loads the plugins.</summary>
	public static class Program
	{
		public static void Main()
		{
			Chainloader.Load(typeof(R2API.ApiPlugin).Assembly, typeof(SkillTest.SkillTest).Assembly);
		}
	}
}
