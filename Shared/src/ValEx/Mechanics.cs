/*
 * Lets the portal activation range be set in config. Awake binds that setting, applies the
 * assembly's Harmony patches and subscribes a one-shot handler to the vanilla-prefab event; the
 * TeleportWorld Awake prefix then copies the setting into each portal, and the handler bumps the
 * shared module count.
 */
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using Jotunn;
using Jotunn.Managers;
using Jotunn.Utils;
using Shared;
using System;
using System.Reflection;
using UnityEngine;

namespace ValEx
{
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    [BepInDependency(Jotunn.Main.ModGuid)]
    [BepInDependency("TorraVex.ValEx")]
    [NetworkCompatibility(CompatibilityLevel.EveryoneMustHaveMod, VersionStrictness.Minor)]
    public class Mechanics : BaseUnityPlugin
    {
        public const string PluginGUID = "TorraVex.ValExMechanics";
        public const string PluginName = "ValheimExpanded: + Mechanics Module";
        public const string PluginVersion = "0.5.0";

        //CONFIG
            ///  GENERAL
        public static ConfigEntry<int> CE_TeleRange;

        private void Awake()
        {
            //GENERAL
            CE_TeleRange = API.New.ConfigBind("-1_Mechanics", "Teleport Range of Wooden Portals, in meters", 5, "Setting");

            // Patching comes after CE_TeleRange is bound, because the prefix reads its Value.
            Content.Patch_PortalRange();
            PrefabManager.OnVanillaPrefabsAvailable += Concept;
        }
        public static readonly Harmony patch_PortalRange = new Harmony("TorraVex.ValEx.TeleportRangeFix");
        private static class Content
        {
            public static void Patch_PortalRange()
            {
                patch_PortalRange.PatchAll();
            }
        }

        [HarmonyPatch(typeof(TeleportWorld), "Awake")]
        private class TeleportRangeFix
        {
            /// <summary>
            /// Harmony injects the private m_activationRange field by reference, so the assignment
            /// takes effect before the original Awake runs.
            /// </summary>
            private static void Prefix(ref float ___m_activationRange)
            {
                ___m_activationRange = CE_TeleRange.Value;
                Jotunn.Logger.LogInfo("Current Portal Range:  " + ___m_activationRange.ToString());

            }

        }
        private void Concept()
        {
            Core.ModuleCount++;
            // Unsubscribing keeps the count from rising again if the event fires more than once.
            PrefabManager.OnVanillaPrefabsAvailable -= Concept;
        }
    }
}
