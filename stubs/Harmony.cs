// Stand-in for HarmonyX's UnpatchSelf, over Lib.Harmony.
namespace HarmonyLib
{
	public static class HarmonyExtensions
	{
		public static void UnpatchSelf(this Harmony harmony) => harmony.UnpatchAll(harmony.Id);
	}
}
