using BepInEx.Configuration;
using Jotunn.Configs;
using Jotunn.Entities;
using Jotunn.Managers;
using Shared;
using UnityEngine;

namespace ValEx
{
    /// <summary>
    /// What the modules call to bind their settings and to add items and build pieces.
    /// </summary>
    public static class API
    {
        // The core's config file, handed over in its Awake, so that every module's settings share it.
        public static ConfigFile Config;

        /// <summary>
        /// The icon bundle in use, loaded from this assembly's embedded resources.
        /// </summary>
        public static class Bundle
        {
            public static AssetBundle Current;

            public static void Load(string name)
            {
                Current = AssetBundleHelper.GetAssetBundleFromResources(name);
            }

            // Icons already loaded stay in use by their pieces.
            public static void Unload()
            {
                Current.Unload(false);
            }
        }

        public static class New
        {
            public static ConfigEntry<T> ConfigBind<T>(string section, string key, T value, string category)
            {
                return ConfigBind(section, key, value, "", false, false, category);
            }

            /// <summary>
            /// A synced entry is marked admin-only for the configuration manager, which Jotunn
            /// syncs from the server.
            /// </summary>
            public static ConfigEntry<T> ConfigBind<T>(string section, string key, T value, string description, bool synced, bool advanced, string category)
            {
                return Config.Bind(section, key, value, new ConfigDescription(description, null,
                    new ConfigurationManagerAttributes { IsAdminOnly = synced, IsAdvanced = advanced, Category = category }));
            }

            /// <summary>
            /// An item named prefix + name + module, copied from a vanilla item, with its recipe.
            /// </summary>
            public class BasicItem
            {
                public CustomItem WithConfigs(string prefix, string name, string baseItem, int amount, string craftingStation, int minStationLevel, string module,
                    bool enabled, int amountPerLevel, bool recover, params RequirementConfig[] requirements)
                {
                    foreach (var requirement in requirements)
                    {
                        requirement.AmountPerLevel = amountPerLevel;
                        requirement.Recover = recover;
                    }
                    var item = new CustomItem(prefix + name + module, baseItem, new ItemConfig
                    {
                        Amount = amount,
                        CraftingStation = craftingStation,
                        MinStationLevel = minStationLevel,
                        Enabled = enabled,
                        Requirements = requirements
                    });
                    ItemManager.Instance.AddItem(item);
                    return item;
                }
            }

            /// <summary>
            /// A build piece copied from a vanilla piece, with its icon from the bundle in use.
            /// </summary>
            public class BuildPiece
            {
                public CustomPiece WithConfigs(string name, string basePiece, string category, string tool, string description, string icon, string craftingStation,
                    string costItem, int amount, int amountPerLevel, bool recover)
                {
                    var piece = new CustomPiece(name, basePiece, new PieceConfig
                    {
                        Description = description,
                        PieceTable = tool,
                        Category = category,
                        CraftingStation = craftingStation,
                        Icon = Bundle.Current.LoadAsset<Sprite>(icon),
                        Requirements = new[] { new RequirementConfig { Item = costItem, Amount = amount, AmountPerLevel = amountPerLevel, Recover = recover } }
                    });
                    PieceManager.Instance.AddPiece(piece);
                    return piece;
                }
            }

            /// <summary>
            /// An armour item named set + slot + module, copied from a stock item.
            /// </summary>
            public class Armor
            {
                public CustomItem WithConfigs(string set, string slot, string stockItem, string module, string setNumber, bool enabled)
                {
                    var item = new CustomItem(set + slot + module, stockItem);
                    ItemManager.Instance.AddItem(item);
                    return item;
                }
            }

            /// <summary>
            /// A weapon or tool item named set + slot + module, copied from a stock item.
            /// </summary>
            public class Weapon
            {
                public CustomItem WithConfigs(string set, string slot, string stockItem, string module, string setNumber, bool enabled)
                {
                    var item = new CustomItem(set + slot + module, stockItem);
                    ItemManager.Instance.AddItem(item);
                    return item;
                }
            }
        }
    }
}
