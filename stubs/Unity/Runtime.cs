// Stand-in for the Unity engine's Time, Application, Debug, Random and Resources.
using System;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float delta)
        {
            frameCount++;
            time += delta * timeScale;
            realtimeSinceStartup += delta;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            time = realtimeSinceStartup = 0f;
            frameCount = 0;
        }
    }

    public static class Application
    {
        public static string version { get; internal set; } = "";
    }

    public static class Debug
    {
        public static void LogWarning(object message) => Write("Warning", message);

        public static void LogError(object message) => Write("Error", message);

        public static void LogException(Exception exception) => Write("Error", $"{exception.GetType().Name}: {exception.Message}");

        private static void Write(string level, object message) => Console.WriteLine($"[{level} : Unity] {message}");
    }

    public static class Random
    {
        /// <summary>
        /// NextDouble stays below 1, so the float Range below never returns its upper bound,
        /// although Unity's Random.Range for floats can.
        /// </summary>
        private static readonly System.Random random = new System.Random();

        // The upper bound is excluded.
        public static int Range(int minInclusive, int maxExclusive) =>
            maxExclusive <= minInclusive ? minInclusive : random.Next(minInclusive, maxExclusive);

        // Both bounds are included.
        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Resources
    {
        // Every live object of the type: assets, inactive and scene objects alike.
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => Engine.objects.OfType<T>().Where(o => !o.destroyed).ToArray();

        public static T Load<T>(string path) where T : Object => World.Resource(path) as T;
    }
}
