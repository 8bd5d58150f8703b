/*
 * Builds configurable armor and weapon items across seventeen material tiers once the game's
 * vanilla prefabs are available. Awake binds the top-level switches and subscribes handlers to
 * PrefabManager.OnVanillaPrefabsAvailable; the handlers do the work later and each removes itself
 * so it runs once. Each handler walks tiers by slot, binding one config entry per tier and one per
 * tier-and-slot, and builds an item for every pair whose entries are on. The two "Toggle ALL"
 * switches force every tier and slot entry of their kind on. ContentEnabled and FeatureEnabled are
 * rebound on every loop pass, so they only ever hold the most recent entry.
 */
using BepInEx;
using BepInEx.Configuration;
using Jotunn.Utils;
using System.Collections.Generic;
using UnityEngine;
using Jotunn.Managers;
using Jotunn.Configs;
using Jotunn.Entities;

namespace ValEx
{
    /// <summary>
    /// The BepInDependency attributes make BepInEx load this plugin after Jotunn and the two named
    /// plugins, and skip it if any of them is missing. Jotunn's NetworkCompatibility with
    /// EveryoneMustHaveMod and Minor strictness makes both sides of a connection need this plugin
    /// with matching major and minor version.
    /// </summary>
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    [BepInDependency(Jotunn.Main.ModGuid)]
    [BepInDependency("TorraVex.ValEx")]
    [BepInDependency("TorraVex.ValExMaterials")]
    [NetworkCompatibility(CompatibilityLevel.EveryoneMustHaveMod, VersionStrictness.Minor)]
    public class Armaments : BaseUnityPlugin
    {
        /// <summary>
        /// Other plugins and the network check identify this plugin by PluginGUID, so changing it
        /// makes this count as a different plugin.
        /// </summary>
        public const string PluginGUID = "TorraVex.ValExArmaments";
        public const string PluginName = "ValheimExpanded: + Armaments Module";
        public const string PluginVersion = "0.5.0";

        /// <summary>
        /// These two switches are read only in Awake to decide which handlers get subscribed.
        /// Changing them after Awake has run does not alter what this session builds.
        /// </summary>
        public ConfigEntry<bool> ArmoursEnabled { get; set; }
        public ConfigEntry<bool> WeaponsEnabled { get; set; }
        /// <summary>
        /// The pregen switches are read inside the handler loops. When one is on, every tier and
        /// slot entry of that kind is set to true before it is tested, so the whole grid of that
        /// kind is built whatever the individual entries say.
        /// </summary>
        public ConfigEntry<bool> AllArmoursPregen { get; set; }
        public ConfigEntry<bool> AllWeaponsPregen { get; set; }
        /// <summary>
        /// Scratch slots reassigned for each tier (ContentEnabled) and each tier-and-slot pair
        /// (FeatureEnabled). The loops test only the entry just bound, so an earlier entry is never
        /// needed once the next one replaces it.
        /// </summary>
        public ConfigEntry<bool> ContentEnabled { get; set; }
        public ConfigEntry<bool> FeatureEnabled { get; set; }
        public List<string> FeaturesEnabled { get; set; }

