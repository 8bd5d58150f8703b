/*
 * Loads a Unity AssetBundle from a resource embedded in the executing assembly.
 */
using System;
using System.Linq;
using System.Reflection;
using Jotunn.Managers;
using Jotunn.Utils;
using UnityEngine;

namespace Shared
{
    internal class AssetBundleHelper
    {
        public static AssetBundle GetAssetBundleFromResources(string fileName)
        {
            var execAssembly = Assembly.GetExecutingAssembly();

            // Single throws unless exactly one embedded resource name ends with fileName, so the
            // suffix must be unambiguous.
            var resourceName = execAssembly.GetManifestResourceNames().Single(str => str.EndsWith(fileName));

            using (var stream = execAssembly.GetManifestResourceStream(resourceName))
            {
                return AssetBundle.LoadFromStream(stream);
            }
        }
    }
}
