// Stand-in for Unity's Resources: text assets are read from Assets/Resources in the output
// folder; art is missing, so art gives blank placeholders named after the path.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        private static string Root
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Assets", "Resources"); }
        }

        public static T Load<T>(string path) where T : Object, new()
        {
            if (typeof(T) != typeof(TextAsset))
                return new T { name = path };
            var dir = Path.Combine(Root, Path.GetDirectoryName(path));
            var file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*")[0];
            return new TextAsset { name = path, text = File.ReadAllText(file) } as T;
        }

        /// <summary>One blank sprite for each name listed one a line in the sheet's file.</summary>
        public static T[] LoadAll<T>(string sheet) where T : Object, new()
        {
            return File.ReadAllLines(Path.Combine(Root, sheet + ".txt"))
                .Where(line => line.Length > 0)
                .Select(line => new T { name = line.Trim() }).ToArray();
        }
    }
}