        /// <summary>
        /// Only binds switches and subscribes handlers. All item building is deferred until
        /// OnVanillaPrefabsAvailable fires, so nothing is built at plugin load.
        /// </summary>
        private void Awake()
        {            
            // All four switches share the 00_PreGen section, whose 00 prefix puts it ahead of the
            // numbered tier sections such as 01_Wood in name order. They must be bound here,
            // before the checks below and before any handler reads them.
            AllArmoursPregen = API.New.ConfigBind<bool>("00_PreGen", "Toggle ALL Armors On/Off", false,
                "", true, false, "Settings");
            AllWeaponsPregen = API.New.ConfigBind<bool>("00_PreGen", "Toggle ALL Weapons On/Off", false,
                "", true, false, "Settings");
            ArmoursEnabled = API.New.ConfigBind<bool>("00_PreGen", "Enable Armors", false, 
                "", true, false, "Armor");
            WeaponsEnabled = API.New.ConfigBind<bool>("00_PreGen", "Enable Weapons", false,                 
                "", true, false, "Weapon");

            // Each enabled kind gets its own handler. With both switches off only Concept is
            // subscribed, and no armor or weapon entries are bound in this session.
            if (ArmoursEnabled.Value || WeaponsEnabled.Value)
            {
                if (ArmoursEnabled.Value)
                {
                    PrefabManager.OnVanillaPrefabsAvailable += ArmourContents;
                }
                if (WeaponsEnabled.Value)
                {
                    PrefabManager.OnVanillaPrefabsAvailable += WeaponContents;
                }
            }
            // Concept is subscribed whatever the switches say, so the module counter goes up even
            // when both kinds are disabled.
            PrefabManager.OnVanillaPrefabsAvailable += Concept;
        }
        private void Concept()
        {
            // Core.ModuleCount is a static counter shared with other code; this handler adds one
            // to it per load of this plugin.
            Core.ModuleCount++;
            // Unsubscribing inside the handler limits it to the first event, so a repeated
            // OnVanillaPrefabsAvailable would not count this module twice.
            PrefabManager.OnVanillaPrefabsAvailable -= Concept;
        }
        /// <summary>
        /// Walks 17 tiers by 5 slots, so with every entry on it builds 5 armors per tier and 85 in
        /// all. A tier's slot entries are bound only when that tier's own entry is on, so a
        /// disabled tier binds none of its five slot entries in this run.
        /// </summary>
        private void ArmourContents()
        {
            // Module is handed unchanged to every build as the fourth argument of WithConfigs.
            string Module = "_VE";
            // Order matters here: the index x picks both the section prefix (x + 1) and the
            // PieceName list in the if chain below. Inserting a name would shift every later
            // tier's number and piece choice.
            List<string> SetName = new List<string>{
                "Wood",
                "Stone",
                "Flint",
                "Bone",
                "Primal",
                "Bronze",
                "Abyssal",
                "Iron",
                "Ancient",
                "Silver",
                "Fang",
                "Blackmetal",
                "Needle",
                "Titanium",
                "Steel",
                "Fromyr",
                "Flamyr"
            };
            // SlotName and PieceName are read at the same index y, so the two lists must keep the
            // same order and length.
            List<string> SlotName = new List<string> {
                "Helmet",
                "Belt",
                "Cape",
                "Chest",
                "Legs"
            };
            // This starting list is overwritten by the if chain before it is read for tiers 0 to
            // 16. The variable lives across loop passes, so a tier added past 16 would reuse
            // whatever list was assigned last.
            List<string> PieceName = new List<string> {
                "HelmetDrake",
                "BeltStrength",
                "CapeLinen",
                "ArmorIronChest",
                "ArmorBronzeLegs"
            };

            // SetNumber zero-pads the set number to two digits so sections sort in tier order. For
            // example, x = 0 gives "01_Wood" and x = 16 gives "17_Flamyr". The padding only covers
            // up to 99 sets.
            for (int x = 0; x < SetName.Count; x++)
            {
                string SetNumber;
                if ((x + 1) < 10)
                {
                    SetNumber = string.Format("0{0}", x + 1);
                }
                else
                {
                    SetNumber = string.Format("{0}", x + 1);
                }
                // Per-tier switch in a section such as "01_Wood". It gates the whole slot loop for
                // that tier.
                ContentEnabled = API.New.ConfigBind<bool>($"{SetNumber}_{SetName[x]}", "Generate Armor Set", false,
                    "", true, false, "Armor");
                // Assigning Value rather than relying on the default makes the pregen switch
                // override whatever is stored for this tier.
                if (AllArmoursPregen.Value) { ContentEnabled.Value = true; }

                if (ContentEnabled.Value == true)
                {
                    for (int y = 0; y < SlotName.Count; y++)
                    {
                        // SlotNumber is formatted like SetNumber but nothing reads it. The piece
                        // sections use the slot name instead, for example "01_Wood.Helmet".
                        string SlotNumber;
                        if ((y + 1) < 10)
                        {
                            SlotNumber = string.Format("0{0}", y + 1);
                        }
                        else
                        {
                            SlotNumber = string.Format("{0}", y + 1);
                        }
                        // The section joins tier and slot; for example x = 7, y = 3 gives
                        // "08_Iron.Chest".
                        FeatureEnabled = API.New.ConfigBind<bool>($"{SetNumber}_{SetName[x]}.{SlotName[y]}", "Generate Armor", false,
                            "", true, false, "Armor");
                        // Same override as the tier entry: with pregen on, every slot is treated
                        // as enabled regardless of its stored value.
                        if (AllArmoursPregen.Value) { FeatureEnabled.Value = true; }

                        if (FeatureEnabled.Value == true)
                        {
                            // The list is chosen by tier and then indexed by slot. For x = 7 and y
                            // = 3 the chain picks the x == 7 list, and PieceName[3] is
                            // "ArmorBronzeChest". Tiers that share a list, such as 0 to 2, get the
                            // same piece names.
                            if (x == 0) { PieceName = new List<string> { "HelmetLeather", "BeltStrength", "CapeDeerHide", "ArmorLeatherChest", "ArmorLeatherLegs" }; }
                            if (x == 1) { PieceName = new List<string> { "HelmetLeather", "BeltStrength", "CapeDeerHide", "ArmorLeatherChest", "ArmorLeatherLegs" }; }
                            if (x == 2) { PieceName = new List<string> { "HelmetLeather", "BeltStrength", "CapeDeerHide", "ArmorLeatherChest", "ArmorLeatherLegs" }; }
                            if (x == 3) { PieceName = new List<string> { "HelmetTrollLeather", "BeltStrength", "CapeDeerHide", "ArmorTrollLeatherChest", "ArmorTrollLeatherLegs" }; }
                            if (x == 4) { PieceName = new List<string> { "HelmetTrollLeather", "BeltStrength", "CapeTrollHide", "ArmorTrollLeatherChest", "ArmorTrollLeatherLegs" }; }
                            if (x == 5) { PieceName = new List<string> { "HelmetTrollLeather", "BeltStrength", "CapeTrollHide", "ArmorTrollLeatherChest", "ArmorTrollLeatherLegs" }; }
                            if (x == 6) { PieceName = new List<string> { "HelmetBronze", "BeltStrength", "CapeTrollHide", "ArmorBronzeChest", "ArmorBronzeLegs" }; }
                            if (x == 7) { PieceName = new List<string> { "HelmetBronze", "BeltStrength", "CapeTrollHide", "ArmorBronzeChest", "ArmorBronzeLegs" }; }
                            if (x == 8) { PieceName = new List<string> { "HelmetBronze", "BeltStrength", "CapeLinen", "ArmorBronzeChest", "ArmorBronzeLegs" }; }
                            if (x == 9) { PieceName = new List<string> { "HelmetIron", "BeltStrength", "CapeLinen", "ArmorIronChest", "ArmorIronLegs" }; }
                            if (x == 10) { PieceName = new List<string> { "HelmetIron", "BeltStrength", "CapeLinen", "ArmorIronChest", "ArmorIronLegs" }; }
                            if (x == 11) { PieceName = new List<string> { "HelmetIron", "BeltStrength", "CapeLinen", "ArmorIronChest", "ArmorIronLegs" }; }
                            if (x == 12) { PieceName = new List<string> { "HelmetDrake", "BeltStrength", "CapeLinen", "ArmorWolfChest", "ArmorWolfLegs" }; }
                            if (x == 13) { PieceName = new List<string> { "HelmetDrake", "BeltStrength", "CapeWolf", "ArmorWolfChest", "ArmorWolfLegs" }; }
                            if (x == 14) { PieceName = new List<string> { "HelmetDrake", "BeltStrength", "CapeWolf", "ArmorWolfChest", "ArmorWolfLegs" }; }
                            if (x == 15) { PieceName = new List<string> { "HelmetPadded", "BeltStrength", "CapeWolf", "ArmorPaddedCuirass", "ArmorPaddedGreaves" }; }
                            if (x == 16) { PieceName = new List<string> { "HelmetPadded", "BeltStrength", "CapeWolf", "ArmorPaddedCuirass", "ArmorPaddedGreaves" }; }
                            // Building the item with WithConfigs is what creates and registers it.
                            new API.New.Armor()
                                 .WithConfigs(SetName[x], SlotName[y], PieceName[y], Module, SetNumber, true);
                        }
                    }
                }
            }

            // Reached only after every tier has been visited, so the handler runs to completion
            // once and is never rerun by a later event.
            PrefabManager.OnVanillaPrefabsAvailable -= ArmourContents;
        }
        
