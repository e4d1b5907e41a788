using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.CCode.Text.Parsing;

namespace NationalInstruments.Restricted.CCode.Text
{
    /// <summary>
    /// Provides convenience methods for accessing an AStyle text formatter and accessing settings for AStyle.
    /// </summary>
    internal static class AStyle
    {
        /// <summary>
        /// Passed unchanged to FormatterMain on every call.
        /// </summary>
        private const string Options = "-A1 -s4 -S -K -w -Y -y";
        /// <summary>
        /// Must match FormatterDllName in NativeMethods, so the bare-name import binds to the
        /// module loaded from this path.
        /// </summary>
        private const string AStyleDllName = "FormatterHelper.dll";

        /// <summary>
        /// Formats a piece of string according to a variety of formatting options.
        /// </summary>
        /// <param name="code">The code to format</param>
        /// <param name="formatted">The formatted code</param>
        /// <returns>True if the formatter produced output, otherwise false</returns>
        public static bool Format(string code, out string formatted)
        {
            formatted = String.Empty;
            // Zero means the DLL is not loaded or the formatter produced nothing. formatted then
            // stays empty.
            var textOut = NativeMethods.FormatterMainHelper(code, Options);
            if (textOut == IntPtr.Zero)
            {
                return false;
            }

            // The native buffer is copied into a managed string before it is released. textOut
            // must not be used after disposal.
            formatted = Marshal.PtrToStringAnsi(textOut);
            NativeMethods.FormatterDisposeHelper(textOut);

            return true;
        }

        /// <summary>
        /// Returns the path of AStyle's dll from the include directory or as specified in the regsitry. Returns the empty string if no valid path is found.
        /// </summary>
        /// <returns>The path of AStyle's dll, or the empty string if no valid path is found.</returns>
        public static string GetAStyleDllPath()
        {
			// The include directory is tried first and the registry second.
			string headerDir = LocationHelper.GetAstyleIncludeDir();
			if (!string.IsNullOrEmpty(headerDir))
			{
				string dllPath = headerDir + "\\"+AStyleDllName;
				if (LongPathFile.Exists(dllPath))
					return dllPath;
			}

            RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\National Instruments\\ArtisticStyle");

            if (registryKey == null)
            {
                return String.Empty;
            }

            string[] versions = registryKey.GetSubKeyNames();

            string latestVersion = String.Empty;
            Version latestVersionNumber = new Version(0, 0);

            foreach (string version in versions)
            {
                Version possiblyNewMax;

                // Subkey names are compared component by component as versions and non-numeric names are
                // ignored. This makes "2.10" outrank "2.9".
                if (Version.TryParse(version.Contains(".") ? version : version + ".0", out possiblyNewMax))
                {
                    if (possiblyNewMax > latestVersionNumber)
                    {
                        latestVersionNumber = possiblyNewMax;
                        latestVersion = version;
                    }
                }
            }

            RegistryKey latestVersionKey = registryKey.OpenSubKey(latestVersion);
            registryKey.Close();

            if (latestVersionKey == null)
            {
                return String.Empty;
            }

            string regKeyPath = (string)latestVersionKey.GetValue("Path");
            latestVersionKey.Close();

            if (regKeyPath == null)
            {
                return String.Empty;
            }

            // Adds a trailing backslash so appending the DLL name gives a valid path.
            if (!regKeyPath.EndsWith("\\", StringComparison.CurrentCultureIgnoreCase))
            {
                regKeyPath += "\\";
            }
            string aStyleDllPath = regKeyPath + AStyleDllName;

            if (!LongPathFile.Exists(aStyleDllPath))
            {
                return String.Empty;
            }
               
            return aStyleDllPath;
        }

        /// <summary>
        /// Get or sets the AStyle DLL handle.
        /// </summary>
        public static IntPtr AStyleDllHandle
        {
            get { return NativeMethods.AStyleDllHandle; }
            set { NativeMethods.AStyleDllHandle = value; }
        }
    }
}
