// Stand-in for the maker's event log: one line per entry, with its level, on standard error.
using System;

namespace MqUtilsNET
{
    public static class MqEventLog
    {
        public enum EventLogLevel { Information, Warning, Error, Debug, INFORMATION_MSG, ERROR_MSG, LowError, BKGrWhite, Always }

        public static void LogInformation(string message) { LogInformation(message, EventLogLevel.Information); }

        public static void LogInformation(string message, EventLogLevel level) { Write(level.ToString(), message); }

        public static void LogError(string message) { Write("Error", message); }

        public static void LogWarning(string message) { Write("Warning", message); }

        public static void LogError(Exception ex) { Write("Error", ex.ToString()); }

        public static void LogError(Exception ex, LogEvent evt) { Write("Error", evt + ": " + ex); }

        public static void LogError(string message, EventLogLevel level) { Write("Error " + level, message); }

        public static void LogError(Exception ex, EventLogLevel level) { Write("Error " + level, ex.ToString()); }

        static void Write(string level, string message) { Console.Error.WriteLine("[" + level + "] " + message); }
    }
}
