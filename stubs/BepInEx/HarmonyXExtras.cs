// Stand-in for HarmonyX's two extras over Lib.Harmony (HarmonyX itself is not served): the
// [HarmonyWrapSafe] marker and Harmony.UnpatchSelf(). Lib.Harmony has no wrap-safe option, so a
// patch marked with it runs as a plain patch.
using System;

namespace HarmonyLib
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public sealed class HarmonyWrapSafeAttribute : Attribute { }

    public static class HarmonyXExtensions
    {
        // Removes every patch made under this instance's id, and no other.
        public static void UnpatchSelf(this Harmony harmony) => harmony.UnpatchAll(harmony.Id);
    }
}
