// Stand-in for UnityEngine.Resources (Unity 4 API): assets registered by the host, text files, blank art placeholders.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public sealed class Resources
    {
        private static readonly string[] TextExtensions = { ".xml", ".txt", ".json", ".bytes" };
        private static readonly Type[] ArtTypes =
        {
            typeof(AudioClip), typeof(Material), typeof(Sprite), typeof(Texture), typeof(Texture2D),
            typeof(AnimationClip), typeof(Shader)
        };

        private static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        // Stand-in host API: a prefab or asset built in code, in place of engine content.
        // A GameObject becomes an asset: out of the scene, never updated, only copied by Instantiate.
        public static void Register(string path, Object asset)
        {
            registered[path] = asset;
            if (asset is GameObject)
            {
                Engine.MakeAsset((GameObject)asset);
            }
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset;
            if (registered.TryGetValue(path, out asset) && systemTypeInstance.IsInstanceOfType(asset))
            {
                return asset;
            }
            string key = path + "|" + systemTypeInstance.FullName;
            if (loaded.TryGetValue(key, out asset))
            {
                return asset;
            }
            if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
            {
                foreach (string ext in TextExtensions)
                {
                    string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                    if (File.Exists(file))
                    {
                        asset = new TextAsset(File.ReadAllBytes(file));
                        break;
                    }
                }
            }
            // Only this stub invents assets: an art type with no registered asset and no text file
            // gets a blank new object named after the path's last segment, where Unity returns
            // null for a missing path.
            if (asset == null && Array.IndexOf(ArtTypes, systemTypeInstance) >= 0)
            {
                Type type = systemTypeInstance == typeof(Texture) ? typeof(Texture2D) : systemTypeInstance;
                asset = (Object)Activator.CreateInstance(type, true);
            }
            if (asset != null)
            {
                int slash = path.LastIndexOf('/');
                asset.name = slash < 0 ? path : path.Substring(slash + 1);
                loaded[key] = asset;
            }
            return asset;
        }

        /// <summary>
        /// Empty in this stub; Unity unloads assets nothing references.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }

        internal static IEnumerable<Object> AllAssets()
        {
            List<Object> all = new List<Object>(registered.Values);
            all.AddRange(loaded.Values);
            return all;
        }

        internal static void Reset()
        {
            registered.Clear();
            loaded.Clear();
        }
    }
}
