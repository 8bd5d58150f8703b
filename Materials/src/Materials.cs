/*
 * Registers this module's optional crafting materials and glass building pieces once Jotunn
 * reports that vanilla prefabs are available. Awake hooks two handlers onto that one event:
 * Concept binds five boolean settings into static properties, and Features reads them to decide
 * which item groups and build pieces to create. Concept has to run first, because Features
 * dereferences the properties Concept assigns. Each handler removes itself from the event after it
 * runs, so a later raise of the event registers nothing twice.
 */
using System;
using BepInEx;
using BepInEx.Configuration;
using Jotunn.Configs;
using Jotunn.Entities;
using Jotunn.Managers;
using Jotunn.Utils;
using ValEx;
using static ValEx.API;
using static ValEx.API.New;

namespace ValEx
{
    /// <summary>
    /// The plugin will not load without the core ValEx plugin, and the network attribute requires
    /// every connected peer to have this module at a matching minor version.
    /// </summary>
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    [BepInDependency(Jotunn.Main.ModGuid)]
    [BepInDependency("TorraVex.ValEx", BepInDependency.DependencyFlags.HardDependency)]
    [NetworkCompatibility(CompatibilityLevel.EveryoneMustHaveMod, VersionStrictness.Minor)]
    public class Materials : BaseUnityPlugin
    {
        /// <summary>
        /// This identifier appears in the BepInPlugin attribute above and is separate from the
        /// "TorraVex.ValEx" core identifier named in the hard dependency.
        /// </summary>
        public const string PluginGUID = "TorraVex.ValExMaterials";
        public const string PluginName = "ValheimExpanded: + Materials Module";
        public const string PluginVersion = "0.5.0";

        /// <summary>
        /// These five settings are null until Concept assigns them. Features reads their Value, so
        /// reading them any earlier throws a NullReferenceException.
        /// </summary>
        public static ConfigEntry<bool> EssencesEnabled { get; set; }
        public static ConfigEntry<bool> GlassEnabled { get; set; }
        public static ConfigEntry<bool> MetalsEnabled { get; set; }
        public static ConfigEntry<bool> ScalesEnabled { get; set; }
        public static ConfigEntry<bool> CoinsEnabled { get; set; }
		

        /// <summary>
        /// Awake only subscribes the handlers and creates no content, because vanilla prefabs are
        /// not available yet.
        /// </summary>
        private void Awake()
        {
            // Concept is added before Features. A multicast delegate calls its handlers in the
            // order they were added, so the settings exist by the time Features reads them.
            PrefabManager.OnVanillaPrefabsAvailable += Content.Concept;
            PrefabManager.OnVanillaPrefabsAvailable += Content.Features;
        }

        /// <summary>
        /// This nested static class holds the event handlers. It shares the outer class's static
        /// settings, which Concept writes and Features reads.
        /// </summary>
        public static class Content
        {
            /// <summary>
            /// Counts this module in the core plugin and binds its settings. It runs once, because
            /// it removes itself from the event at the end.
            /// </summary>
            public static void Concept()
            {
                // This counter lives in the core ValEx plugin. Running Concept a second time would
                // count this module twice, which is one reason it unsubscribes below.
                Core.ModuleCount += 1;

                // All five settings share the "01_Materials" section. Each passes true and
                // "Setting", and only the key name differs between them.
                EssencesEnabled = API.New.ConfigBind("01_Materials", "Essences", true, "Setting");
                GlassEnabled = API.New.ConfigBind("01_Materials", "Glass", true, "Setting");
                MetalsEnabled = API.New.ConfigBind("01_Materials", "Metals", true, "Setting");
                ScalesEnabled = API.New.ConfigBind("01_Materials", "Scales", true, "Setting");
                CoinsEnabled = API.New.ConfigBind("01_Materials", "Coins", true, "Setting");
				
                // Removing the handler stops it from running on any later raise of the event.
                PrefabManager.OnVanillaPrefabsAvailable -= Concept;
            }
			
