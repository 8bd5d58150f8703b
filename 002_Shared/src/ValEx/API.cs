using BepInEx.Configuration;
using Jotunn.Configs;

namespace ValEx
{
    /// <summary>
    /// What the modules call to bind their settings and to add items and build pieces.
    /// </summary>
    public static class API
    {
        // The core's config file, handed over in its Awake, so that every module's settings share it.
        public static ConfigFile Config;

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
        }
    }
}
