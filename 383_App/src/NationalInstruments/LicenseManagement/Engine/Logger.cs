// The licensing engine's logging, string formatting and message tables, which no part holds: only the members the
// tree calls. Messages go to the trace listeners.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.LicenseManagement.Engine
{
    /// <summary>
    /// Writes the engine's messages to the trace listeners. Informational messages are written only while
    /// informational logging is on; assertions and exceptions are always written.
    /// </summary>
    public static class Logger
    {
        private static bool infoLoggingEnabled;

        public enum Category
        {
            General,
            API,
            CoreInterface,
            SystemInformation,
        }

        /// <summary>The directory the engine logs to.</summary>
        public static string Directory { get; private set; }

        public static void Initialize(string directory)
        {
            Directory = directory;
        }

        public static void Uninitialize()
        {
            Directory = null;
            infoLoggingEnabled = false;
        }

        public static void EnableInfoLogging(bool enabled)
        {
            infoLoggingEnabled = enabled;
        }

        public static bool IsEnabled()
        {
            return infoLoggingEnabled;
        }

        public static void Log(Category category, string format, params object[] args)
        {
            if (infoLoggingEnabled)
            {
                Trace.WriteLine(Format(format, args), category.ToString());
            }
        }

        public static void Write(Category category, string format, params object[] args)
        {
            Log(category, format, args);
        }

        /// <summary>An informational message, as <see cref="Log"/>.</summary>
        public static void A(Category category, string format, params object[] args)
        {
            Log(category, format, args);
        }

        public static void AssertMessage(string format, params object[] args)
        {
            Trace.WriteLine(Format(format, args), "Assert");
        }

        public static void AssertTrue(bool condition, string format, params object[] args)
        {
            if (!condition)
            {
                AssertMessage(format, args);
            }
        }

        public static void LogException(Category category, Exception exception)
        {
            Trace.WriteLine(exception.ToString(), category.ToString());
        }

        public static void LogException(string format, params object[] args)
        {
            Trace.WriteLine(Format(format, args), "Exception");
        }

        private static string Format(string format, object[] args)
        {
            try
            {
                return string.Format(CultureInfo.InvariantCulture, format ?? string.Empty, args ?? new object[0]);
            }
            catch (FormatException)
            {
                return string.Join(" ", new[] { format }.Concat((args ?? new object[0]).Select(x => Convert.ToString(x, CultureInfo.InvariantCulture))));
            }
        }
    }

    public static class StringUtils
    {
        /// <summary>Formats text that is not shown to the user, with the invariant culture.</summary>
        public static string FormatInternal(string format, params object[] args)
        {
            return string.Format(CultureInfo.InvariantCulture, format, args);
        }

        /// <summary>Formats text shown to the user, with the current culture.</summary>
        public static string A(string format, params object[] args)
        {
            return string.Format(CultureInfo.CurrentCulture, format, args);
        }
    }

    /// <summary>
    /// The engine's localized message table. The table is not in the tree: a message is looked up by its key, and
    /// the key is what comes back.
    /// </summary>
    internal static class MessageResources
    {
        public static CultureInfo Culture { get; private set; }

        public static void Initialize(CultureInfo culture)
        {
            Culture = culture;
        }

        public static string Get(string key)
        {
            return GetString(key);
        }

        public static string GetString(string key)
        {
            return key;
        }

        public static string Format(string key, params object[] args)
        {
            return string.Format(Culture ?? CultureInfo.CurrentCulture, GetString(key) ?? string.Empty, args);
        }
    }
}
