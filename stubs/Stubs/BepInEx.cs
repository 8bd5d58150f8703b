// Stand-in for the BepInEx mod loader: the plug-in base class and attributes that the plug-ins use.
using System;
using System.IO;
using System.Reflection;
using BepInEx.Configuration;
using UnityEngine;

namespace BepInEx
{
    public abstract class BaseUnityPlugin : MonoBehaviour
    {
        /// <summary>The plug-in's settings, in BepInEx/config/GUID.cfg under the game folder (the working directory).</summary>
        public ConfigFile Config { get; }

        protected BaseUnityPlugin()
        {
            var guid = GetType().GetCustomAttribute<BepInPlugin>().GUID;
            Config = new ConfigFile(Path.Combine("BepInEx", "config", guid + ".cfg"));
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public string GUID { get; }

        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.GUID = GUID;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class BepInDependency : Attribute
    {
        public enum DependencyFlags
        {
            HardDependency = 1
        }

        public string DependencyGUID { get; }

        public BepInDependency(string DependencyGUID, DependencyFlags Flags = DependencyFlags.HardDependency)
        {
            this.DependencyGUID = DependencyGUID;
        }
    }
}
