using BepInEx;
using Jotunn.Utils;

namespace ValEx
{
    /// <summary>
    /// The core plugin that every ValEx module depends on. It holds the settings of all modules in
    /// its own config file and the icon bundle in use.
    /// </summary>
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    [BepInDependency(Jotunn.Main.ModGuid)]
    [NetworkCompatibility(CompatibilityLevel.EveryoneMustHaveMod, VersionStrictness.Minor)]
    public class Core : BaseUnityPlugin
    {
        public const string PluginGUID = "TorraVex.ValEx";
        public const string PluginName = "ValheimExpanded";
        public const string PluginVersion = "0.5.0";

        // Each module adds one when the vanilla prefabs become available.
        public static int ModuleCount;

        private void Awake()
        {
            API.Config = Config;
            API.Bundle.Load("zicons");
        }
    }
}
