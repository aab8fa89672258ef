// Stand-in for the one call of HarmonyX, the Harmony fork that the loader ships, that Lib.Harmony lacks.
namespace HarmonyLib;

public static class HarmonyXExtensions
{
    public static void PatchAll(this Harmony harmony, System.Type type) => harmony.CreateClassProcessor(type).Patch();
}
