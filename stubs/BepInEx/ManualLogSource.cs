// Stand-in for the mod loader's log source: prints "[Level : Source] message". As the mod loader's
// console does by default, it leaves out Debug messages.
using System;

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        private readonly string source;

        public ManualLogSource(string sourceName) => source = sourceName;

        public void LogDebug(object data) { }

        public void LogInfo(object data) => Write("Info", data);

        public void LogWarning(object data) => Write("Warning", data);

        public void LogError(object data) => Write("Error", data);

        private void Write(string level, object data) => Console.WriteLine($"[{level} : {source}] {data}");
    }
}