        /// <summary>
        /// Same grid walk as ArmourContents, but over 12 weapon and tool slots. With every entry on
        /// it builds 17 × 12 = 204 weapons. The keys here are "Generate Set Configs" and "Generate
        /// Weapon Configs", while the section names follow the same tier and tier.slot pattern.
        /// </summary>
        private void WeaponContents()
        {
            string Module = "_VE";
            List<string> SetName = new List<string>{
                "Wood",
                "Stone",
                "Flint",
                "Bone",
                "Primal",
                "Bronze",
                "Abyssal",
                "Iron",
                "Ancient",
                "Silver",
                "Fang",
                "Blackmetal",
                "Needle",
                "Titanium",
                "Steel",
                "Fromyr",
                "Flamyr"
            };
            // Index y pairs each slot with the entry at the same position in PieceName, so Sword
            // is index 7 in both lists.
            List<string> SlotName = new List<string> {
                "Atgeir",
                "Bow",
                "Club",
                "Knife",
                "Mace",
                "Sledge",
                "Spear",
                "Sword",
                "Shield",
                "ShieldTower",
                "Axe",
                "Pickaxe"
            };
            // As in ArmourContents, this initial list is replaced by the if chain before it is
            // read for any tier from 0 to 16.
            List<string> PieceName = new List<string> {
                "AtgeirIron",
                "BowFineWood",
                "Club",
                "KnifeChitin",
                "MaceIron",
                "SledgeIron",
                "SpearBronze",                
                "SwordSilver",
                "ShieldBanded",
                "ShieldIronTower",
                "AxeIron",
                "PickaxeIron"
            };

            // Tier numbering matches ArmourContents, so a weapon tier gets the same two-digit
            // prefix as the armor tier at the same index.
            for (int x = 0; x < SetName.Count; x++)
            {
                string SetNumber;
                if ((x + 1) < 10)
                {
                    SetNumber = string.Format("0{0}", x + 1);
                }
                else
                {
                    SetNumber = string.Format("{0}", x + 1);
                }
                ContentEnabled = API.New.ConfigBind<bool>($"{SetNumber}_{SetName[x]}", "Generate Set Configs", false,
                    "", true, false, "Weapon");
                // Forcing Value to true makes the weapon pregen switch override any stored choice
                // for this tier.
                if (AllWeaponsPregen.Value) { ContentEnabled.Value = true; }

                if (ContentEnabled.Value == true)
                {
                    for (int y = 0; y < SlotName.Count; y++)
                    {
                        string SlotNumber;
                        if ((y + 1) < 10)
                        {
                            SlotNumber = string.Format("0{0}", y + 1);
                        }
                        else
                        {
                            SlotNumber = string.Format("{0}", y + 1);
                        }
                        // Slot entries are bound only inside this branch. A tier whose entry is
                        // off binds none of its 12 slot entries in this run.
                        FeatureEnabled = API.New.ConfigBind<bool>($"{SetNumber}_{SetName[x]}.{SlotName[y]}", "Generate Weapon Configs", false,
                            "", true, false, "Weapon");
                        if (AllWeaponsPregen.Value) { FeatureEnabled.Value = true; }

                        if (FeatureEnabled.Value == true)
                        {
                            // For example, x = 10 (Fang) and y = 7 (Sword) pick the x == 10 list,
                            // whose index 7 is "SwordSilver", under section "11_Fang.Sword".
                            if (x == 0) {
                                PieceName = new List<string> { "AtgeirBronze", "Bow", "Club", "KnifeFlint", "MaceBronze", "SledgeStagbreaker", "SpearFlint", "SwordBronze", "ShieldWood", "ShieldWoodTower", "AxeStone", "PickaxeStone" }; }
                            if (x == 1) {
                                PieceName = new List<string> { "AtgeirBronze", "Bow", "Club", "KnifeFlint", "MaceBronze", "SledgeStagbreaker", "SpearFlint", "SwordBronze", "ShieldWood", "ShieldWoodTower", "AxeStone", "PickaxeStone" }; }
                            if (x == 2) {
                                PieceName = new List<string> { "AtgeirBronze", "Bow", "Club", "KnifeFlint", "MaceBronze", "SledgeStagbreaker", "SpearFlint", "SwordBronze", "ShieldBronzeBuckler", "ShieldWoodTower", "AxeStone", "PickaxeStone" }; }
                            if (x == 3) {
                                PieceName = new List<string> { "AtgeirBronze", "Bow", "Club", "KnifeCopper", "MaceBronze", "SledgeStagbreaker", "SpearFlint", "SwordBronze", "ShieldBronzeBuckler", "ShieldWoodTower", "AxeFlint", "PickaxeStone" }; }
                            if (x == 4) {
                                PieceName = new List<string> { "AtgeirBronze", "BowFineWood", "Club", "KnifeCopper", "MaceBronze", "SledgeStagbreaker", "SpearWolfFang", "SwordBronze", "ShieldBronzeBuckler", "ShieldWoodTower", "AxeFlint", "PickaxeStone" };}
                            if (x == 5) {
                                PieceName = new List<string> { "AtgeirBronze", "BowFineWood", "Club", "KnifeCopper", "MaceBronze", "SledgeStagbreaker", "SpearWolfFang", "SwordBronze", "ShieldBanded", "ShieldWoodTower", "AxeFlint", "PickaxeStone" }; }
                            if (x == 6) {
                                PieceName = new List<string> { "AtgeirIron", "BowFineWood", "Club", "KnifeCopper", "MaceIron", "SledgeStagbreaker", "SpearWolfFang", "SwordIron", "ShieldBanded", "ShieldIronTower", "AxeBronze", "PickaxeAntler" }; }
                            if (x == 7) {
                                PieceName = new List<string> { "AtgeirIron", "BowFineWood", "Club", "KnifeCopper", "MaceIron", "SledgeStagbreaker", "SpearWolfFang", "SwordIron", "ShieldBanded", "ShieldIronTower", "AxeBronze", "PickaxeAntler" };}
                            if (x == 8) {
                                PieceName = new List<string> { "AtgeirIron", "BowHuntsman", "Club", "KnifeChitin", "MaceIron", "SledgeStagbreaker", "SpearBronze", "SwordIron", "ShieldIronSquare", "ShieldIronTower", "AxeBronze", "PickaxeAntler" };}
                            if (x == 9) {
                                PieceName = new List<string> { "AtgeirIron", "BowHuntsman", "Club", "KnifeChitin", "MaceIron", "SledgeIron", "SpearBronze", "SwordIron", "ShieldIronSquare", "ShieldIronTower", "AxeBronze", "PickaxeBronze" }; }
                            if (x == 10) {
                                PieceName = new List<string> { "AtgeirIron", "BowHuntsman", "Club", "KnifeChitin", "MaceSilver", "SledgeIron", "SpearBronze", "SwordSilver", "ShieldIronSquare", "ShieldIronTower", "AxeBronze", "PickaxeBronze" }; }
                            if (x == 11) {
                                PieceName = new List<string> { "AtgeirIron", "BowHuntsman", "Club", "KnifeChitin", "MaceSilver", "SledgeIron", "SpearBronze", "SwordSilver", "ShieldSilver", "ShieldIronTower", "AxeBronze", "PickaxeAntler" }; }
                            if (x == 12) {
                                PieceName = new List<string> { "AtgeirBlackmetal", "BowHuntsman", "Club", "KnifeChitin", "MaceSilver", "SledgeIron", "SpearBronze", "SwordSilver", "ShieldSilver", "ShieldBlackmetalTower", "AxeIron", "PickaxeBronze" }; }
                            if (x == 13) {
                                PieceName = new List<string> { "AtgeirBlackmetal", "BowDraugrFang", "Club", "KnifeBlackMetal", "MaceSilver", "SledgeIron", "SpearBronze", "SwordSilver", "ShieldSilver", "ShieldBlackmetalTower", "AxeIron", "PickaxeIron" }; }
                            if (x == 14) {
                                PieceName = new List<string> { "AtgeirBlackmetal", "BowDraugrFang", "Club", "KnifeBlackMetal", "MaceNeedle", "SledgeIron", "SpearElderbark", "SwordBlackmetal", "ShieldKnight", "ShieldBlackmetalTower", "AxeIron", "PickaxeIron" }; }
                            if (x == 15) {
                                PieceName = new List<string> { "AtgeirBlackmetal", "BowDraugrFang", "Club", "KnifeBlackMetal", "MaceNeedle", "SledgeIron", "SpearElderbark", "SwordBlackmetal", "ShieldBlackmetal", "ShieldSerpentscale", "AxeBlackMetal", "PickaxeIron" }; }
                            if (x == 16) {
                                PieceName = new List<string> { "AtgeirBlackmetal", "BowDraugrFang", "Club", "KnifeBlackMetal", "MaceNeedle", "SledgeIron", "SpearElderbark", "SwordBlackmetal", "ShieldBlackmetal", "ShieldSerpentscale", "AxeBlackMetal", "PickaxeIron" }; }

                            // The built weapon is not kept in a variable, so nothing else in this
                            // class refers to it afterward.
                            new API.New.Weapon()
                                .WithConfigs(SetName[x], SlotName[y], PieceName[y], Module, SetNumber, true);
                        }
                    }
                }
            }           
            // Removed only after the full tier walk, matching the run-once pattern of the other
            // handlers.
            PrefabManager.OnVanillaPrefabsAvailable -= WeaponContents;
        }

