/*
 * Hooks two game methods with Harmony: a prefix on PointPinger's ping receiver stores the local
 * player's pings as a spawn position and forwards them to the airport menu if one exists, and a
 * postfix on the localization loader reloads the plugin's own text.
 */
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using Newtonsoft.Json;
using System.Linq;
using UnityEngine;
using Zorro.Core;

namespace PlantholderOverhaul
{
    [HarmonyPatch(typeof(PointPinger))]
    [HarmonyPatch("ReceivePoint_Rpc")]
    public static class PointPingerPatch
    {
        [HarmonyPrefix]
        public static void ReceivePointPrefix(Vector3 point, Vector3 hitNormal, PointPinger __instance)
        {
            if (__instance.character != Character.localCharacter)
            {
                return;
            }

            // A tenth of the hit normal lifts the stored point off the surface.
            Plugin.SpawnPosition = point + hitNormal/10.0f;

            AirportPatcher.menu?.PingPointerEvent(point);
        }
    }


    [HarmonyWrapSafe]
    [HarmonyPatch(typeof(LocalizedText), "LoadMainTable")]
    public static class LocalizationPatch
    {
        [HarmonyPostfix]
        public static void LoadMainTable()
        {
            Plugin.Log.LogDebug("Calling LoadLocalizedText from a patch");
            Plugin.LoadLocalizedText();
        }
    }
}
