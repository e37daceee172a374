// Stand-in for the BepInEx mod loader (plain): a log source that prints "[Level:Source] text" to the
// console.
using System;

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        private readonly string sourceName;

        public ManualLogSource(string sourceName)
        {
            this.sourceName = sourceName;
        }

        public void LogMessage(object data) => Log("Message", data);

        public void LogWarning(object data) => Log("Warning", data);

        public void LogError(object data) => Log("Error", data);

        private void Log(string level, object data)
        {
            Console.WriteLine($"[{level}:{sourceName}] {data}");
        }
    }
}