        /// <summary>
        /// Walks the same 17 tiers as WeaponContents. Here the pregen switch is passed in as each
        /// entry's default instead of overwriting the value after binding.
        /// </summary>
        private void WeaponMaterials()
        {
            string Module = "_VE";
            List<string> SetName = new List<string>{
                "Wood",
                "Stone",
                "Flint",
                "Bone",
                "Primal",
                "Bronze",
                "Abyssal",
                "Iron",
                "Ancient",
                "Silver",
                "Fang",
                "Blackmetal",
                "Needle",
                "Titanium",
                "Steel",
                "Fromyr",
                "Flamyr"
            };
            List<string> SlotName = new List<string> {
                "Atgeir",
                "Battleaxe",
                "Bow",
                "Club",
                "Knife",
                "Mace",
                "Sledge",
                "Spear",
                "Sword",
                "Shield",
                "ShieldTower",
                "Axe",
                "Pickaxe"
            };
            List<string> PieceName = new List<string> {
                "AtgeirIron",
                "BowFineWood",
                "Club",
                "KnifeChitin",
                "MaceIron",
                "SledgeIron",
                "SpearBronze",                
                "SwordSilver",
                "ShieldBanded",
                "ShieldIronTower",
                "AxeIron",
                "PickaxeIron"
            };

            for (int x = 0; x < SetName.Count; x++)
            {
                string SetNumber;
                if ((x + 1) < 10)
                {
                    SetNumber = string.Format("0{0}", x + 1);
                }
                else
                {
                    SetNumber = string.Format("{0}", x + 1);
                }
                // Only the default comes from AllWeaponsPregen. Nothing afterward forces the
                // value, so the bound value alone decides whether this tier's slots are visited.
                ContentEnabled = API.New.ConfigBind<bool>($"{SetNumber}_{SetName[x]}", "Generate Set Configs", AllWeaponsPregen.Value,
                    "", true, false, "Weapon");

                if (ContentEnabled.Value == true)
                {
                    for (int y = 0; y < SlotName.Count; y++)
                    {
                        string SlotNumber;
                        if ((y + 1) < 10)
                        {
                            SlotNumber = string.Format("0{0}", y + 1);
                        }
                        else
                        {
                            SlotNumber = string.Format("{0}", y + 1);
                        }
                        // Section example: x = 0, y = 0 gives "01_Wood.Atgeir". As with the tier
                        // entry, the pregen switch supplies only the default.
                        FeatureEnabled = API.New.ConfigBind<bool>($"{SetNumber}_{SetName[x]}.{SlotName[y]}", "Generate Weapon Configs", AllWeaponsPregen.Value,
                            "", true, false, "Weapon");

                        if (FeatureEnabled.Value == true)
                        {
                            if (x == 0) {
                                PieceName = new List<string> { "AtgeirBronze", "Bow", "Club", "KnifeFlint", "MaceBronze", "SledgeStagbreaker", "SpearFlint", "SwordBronze", "ShieldWood", "ShieldWoodTower", "AxeStone", "PickaxeStone" }; }
                            if (x == 1) {
                                PieceName = new List<string> { "AtgeirBronze", "Bow", "Club", "KnifeFlint", "MaceBronze", "SledgeStagbreaker", "SpearFlint", "SwordBronze", "ShieldWood", "ShieldWoodTower", "AxeStone", "PickaxeStone" }; }
                            if (x == 2) {
                                PieceName = new List<string> { "AtgeirBronze", "Bow", "Club", "KnifeFlint", "MaceBronze", "SledgeStagbreaker", "SpearFlint", "SwordBronze", "ShieldBronzeBuckler", "ShieldWoodTower", "AxeStone", "PickaxeStone" }; }
                            if (x == 3) {
                                PieceName = new List<string> { "AtgeirBronze", "Bow", "Club", "KnifeCopper", "MaceBronze", "SledgeStagbreaker", "SpearFlint", "SwordBronze", "ShieldBronzeBuckler", "ShieldWoodTower", "AxeFlint", "PickaxeStone" }; }
                            if (x == 4) {
                                PieceName = new List<string> { "AtgeirBronze", "BowFineWood", "Club", "KnifeCopper", "MaceBronze", "SledgeStagbreaker", "SpearWolfFang", "SwordBronze", "ShieldBronzeBuckler", "ShieldWoodTower", "AxeFlint", "PickaxeStone" };}
                            if (x == 5) {
                                PieceName = new List<string> { "AtgeirBronze", "BowFineWood", "Club", "KnifeCopper", "MaceBronze", "SledgeStagbreaker", "SpearWolfFang", "SwordBronze", "ShieldBanded", "ShieldWoodTower", "AxeFlint", "PickaxeStone" }; }
                            if (x == 6) {
                                PieceName = new List<string> { "AtgeirIron", "BowFineWood", "Club", "KnifeCopper", "MaceIron", "SledgeStagbreaker", "SpearWolfFang", "SwordIron", "ShieldBanded", "ShieldIronTower", "AxeBronze", "PickaxeAntler" }; }
                            if (x == 7) {
                                PieceName = new List<string> { "AtgeirIron", "BowFineWood", "Club", "KnifeCopper", "MaceIron", "SledgeStagbreaker", "SpearWolfFang", "SwordIron", "ShieldBanded", "ShieldIronTower", "AxeBronze", "PickaxeAntler" };}
                            if (x == 8) {
                                PieceName = new List<string> { "AtgeirIron", "BowHuntsman", "Club", "KnifeChitin", "MaceIron", "SledgeStagbreaker", "SpearBronze", "SwordIron", "ShieldIronSquare", "ShieldIronTower", "AxeBronze", "PickaxeAntler" };}
                            if (x == 9) {
                                PieceName = new List<string> { "AtgeirIron", "BowHuntsman", "Club", "KnifeChitin", "MaceIron", "SledgeIron", "SpearBronze", "SwordIron", "ShieldIronSquare", "ShieldIronTower", "AxeBronze", "PickaxeBronze" }; }
                            if (x == 10) {
                                PieceName = new List<string> { "AtgeirIron", "BowHuntsman", "Club", "KnifeChitin", "MaceSilver", "SledgeIron", "SpearBronze", "SwordSilver", "ShieldIronSquare", "ShieldIronTower", "AxeBronze", "PickaxeBronze" }; }
                            if (x == 11) {
                                PieceName = new List<string> { "AtgeirIron", "BowHuntsman", "Club", "KnifeChitin", "MaceSilver", "SledgeIron", "SpearBronze", "SwordSilver", "ShieldSilver", "ShieldIronTower", "AxeBronze", "PickaxeAntler" }; }
                            if (x == 12) {
                                PieceName = new List<string> { "AtgeirBlackmetal", "BowHuntsman", "Club", "KnifeChitin", "MaceSilver", "SledgeIron", "SpearBronze", "SwordSilver", "ShieldSilver", "ShieldBlackmetalTower", "AxeIron", "PickaxeBronze" }; }
                            if (x == 13) {
                                PieceName = new List<string> { "AtgeirBlackmetal", "BowDraugrFang", "Club", "KnifeBlackMetal", "MaceSilver", "SledgeIron", "SpearBronze", "SwordSilver", "ShieldSilver", "ShieldBlackmetalTower", "AxeIron", "PickaxeIron" }; }
                            if (x == 14) {
                                PieceName = new List<string> { "AtgeirBlackmetal", "BowDraugrFang", "Club", "KnifeBlackMetal", "MaceNeedle", "SledgeIron", "SpearElderbark", "SwordBlackmetal", "ShieldKnight", "ShieldBlackmetalTower", "AxeIron", "PickaxeIron" }; }
                            if (x == 15) {
                                PieceName = new List<string> { "AtgeirBlackmetal", "BowDraugrFang", "Club", "KnifeBlackMetal", "MaceNeedle", "SledgeIron", "SpearElderbark", "SwordBlackmetal", "ShieldBlackmetal", "ShieldSerpentscale", "AxeBlackMetal", "PickaxeIron" }; }
                            if (x == 16) {
                                PieceName = new List<string> { "AtgeirBlackmetal", "BowDraugrFang", "Club", "KnifeBlackMetal", "MaceNeedle", "SledgeIron", "SpearElderbark", "SwordBlackmetal", "ShieldBlackmetal", "ShieldSerpentscale", "AxeBlackMetal", "PickaxeIron" }; }
                            // Uses the same argument order as WeaponContents: tier name, slot
                            // name, chosen piece name, module tag "_VE", two-digit tier number and
                            // true.
                            new API.New.Weapon()
                                .WithConfigs(SetName[x], SlotName[y], PieceName[y], Module, SetNumber, true);
                        }
                    }
                }
            }
        }
    }
}
