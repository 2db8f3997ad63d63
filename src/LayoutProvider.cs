/*
 * On first use, loads every embedded resource whose name starts with the layout prefix and caches
 * it in a dictionary keyed by its lower-cased name. The display name is the resource name with the
 * prefix and ".bin" removed, so "PocketMahjong.Layouts.Pyramid.bin" gives "Pyramid". Layouts lists
 * them sorted by name, and GetLayout finds one regardless of case.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using PocketMahjong.Core;
using System.Diagnostics;

namespace PocketMahjong
{
    static class LayoutProvider
    {
        private static Dictionary<string, Layout> _layouts;
        
        public static IEnumerable<Layout> Layouts
        {
            get
            {
                if (_layouts == null)
                {
                    Load();
                }
                // Returns a new sorted array on each call, so callers can't change the cached
                // dictionary through it.
                return _layouts.Values.OrderBy(p => p.Name).ToArray();
            }
        }

        private static void Load()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            const string layoutPath = "PocketMahjong.Layouts.";
            _layouts = new Dictionary<string, Layout>();
            // Используя Assembly
            Assembly assembly = Assembly.GetExecutingAssembly();

            // Получаем список ресурсов в сборке
            foreach (var resourceName in assembly.GetManifestResourceNames())
            {
                // Если "путь" к ресурсу начинается с layoutPath
                if (resourceName.StartsWith(layoutPath))
                {
                    // Get the Stream from the project's Resources. The path came from
                    // resourceName
                    Stream layoutStream = assembly.GetManifestResourceStream(resourceName);
                    var layout = Layout.Load(layoutStream);
                    layout.Name = resourceName.Replace(layoutPath, "").Replace(".bin","");
                    // Lower-cased keys make lookups ignore case; two resources whose names differ
                    // only in case make Add throw ArgumentException.
                    _layouts.Add(layout.Name.ToLower(), layout);
                }
            }
            sw.Stop();
            var time = sw.ElapsedMilliseconds;
        }

        public static Layout GetLayout(string name)
        {
            if (_layouts == null)
            {
                Load();
            }
            name = name.ToLower();
            if (_layouts.ContainsKey(name))
            {
                return _layouts[name];
            }
            else
            {
                // An unknown name throws instead of falling back to another layout.
                throw new ArgumentOutOfRangeException("name");
            }
        }
    }
}
