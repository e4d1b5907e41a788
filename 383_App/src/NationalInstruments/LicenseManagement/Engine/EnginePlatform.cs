// The licensing engine's helpers for paths, the system, native modules and user preferences, which no part holds:
// only the members the tree calls. The names of the licensing core's files are not in the tree, so those files are
// never found: the core is not installed.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Xml.Linq;

namespace NationalInstruments.LicenseManagement.Engine
{
    /// <summary>
    /// Where the engine keeps its files: its data under the common application data folder and the user's local
    /// application data folder, each in a folder named after this assembly. The licensing core, the licence manager
    /// program, its command-line utility and its user interface assembly are not installed: their paths are null.
    /// </summary>
    internal static class LicensePaths
    {
        private static readonly string FolderName = typeof(LicensePaths).Assembly.GetName().Name;

        public static string InstallDirectory() => Path.GetDirectoryName(typeof(LicensePaths).Assembly.Location);

        public static string DataDirectory() => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), FolderName);

        public static string LicenseManagerDirectory() => Path.Combine(DataDirectory(), "Licenses");

        public static string OverridesDirectory() => Path.Combine(DataDirectory(), "ProductInfo");

        public static string LicensingDataPath() => Path.Combine(DataDirectory(), "ALS.db");

        public static string ServerLicensingDataPath() => Path.Combine(DataDirectory(), "Server", "ALS.db");

        public static string LicensingLogPath() => Path.Combine(DataDirectory(), "Logs");

        public static string UserDataDirectory() => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), FolderName);

        public static string UserLicensingDirectory() => UserDataDirectory();

        public static string UserPreferencesPath() => Path.Combine(UserDataDirectory(), "userpreferences.xml");

        /// <summary>The native licensing core is not installed.</summary>
        public static string ManagementCoreDllPath() => null;

        public static string CoreDllPath() => null;

        public static string LicenseManagerExePath() => null;

        public static string LicensingCmdPath() => null;

        /// <summary>The name of the assembly that holds the user interaction handler; none is installed.</summary>
        public static string ConfigurationValue() => null;
    }

    internal static class SystemInformation
    {
        public static string Username => Environment.UserName;

        public static string ComputerName => Environment.MachineName;

        public static bool IsMemberOfBuiltInGuestGroup => IsInRole(WindowsBuiltInRole.Guest);

        public static bool IsMemberOfBuiltInAdministratorGroup => IsInRole(WindowsBuiltInRole.Administrator);

        /// <summary>
        /// Whether this system rules out secondary licence keys. Telling needs the licensing core, which is not
        /// here: every system rules them out.
        /// </summary>
        public static bool A() => true;

        /// <summary>Whether this system accepts the secondary licence key; without the licensing core none is accepted.</summary>
        public static bool A(global::Licensing.LicenseKey key) => false;

        private static bool IsInRole(WindowsBuiltInRole role)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return false;
            }

            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                return new WindowsPrincipal(identity).IsInRole(role);
            }
        }
    }

    /// <summary>Native module loading and the engine's settings file.</summary>
    internal static class IniReader
    {
        /// <summary>Loads the library; a library that isn't there gives no handle.</summary>
        public static IntPtr LoadLibraryEx(string path, IntPtr file, int flags)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path) || Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return IntPtr.Zero;
            }

            return NativeMethods.LoadLibraryEx(path, file, flags);
        }

        /// <summary>
        /// The settings file's name is not in the tree, so nothing is read: the default is given and 0 returned.
        /// </summary>
        public static int ReadValue(string section, string key, string defaultValue, StringBuilder buffer, int size, string directory)
        {
            buffer.Clear().Append(defaultValue);
            return 0;
        }

        /// <summary>The settings file's name is not in the tree, so nothing is written.</summary>
        public static bool WriteValue(string section, string key, string value, string directory)
        {
            return false;
        }
    }

    internal static class ModuleExports
    {
        /// <summary>The named export of the module as a delegate, or null when the module or the export is missing.</summary>
        public static T GetFunction<T>(StaticScopedModuleHandle module, string name)
            where T : class
        {
            if (module == null || module.IsInvalid)
            {
                return null;
            }

            IntPtr address = NativeMethods.GetProcAddress(module, name);
            return address == IntPtr.Zero ? null : (T)(object)Marshal.GetDelegateForFunctionPointer(address, typeof(T));
        }
    }

    /// <summary>A loaded native module, freed when the handle is released.</summary>
    internal sealed class StaticScopedModuleHandle : SafeHandle
    {
        public StaticScopedModuleHandle(IntPtr module)
            : base(IntPtr.Zero, true)
        {
            SetHandle(module);
        }

        public override bool IsInvalid => handle == IntPtr.Zero;

        protected override bool ReleaseHandle() => NativeMethods.FreeLibrary(handle);
    }

    internal static class CoreSignature
    {
        /// <summary>The licensing core's signature is not in the tree: nothing verifies against this empty one.</summary>
        public static byte[] GetSignature() => new byte[0];
    }

    /// <summary>Debug overrides of the activation service's settings; none is set.</summary>
    internal static class DebugOverrides
    {
        public static string GetProductName() => null;

        public static string GetProductVersion() => null;

        public static string GetVendorName() => null;

        public static string GetVendorCode() => null;
    }

    internal static class TypeUtils
    {
        /// <summary>The first of each group of equal items, in their order.</summary>
        public static IEnumerable<T> DistinctOrdered<T>(IEnumerable<T> items, IEqualityComparer<T> comparer)
        {
            HashSet<T> seen = new HashSet<T>(comparer);
            foreach (T item in items)
            {
                if (seen.Add(item))
                {
                    yield return item;
                }
            }
        }
    }

    /// <summary>
    /// The user's preferences, kept in an XML file under the "LICENSE/USER_PREFS" section, one element per preference.
    /// </summary>
    internal static class UserPreferenceStore
    {
        private const string RootName = "LICENSE";
        private const string SectionName = "USER_PREFS";

        /// <summary>The value, or an empty string when it isn't set.</summary>
        public static string GetUserPreference(string preferenceTag)
        {
            string path = LicensePaths.UserPreferencesPath();
            if (!File.Exists(path))
            {
                return string.Empty;
            }

            return XDocument.Load(path).Root?.Element(SectionName)?.Element(preferenceTag)?.Value ?? string.Empty;
        }

        /// <summary>Personalizes the preferences: without a user name this throws.</summary>
        public static void SetUserPreference(string preferenceTag, string value)
        {
            if (string.IsNullOrEmpty(SystemInformation.Username))
            {
                throw new InvalidOperationException("No user name: the user preferences can't be personalized.");
            }

            string path = LicensePaths.UserPreferencesPath();
            XDocument document = File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement(RootName));
            XElement section = document.Root.Element(SectionName);
            if (section == null)
            {
                section = new XElement(SectionName);
                document.Root.Add(section);
            }

            section.SetElementValue(preferenceTag, value);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            document.Save(path);
        }
    }

    public sealed class HttpClientTimeoutUserPreference
    {
        /// <summary>The stored timeout for web requests, in seconds, or null when none is stored.</summary>
        public double? HttpClientTimeout
        {
            get
            {
                double seconds;
                return double.TryParse(UserPreferenceStore.GetUserPreference(nameof(HttpClientTimeout)), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds > 0 ? seconds : (double?)null;
            }
        }
    }

    internal static class LegacyMigrator
    {
        /// <summary>
        /// Moves the user preferences that older versions kept in the application's user data folder
        /// (System.Windows.Forms.Application.UserAppDataPath\userpreferences.xml) to the current place, unless
        /// preferences are already there.
        /// </summary>
        public static void Migrate()
        {
            string legacyPath = Path.Combine(System.Windows.Forms.Application.UserAppDataPath, "userpreferences.xml");
            string path = LicensePaths.UserPreferencesPath();
            if (File.Exists(legacyPath) && !File.Exists(path))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.Copy(legacyPath, path);
            }
        }
    }

    internal static class ComputerIdProvider
    {
        /// <summary>
        /// The computer ID that the licensing core makes from the current licence key; without the core none is made.
        /// </summary>
        public static string GetComputerIdentifierProviderContent(global::Licensing.LicenseKey currentKey)
        {
            return string.Empty;
        }
    }

    internal static class NativeMethods
    {
        [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr LoadLibraryEx(string fileName, IntPtr file, int flags);

        [DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true, BestFitMapping = false)]
        public static extern IntPtr GetProcAddress(StaticScopedModuleHandle module, string name);

        [DllImport("kernel32", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool FreeLibrary(IntPtr module);
    }
}

namespace NationalInstruments.LicenseManagement.Engine.Common
{
    public interface IProcessUtilsAdapter
    {
        void LaunchUrl(string url);
    }

    public static class ProcessUtils
    {
        /// <summary>Opens the address with the system's handler for it.</summary>
        public static void LaunchUrl(string url)
        {
            Process.Start(url);
        }
    }
}
