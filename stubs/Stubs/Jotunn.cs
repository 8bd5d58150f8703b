// Stand-in for the Jotunn modding library: the managers keep what the plug-ins add so that the
// start can show it; nothing here touches a game.
using System;
using System.Collections.Generic;
using Jotunn.Configs;
using Jotunn.Entities;
using UnityEngine;

namespace Jotunn
{
    public class Main
    {
        public const string ModGuid = "com.jotunn.jotunn";
    }

    public static class Logger
    {
        public static void LogInfo(object data)
        {
            Console.WriteLine("[Info: Jotunn] " + data);
        }
    }
}

namespace Jotunn.Utils
{
    public enum CompatibilityLevel
    {
        EveryoneMustHaveMod
    }

    public enum VersionStrictness
    {
        Minor
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class NetworkCompatibilityAttribute : Attribute
    {
        public NetworkCompatibilityAttribute(CompatibilityLevel enforceModOnClients, VersionStrictness enforceSameVersion)
        {
        }
    }
}

namespace Jotunn.Configs
{
    public class RequirementConfig
    {
        public string Item { get; set; }
        public int Amount { get; set; }
        public int AmountPerLevel { get; set; }
        public bool Recover { get; set; }
    }

    public class ItemConfig
    {
        public int Amount { get; set; }
        public string CraftingStation { get; set; }
        public int MinStationLevel { get; set; }
        public bool Enabled { get; set; }
        public RequirementConfig[] Requirements { get; set; }
    }

    public class PieceConfig
    {
        public string Description { get; set; }
        public string PieceTable { get; set; }
        public string Category { get; set; }
        public string CraftingStation { get; set; }
        public Sprite Icon { get; set; }
        public RequirementConfig[] Requirements { get; set; }
    }

    public class ConfigurationManagerAttributes
    {
        public bool? IsAdminOnly { get; set; }
        public bool? IsAdvanced { get; set; }
        public string Category { get; set; }
    }
}

namespace Jotunn.Entities
{
    /// <summary>An item copied from a vanilla item, with its recipe where a config is given.</summary>
    public class CustomItem
    {
        public string Name { get; }
        public string BaseName { get; }
        public ItemConfig Config { get; }

        public CustomItem(string name, string basePrefabName, ItemConfig itemConfig = null)
        {
            Name = name;
            BaseName = basePrefabName;
            Config = itemConfig;
        }
    }

    /// <summary>A build piece copied from a vanilla piece.</summary>
    public class CustomPiece
    {
        public string Name { get; }
        public string BaseName { get; }
        public PieceConfig Config { get; }

        public CustomPiece(string name, string baseName, PieceConfig pieceConfig)
        {
            Name = name;
            BaseName = baseName;
            Config = pieceConfig;
        }
    }
}

namespace Jotunn.Managers
{
    public static class PrefabManager
    {
        /// <summary>Raised by the start once the game's prefabs exist.</summary>
        public static Action OnVanillaPrefabsAvailable;
    }

    public class ItemManager
    {
        public static ItemManager Instance { get; } = new ItemManager();
        public List<CustomItem> Items { get; } = new List<CustomItem>();

        /// <summary>
        /// This stub adds every item, duplicates included, and always returns true. Jotunn's
        /// AddItem returns false and adds nothing for an invalid item or a name already added.
        /// </summary>
        public bool AddItem(CustomItem customItem)
        {
            Items.Add(customItem);
            return true;
        }
    }

    public class PieceManager
    {
        public static PieceManager Instance { get; } = new PieceManager();
        public List<CustomPiece> Pieces { get; } = new List<CustomPiece>();

        /// <summary>
        /// Likewise always true here, whereas Jotunn returns false for a piece name already added.
        /// </summary>
        public bool AddPiece(CustomPiece customPiece)
        {
            Pieces.Add(customPiece);
            return true;
        }
    }
}
