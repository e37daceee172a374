// Stand-in for the Jotunn library (a small working replacement): its mod id and its log.
using BepInEx.Logging;

namespace Jotunn
{
    public class Main
    {
        public const string ModGuid = "com.jotunn.jotunn";
    }

    public static class Logger
    {
        private static readonly ManualLogSource log = new ManualLogSource("Jotunn");

        public static void LogMessage(object data) => log.LogMessage(data);

        public static void LogWarning(object data) => log.LogWarning(data);

        public static void LogError(object data) => log.LogError(data);
    }
}

namespace Jotunn.Extensions
{
    using System;
    using System.Reflection;

    public static class EventExtensions
    {
        /// <summary>Calls each handler in turn; one that throws is logged and the others still run.</summary>
        public static void SafeInvoke(this Delegate handlers, params object[] args)
        {
            if (handlers == null)
            {
                return;
            }
            foreach (Delegate handler in handlers.GetInvocationList())
            {
                try
                {
                    handler.DynamicInvoke(args);
                }
                catch (TargetInvocationException e)
                {
                    Logger.LogError($"Exception thrown at event handler {handler.Method.Name}: {e.InnerException}");
                }
            }
        }
    }
}
