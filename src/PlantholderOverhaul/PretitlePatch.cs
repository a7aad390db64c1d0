/*
 * Replaces the pretitle screen's start with the mod's own loading. A Harmony prefix on
 * Pretitle.Start marks startup, loads the main localization table, shows a blackout overlay,
 * freezes time, and hands scene preloading to a coroutine.
 */
using HarmonyLib;
using pworld.Scripts.Extensions;
using UnityEngine;
using static UnityEngine.Object;
using PlantholderOverhaul.InGameUI;
using BepInEx.Configuration;
using static PlantholderOverhaul.Plugin;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Sirenix.Utilities;
using System;

namespace PlantholderOverhaul
{
    [HarmonyPatch(typeof(Pretitle), "Start")]
    public static class PretitlePatch
    {
        [HarmonyPrefix]
        public static bool PretitleStartPatch(Pretitle __instance)
        {
            is_startup = true;
            LocalizationPatch.LoadMainTable();

            CustomGameLoader.CreateBlackoutOverlay();

            // Останавливаем время и предзагружаем сцены
            Time.timeScale = 0f;
            // A config entry that is null counts as off, so both flags are false in that case.
            bool collectBiomeData = cfg_collectBiomeData is not null && cfg_collectBiomeData.Value;
            bool forceCollect = cfg_collectBiomeData_forced is not null && cfg_collectBiomeData_forced.Value;
            // The coroutine runs on the Pretitle instance, so it stops if that object is
            // destroyed.
            __instance.StartCoroutine(CustomGameLoader.PreloadScenes(__instance, collectBiomeData, forceCollect));
            return false; // Блокируем оригинал
        }
    }
}
