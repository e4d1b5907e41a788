using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System.Runtime.Serialization.Formatters;

namespace NationalInstruments.X3.Shared
{
    /// <summary>
    /// Helper class.
    /// </summary>
    public static class Helpers
    {
        /// <summary>
        /// True if Mac (which might implies Desktop if we switch to WPF).
        /// </summary>
        public static bool IsMac
        {
            get
            {
                return Environment.OSVersion.Platform == PlatformID.MacOSX || Environment.OSVersion.Platform == PlatformID.Unix;
            }
        }

        /// <summary>
        /// True on desktop.
        /// </summary>
        public static bool IsDesktop
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// App local data directory.
        /// </summary>
        public static string LocalAppDataDirectory
        {
            get
            {
                string baseDirectory;

                if (IsMac && IsDesktop)
                {
                    baseDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Library", "Application Support");
                }
                else
                {
                    baseDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
                }
                return Path.Combine(baseDirectory, "LEGO", "MINDSTORMS EV3");
            }
        }

        /// <summary>
        /// Gets the path to the given filename in an EV3-specific subfolder of the local app data directory.
        /// Ensures the existence of the subfolder.
        /// </summary>
        /// <param name="filename">name of the file</param>
        /// <returns>full path to where the file is or should be</returns>
        public static string GetAndEnsurePathToLauncherCommincationFile(string filename)
        {
            String dir = Path.Combine(Helpers.LocalAppDataDirectory, "internal");

            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            return Path.Combine(dir, filename);
        }

        /// <summary>
        /// Gets the path to the given filename in an EV3-specific subfolder of the local app data directory.
        /// Ensures the existence of the subfolder.
        /// </summary>
        /// <param name="filename">name of the file</param>
        /// <returns>full path to where the file is or should be</returns>
        public static string GetAndEnsurePathToPrefsFile(string filename)
        {
            String dir = Path.Combine(Helpers.LocalAppDataDirectory, "prefs");

            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            return Path.Combine(dir, filename);
        }

        /// <summary>
        /// Gets the path to the prefs file for isolated storage.
        /// </summary>
        /// <returns>full path to where the prefs file is or should be, without the extension.</returns>
        public static string IsolatedStoragePathWithoutExtension
        {
            get
            {
                return Path.Combine(Helpers.LocalAppDataDirectory, "prefs", IsDesktop ? "prefsLauncher" : "prefs");
            }
        }

        /// <summary>
        /// Creates a JsonSerializer and initializes it to encode and decode type information where needed.
        /// </summary>
        /// <returns>Intialized JsonSerializer.</returns>
        public static JsonSerializer CreateJsonSerializerAutoTypeNameHandling()
        {
            return new JsonSerializer
            {
                TypeNameHandling = TypeNameHandling.Auto,
                TypeNameAssemblyFormat = FormatterAssemblyStyle.Full
            };
        }

        /// <summary>
        /// Creates a JsonSerializer and initializes it to encode and decode full type information.
        /// </summary>
        /// <returns>Intialized JsonSerializer.</returns>
        public static JsonSerializer CreateJsonSerializerFullTypeNameHandling()
        {
            return new JsonSerializer
            {
                TypeNameHandling = TypeNameHandling.All,
                TypeNameAssemblyFormat = FormatterAssemblyStyle.Full
            };
        }

        /// <summary>
        /// Invokes the given action with a try-catch-finally statement.
        /// If conditionalCatch is true, then exceptions will NOT be rethrown.
        /// </summary>
        /// <param name="tryAction">action to invoke under a try-catch-block</param>
        /// <param name="conditionalCatchAction">action to invoke upon catching the exception</param>
        /// <param name="finallyAction">action to invoke under a finally block</param>
        /// <param name="doCatch">Catches the exception if true and throws if not</param>
        public static void ConditionalCatch(
            Action tryAction,
            Action<Exception> conditionalCatchAction,
            Action finallyAction,
            bool doCatch)
        {
            if (!doCatch)
            {
                try
                {
                    tryAction();
                }
                finally
                {
                    if (finallyAction != null)
                    {
                        finallyAction();
                    }
                }
            }
            else
            {
                try
                {
                    tryAction();
                }
                catch (Exception ex)
                {
                    if (conditionalCatchAction != null)
                    {
                        conditionalCatchAction(ex);
                    }
                }
                finally
                {
                    if (finallyAction != null)
                    {
                        finallyAction();
                    }
                }
            }
        }

        /// <summary>
        /// Helps determine whether or not we are shutting down. Useful if we want to avoid attempts 
        /// to download assets / etc during app standown.
        /// </summary>
        public static bool ShuttingDown { get; set; }

        /// <summary>
        /// Helper method to crash nested. Useful for debugging exception handling.
        /// Recursively tries many nests until hits expected number of nests, then crashes.
        /// </summary>
        /// <param name="numberNests">The number of times to nest before crashing.</param>
        /// <param name="message">Message to create new exception with.</param>
        public static void CrashNested(int numberNests, string message)
        {
            CrashNested(0, numberNests, message);
        }

        private static void CrashNested(int currentNest, int numberNests, string message)
        {
            if (numberNests > currentNest)
            {
                currentNest++;
                CrashNested(currentNest, numberNests, message);
            }
            else
            {
                throw new Exception(message);
            }
        }

        public static string GetBuildFileVersion()
        {
            var asm = Assembly.GetExecutingAssembly();
            var attributes = asm.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
            string str = null;
            if (attributes != null && attributes.Length > 0)
            {
                var verAttr = (AssemblyFileVersionAttribute)attributes[0];
                str = verAttr.Version;
            }
            return str;
        }

        public static string GetBuildFileVersionDateRevisionInformation()
        {
            // Showing full build version is probably excessive.
            // Only the date and revision parts are shown.
            try
            {
                var bfv = GetBuildFileVersion();
                var parts = bfv.Split('.');

                var datePart = parts.Skip(2).FirstOrDefault();
                var revisionPart = parts.Skip(3).FirstOrDefault();
                if (datePart != null && revisionPart != null)
                {
                    int year = 2013 + int.Parse(datePart.Substring(0, 1));
                    var yearAndDayPart = string.Empty + year + datePart.Substring(1);
                    return yearAndDayPart + "." + revisionPart;
                }
            }
            catch (Exception)
            {
                return null;
            }
            return null;
        }
    }
}
