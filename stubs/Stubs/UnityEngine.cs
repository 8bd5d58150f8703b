// Stand-in for the Unity engine: only the members that the plug-ins call. An asset bundle here is
// a plain text file that lists the names of the blank placeholder assets it holds, one a line;
// a line that starts with '#' is a comment.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class MonoBehaviour : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AssetBundle : Object
    {
        private readonly HashSet<string> assetNames = new HashSet<string>();

        public static AssetBundle LoadFromStream(Stream stream)
        {
            var bundle = new AssetBundle();
            using (var reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length > 0 && !line.StartsWith("#")) bundle.assetNames.Add(line);
                }
            }
            return bundle;
        }

        /// <summary>Gives null for a name the bundle lacks, as Unity does.</summary>
        public T LoadAsset<T>(string name) where T : Object, new()
        {
            return assetNames.Contains(name) ? new T { name = name } : null;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            assetNames.Clear();
        }
    }
}