			/// <summary>
			/// Creates item recipes in five groups, each group behind its own setting, and then
			/// creates the glass build pieces. The recipes name one another through suffixed names,
			/// so some groups depend on items that another group registers.
			/// </summary>
			public static void Features()
			{
                // Both essences are registered only here. The Metals, Scales and Coins recipes
                // that need "EssenceFromyr_VE" or "EssenceFlamyr_VE" refer to items that exist
                // only when this setting is on.
                if (EssencesEnabled.Value)
                {
                    // The names other recipes require follow the pattern first argument + second
                    // argument + suffix. For example, "Essence" + "Fromyr" + "_VE" gives
                    // "EssenceFromyr_VE", which this recipe itself requires and which the next
                    // line registers.
                    new BasicItem().WithConfigs("Essence", "Flamyr", "AncientSeed", 1, "piece_artisanstation", 1, "_VE", true, 0, true, new RequirementConfig { Item = "TrophyGoblinKing", Amount = 5 }, new RequirementConfig {Item = "EssenceFromyr_VE", Amount = 5});
                    // Unlike the Flamyr essence, this one requires only the boss drop, so it is
                    // the root of the essence chain.
                    new BasicItem().WithConfigs("Essence", "Fromyr", "AncientSeed", 1, "piece_artisanstation", 1, "_VE", true, 0, true, new RequirementConfig { Item = "YagluthDrop", Amount = 5 });
                }

                // This block registers only the materials. The glass build pieces are created in a
                // second block further down, after all the other item groups.
                if (GlassEnabled.Value)
                {
                    // With an empty prefix, only the middle name and the suffix remain. So "Slag"
                    // + "Glass" + "_VE" is the "SlagGlass_VE" that the next recipe requires.
                    new BasicItem().WithConfigs("Slag", "Glass", "Flint", 1, "piece_stonecutter", 3, "_VE", true, 0, true, new RequirementConfig { Item = "Stone", Amount = 2 }, new RequirementConfig { Item = "Resin", Amount = 2 });
                    // With an empty prefix, this yields "Glass_VE". Every glass build piece below
                    // names "Glass_VE" as its material.
                    new BasicItem().WithConfigs("", "Glass", "Iron", 1, "piece_stonecutter", 1, "_VE", true, 0, true, new RequirementConfig { Item = "SlagGlass_VE", Amount = 2 });
                }

                // The metals form a chain in which each one consumes the previous: HeatedIron_VE,
                // then Titanium_VE, then Steel_VE, then Fromyr_VE, then Flamyr_VE. The number
                // after the station name rises 3, 4, 5 across the forge steps.
                if (MetalsEnabled.Value)
                {
                    // This recipe is the base of the chain and uses only vanilla materials.
                    new BasicItem().WithConfigs("", "HeatedIron", "Iron", 1, "forge", 3, "_VE", true, 0, true, new RequirementConfig { Item = "Iron", Amount = 2 }, new RequirementConfig { Item = "Coal", Amount = 4 });
                    new BasicItem().WithConfigs("", "Titanium", "Iron", 1, "forge", 4, "_VE", true, 0, true, new RequirementConfig { Item = "HeatedIron_VE", Amount = 2 }, new RequirementConfig { Item = "IronScrap", Amount = 2 });
                    new BasicItem().WithConfigs("", "Steel", "Iron", 1, "forge", 5, "_VE", true, 0, true, new RequirementConfig { Item = "Titanium_VE", Amount = 1 }, new RequirementConfig { Item = "IronScrap", Amount = 2 }, new RequirementConfig { Item = "Resin", Amount = 2 });
                    // This recipe requires "EssenceFromyr_VE" from the Essences group as well as
                    // Steel_VE from this chain.
                    new BasicItem().WithConfigs("", "Fromyr", "Iron", 1, "piece_artisanstation", 1, "_VE", true, 0, true, new RequirementConfig { Item = "Steel_VE", Amount = 1 }, new RequirementConfig { Item = "Silver", Amount = 4 }, new RequirementConfig { Item = "FreezeGland", Amount = 2 }, new RequirementConfig { Item = "EssenceFromyr_VE", Amount = 4 } );
                    // This recipe needs both the previous link, Fromyr_VE, and "EssenceFlamyr_VE"
                    // from the Essences group.
                    new BasicItem().WithConfigs("", "Flamyr", "Iron", 1, "piece_artisanstation", 1, "_VE", true, 0, true, new RequirementConfig { Item = "Steel_VE", Amount = 1 }, new RequirementConfig { Item = "Fromyr_VE", Amount = 1 }, new RequirementConfig { Item = "HeatedIron_VE", Amount = 2 }, new RequirementConfig { Item = "EssenceFlamyr_VE", Amount = 4 } );
                }
                // Every scale recipe here uses the forge and consumes one SerpentScale. The scales
                // differ only in the other material they require.
                if (ScalesEnabled.Value)
                {
                    // This recipe requires "Steel_VE", which is registered only under
                    // MetalsEnabled.
                    new BasicItem().WithConfigs("Scale", "Bone", "SerpentScale", 1, "forge", 5, "_VE", true, 0, true, new RequirementConfig { Item = "Steel_VE", Amount = 2 }, new RequirementConfig { Item = "SerpentScale", Amount = 1 });
                    new BasicItem().WithConfigs("Scale", "Bronze", "SerpentScale", 1, "forge", 5, "_VE", true, 0, true, new RequirementConfig { Item = "Bronze", Amount = 2 }, new RequirementConfig { Item = "SerpentScale", Amount = 1 });
                    new BasicItem().WithConfigs("Scale", "Abyssal", "SerpentScale", 1, "forge", 5, "_VE", true, 0, true, new RequirementConfig { Item = "Bronze", Amount = 2 }, new RequirementConfig { Item = "SerpentScale", Amount = 1 });
                    new BasicItem().WithConfigs("Scale", "Iron", "SerpentScale", 1, "forge", 5, "_VE", true, 0, true, new RequirementConfig { Item = "Iron", Amount = 2 }, new RequirementConfig { Item = "SerpentScale", Amount = 1 });
                    new BasicItem().WithConfigs("Scale", "Ancient", "SerpentScale", 1, "forge", 5, "_VE", true, 0, true, new RequirementConfig { Item = "Bronze", Amount = 2 }, new RequirementConfig { Item = "SerpentScale", Amount = 1 });
                    new BasicItem().WithConfigs("Scale", "Silver", "SerpentScale", 1, "forge", 5, "_VE", true, 0, true, new RequirementConfig { Item = "Silver", Amount = 2 }, new RequirementConfig { Item = "SerpentScale", Amount = 1 });
                    new BasicItem().WithConfigs("Scale", "BlackMetal", "SerpentScale", 1, "forge", 5, "_VE", true, 0, true, new RequirementConfig { Item = "BlackMetal", Amount = 2 }, new RequirementConfig { Item = "SerpentScale", Amount = 1 });
                    new BasicItem().WithConfigs("Scale", "Titanium", "SerpentScale", 1, "forge", 5, "_VE", true, 0, true, new RequirementConfig { Item = "Silver", Amount = 2 }, new RequirementConfig { Item = "SerpentScale", Amount = 1 });
                    new BasicItem().WithConfigs("Scale", "Steel", "SerpentScale", 1, "forge", 5, "_VE", true, 0, true, new RequirementConfig { Item = "BlackMetal", Amount = 2 }, new RequirementConfig { Item = "SerpentScale", Amount = 1 });
                    // This recipe requires "ScaleSteel_VE", the item registered two lines above,
                    // as well as the Fromyr essence. It takes 2 steel scales, while the Flamyr
                    // version below takes 1.
                    new BasicItem().WithConfigs("Scale", "Fromyr", "SerpentScale", 1, "forge", 5, "_VE", true, 0, true, new RequirementConfig { Item = "EssenceFromyr_VE", Amount = 1 }, new RequirementConfig { Item = "ScaleSteel_VE", Amount = 2 }  );
                    new BasicItem().WithConfigs("Scale", "Flamyr", "SerpentScale", 1, "forge", 5, "_VE", true, 0, true, new RequirementConfig { Item = "EssenceFlamyr_VE", Amount = 1 }, new RequirementConfig { Item = "ScaleSteel_VE", Amount = 1 } );
                }

                // Most coin recipes take 5 of one metal and produce one item. The last two instead
                // take 5 "CoinsSteel_VE" plus one essence.
                if (CoinsEnabled.Value)
                {
                    // This is the only coin recipe made at the workbench, and it uses vanilla bone
                    // fragments.
                    new BasicItem().WithConfigs("Coins", "Bone", "Coins", 1, "piece_workbench", 1, "_VE", true, 0, true, new RequirementConfig { Item = "BoneFragments", Amount = 5 });
                    new BasicItem().WithConfigs("Coins", "Bronze", "Coins", 1, "forge", 1, "_VE", true, 0, true, new RequirementConfig { Item = "Bronze", Amount = 5 });
                    new BasicItem().WithConfigs("Coins", "Iron", "Coins", 1, "forge", 1, "_VE", true, 0, true, new RequirementConfig { Item = "Iron", Amount = 5 });
                    // The Titanium and Steel coins consume items that are registered only under
                    // MetalsEnabled.
                    new BasicItem().WithConfigs("Coins", "Titanium", "Coins", 1, "forge", 1, "_VE", true, 0, true, new RequirementConfig { Item = "Titanium_VE", Amount = 5 });
                    new BasicItem().WithConfigs("Coins", "Steel", "Coins", 1, "forge", 1, "_VE", true, 0, true, new RequirementConfig { Item = "Steel_VE", Amount = 5 });
                    new BasicItem().WithConfigs("Coins", "Silver", "Coins", 1, "forge", 1, "_VE", true, 0, true, new RequirementConfig { Item = "Silver", Amount = 5 });
                    new BasicItem().WithConfigs("Coins", "BlackMetal", "Coins", 1, "forge", 1, "_VE", true, 0, true, new RequirementConfig { Item = "BlackMetal", Amount = 5 });
                    // "CoinsSteel_VE" is the result of "Coins" + "Steel" + "_VE", registered three
                    // lines above.
                    new BasicItem().WithConfigs("Coins", "Fromyr", "Coins", 1, "piece_artisanstation", 1, "_VE", true, 0, true, new RequirementConfig { Item = "CoinsSteel_VE", Amount = 5 }, new RequirementConfig { Item = "EssenceFromyr_VE", Amount = 1 });
                    new BasicItem().WithConfigs("Coins", "Flamyr", "Coins", 1, "piece_artisanstation", 1, "_VE", true, 0, true, new RequirementConfig { Item = "CoinsSteel_VE", Amount = 5 }, new RequirementConfig { Item = "EssenceFlamyr_VE", Amount = 1 } );
                }
				
                // The pieces are created after every item group has been registered. Each piece
                // names the Hammer and the workbench and uses "Glass_VE", which the first
                // GlassEnabled block registers.
                if (GlassEnabled.Value)
                {
                    // Each call pairs a display name with a vanilla piece prefab name and an icon
                    // name. All other arguments are the same on every line.
                    new BuildPiece().WithConfigs("Glass Door", "wood_door", "Glass", "Hammer", "", "icon_glassdoor", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Wall Half", "wood_wall_half", "Glass", "Hammer", "", "icon_glasswallhalf", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Wall", "woodwall", "Glass", "Hammer", "", "icon_glasswall", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Roof 45", "wood_roof_45", "Glass", "Hammer", "", "icon_glassroof45", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Roof", "wood_roof", "Glass", "Hammer", "", "icon_glassroof29", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Wall Roof 45", "wood_wall_roof_45", "Glass", "Hammer", "", "icon_glasswall45", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Wall Roof", "wood_wall_roof", "Glass", "Hammer", "", "icon_glasswall29", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Wall 1x1", "stone_wall_1x1", "Glass", "Hammer", "", "icon_glasswall1x1", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Wall 2x1", "stone_wall_2x1", "Glass", "Hammer", "", "icon_glasswall2x2", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Wall 4x2", "stone_wall_4x2", "Glass", "Hammer", "", "icon_glasswall4x2", "piece_workbench", "Glass_VE", 2, 0, true);
                    // The bundle is swapped between two batches of pieces. The ten lines above run
                    // with whatever bundle was loaded before, and every line below runs with
                    // "zicons2" loaded. Moving a piece across this point changes which bundle is
                    // loaded when that piece is created.
                    API.Bundle.Unload();
                    API.Bundle.Load("zicons2");

                    // This second batch holds 31 pieces, so the block creates 41 glass pieces in
                    // total.
                    new BuildPiece().WithConfigs("Glass Floor", "wood_floor", "Glass", "Hammer", "", "icon_glasswoodfloor", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Floor 1x1", "wood_floor_1x1", "Glass", "Hammer", "", "icon_glasswoodfloor1x1", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Floor 2x2", "stone_floor_2x2", "Glass", "Hammer", "", "icon_glasswoodfloor2x2", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Gate", "wood_gate", "Glass", "Hammer", "", "icon_glassgate", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Stair", "wood_stair", "Glass", "Hammer", "", "icon_glassstepstairs", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Step Ladder", "wood_stepladder", "Glass", "Hammer", "", "icon_glassstepladder", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Roof Top 45", "wood_roof_top_45", "Glass", "Hammer", "", "icon_glassrooftop45", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass OCorner 45", "wood_roof_ocorner_45", "Glass", "Hammer", "", "icon_glassocorner45", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass ICorner 45", "wood_roof_icorner_45", "Glass", "Hammer", "", "icon_glassicorner45", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Roof Top", "wood_roof_top", "Glass", "Hammer", "", "icon_glassrooftop", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Roof OCorner", "wood_roof_ocorner", "Glass", "Hammer", "", "icon_glassocorner26", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Roof ICorner", "wood_roof_icorner", "Glass", "Hammer", "", "icon_glassicorner26", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Pole", "wood_pole", "Glass", "Hammer", "", "icon_glasspole", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Pole2", "wood_pole2", "Glass", "Hammer", "", "icon_glasspole2", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Beam1", "wood_beam_1", "Glass", "Hammer", "", "icon_glassbeam", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Beam", "wood_beam", "Glass", "Hammer", "", "icon_glassbeam2", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Beam26", "wood_beam_26", "Glass", "Hammer", "", "icon_glassbeam26", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Beam45", "wood_beam_45", "Glass", "Hammer", "", "icon_glassbeam45", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass StrongPole", "woodiron_pole", "Glass", "Hammer", "", "icon_glassironbeam", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass StrongBeam", "woodiron_beam", "Glass", "Hammer", "", "icon_glassironbeam2", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Dragon", "wood_dragon1", "Glass", "Hammer", "", "icon_glassdragon", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass StakeWall", "stake_wall", "Glass", "Hammer", "", "icon_glassstakewall", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass SharpStakes", "piece_sharpstakes", "Glass", "Hammer", "", "icon_glasssharpstakes", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Pillar", "stone_pillar", "Glass", "Hammer", "", "icon_glasspillar", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Arch", "stone_arch", "Glass", "Hammer", "", "icon_glassarch", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass StrongGrate", "iron_grate", "Glass", "Hammer", "", "icon_glassirondoor", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass ThickStairs", "stone_stair", "Glass", "Hammer", "", "icon_glassthickstairs", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Bed", "bed", "Glass", "Hammer", "", "icon_glassbed", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass Portal", "portal_wood", "Glass", "Hammer", "", "icon_glassportal", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass GuardStone", "guard_stone", "Glass", "Hammer", "", "icon_glassguardstone", "piece_workbench", "Glass_VE", 2, 0, true);
                    new BuildPiece().WithConfigs("Glass MayPole", "piece_maypole", "Glass", "Hammer", "", "icon_glassmaypole", "piece_workbench", "Glass_VE", 2, 0, true);
                }
		
				// The handler unsubscribes after both glass blocks, whatever the settings were, so
				// the content is never registered twice.
				PrefabManager.OnVanillaPrefabsAvailable -= Features;
			}
			
			/// <summary>
			/// This handler adds no content. Its only statement removes itself from the event.
			/// </summary>
			public static void FeaturesPatch()
			{

				PrefabManager.OnVanillaPrefabsAvailable -= FeaturesPatch;
			}
		}
    }
}
