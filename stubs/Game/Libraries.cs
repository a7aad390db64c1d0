// Stand-in for the helper libraries that the game bundles: Sirenix.Utilities' ForEach and IndexOf,
// pworld's extensions and Zorro.Core's PathUtil and SingletonAsset.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Sirenix.Utilities
{
    public static class LinqExtensions
    {
        public static IEnumerable<T> ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source) action(item);
            return source;
        }

        public static IEnumerable<T> ForEach<T>(this IEnumerable<T> source, Action<T, int> action)
        {
            int index = 0;
            foreach (T item in source) action(item, index++);
            return source;
        }

        public static int IndexOf<T>(this T[] array, T value) => Array.IndexOf(array, value);
    }
}

namespace pworld.Scripts.Extensions
{
    public static class ExtTransform
    {
        // The direct children, inactive ones too.
        public static List<GameObject> PGetChildGameObjects(this GameObject go) =>
            go.transform.children.Select(t => t.gameObject).ToList();

        public static T PGetRandom<T>(this IList<T> list) => list[UnityEngine.Random.Range(0, list.Count)];
    }
}

namespace Zorro.Core
{
    public static class PathUtil
    {
        public static string GetFileName(string path) => path[(path.LastIndexOfAny(new[] { '/', '\\' }) + 1)..];

        public static string WithoutExtensions(string path) => path.Split('.')[0];
    }

    // The one loaded asset of its type.
    public class SingletonAsset<T> : ScriptableObject where T : SingletonAsset<T>
    {
        private static T instance;

        public static T Instance => instance ? instance : instance = Resources.FindObjectsOfTypeAll<T>().FirstOrDefault();
    }
}
