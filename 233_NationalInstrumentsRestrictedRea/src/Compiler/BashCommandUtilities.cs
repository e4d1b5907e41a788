using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.RemoteNativeTarget.Compiler;

namespace NationalInstruments.Restricted.RealTime.Compiler
{
    /// <summary>
    /// Helpers for executing bash commands.
    /// </summary>
    internal static class BashCommandUtilities
    {
        /// <summary>
        /// Command to query the package info of all installed built applications.
        /// </summary>
        public static readonly string QueryInstalledApplicationsCommand = "if [ -d /home/lvuser/brivevan/bin/builtapp ]; then for package in `ls /home/lvuser/brivevan/bin/builtapp`; do /usr/bin/opkg info ${package%/}; done; fi";

        /// <summary>
        /// Path to directory containing all initialization scripts
        /// </summary>
        public const string InitializationScriptDirectory = "/etc/init.d";

        /// <summary>
        /// Command to list all installed init scripts.
        /// </summary>
        public const string ListInstalledInitScriptsCommand = "ls /etc/rc*.d/S* | sed 's/.*S[0-9][0-9]//;s/@$//' | sort | uniq";

        /// <summary>
        /// Template to enable a service as a startup service
        /// </summary>
        public const string EnableServiceCommandTemplate = "update-rc.d {0} start 97 4 5 . stop 3 0 1 2 3 6 .";

        /// <summary>
        /// Template to disable a service as a startup service
        /// </summary>
        public const string DisableServiceCommandTemplate = "update-rc.d -f {0} remove";

        /// <summary>
        /// Returns the output of "opkg info" parsed into an IEnumerable of PackageInfo.
        /// If no packages have been installed, then opkg will not return any packages, and this method will return an empty IEnumerable.
        /// </summary>
        public static IEnumerable<BuiltApplicationPackageInfo> ParseBuiltApplicationPackagesInfo(string[] rawOpkgInfoOutput, IEnumerable<string> startupApplications)
        {
            // Parsing is deferred until the result is enumerated, so malformed output throws at
            // that point, not when this method is called.
            var packagesInfo = ExtractIndividualPackagesInfo(rawOpkgInfoOutput);
            foreach (var packageInfo in packagesInfo)
            {
                yield return ParsePackageInfo(packageInfo, startupApplications);
            }
        }

        private static BuiltApplicationPackageInfo ParsePackageInfo(IList<string> packageInfo, IEnumerable<string> startupApplications)
        {
            string packageName = string.Empty;
            Version packageVersion = null;
            string componentName = string.Empty;
            foreach (var packageInfoLine in packageInfo)
            {
                // Each line in a block needs a colon. Only the first colon splits the line, so
                // values may contain further colons.
                int indexOfColon = packageInfoLine.IndexOf(':');
                string prefix = packageInfoLine.Substring(0, indexOfColon);
                string value = packageInfoLine.Substring(indexOfColon + 1).Trim(' ');

                // Fields not listed here are ignored; if a field repeats, the last value wins.
                switch (prefix)
                {
                    case "Package":
                        packageName = value;
                        break;
                    case "Version":
                        // A Version string must be purely numeric and dotted: "1.2.3" parses,
                        // while a suffix such as "1.2-r0" makes the constructor throw.
                        packageVersion = new Version(value);
                        break;
                    case "XB-LabVIEWComponentName":
                        componentName = value;
                        break;
                }
            }
            ThrowIfPackageInfoIsMalformed(packageName, componentName, packageVersion);
            
            // Startup status comes from exact membership of the package name in the init-script
            // list.
            var trigger = startupApplications.Contains(packageName) ? BuiltApplicationTrigger.Startup : BuiltApplicationTrigger.None;
            return new BuiltApplicationPackageInfo(componentName, packageName, packageVersion, trigger);
        }

        private static IEnumerable<IList<string>> ExtractIndividualPackagesInfo(string[] rawOpkgInfoOutput)
        {
            // The predicate puts a break next to any empty line, so blank separators end up in
            // groups of their own, and IsEmptyInfo drops them.
            return rawOpkgInfoOutput.Split((firstLine, secondLine) => string.IsNullOrEmpty(firstLine) || string.IsNullOrEmpty(secondLine))
                                    .Unless(IsEmptyInfo);
        }

        private static bool IsEmptyInfo(IList<string> packageInfo)
        {
            // && binds tighter than ||, so a group is empty if it has no lines or only a single
            // empty line.
            return !packageInfo.Any() || packageInfo.HasExactly(1) && string.IsNullOrEmpty(packageInfo[0]);
        }

        private static void ThrowIfPackageInfoIsMalformed(string packageName, string componentName, Version version)
        {
            // Version stays null when the block has no Version line, so a block missing any of the
            // three fields fails.
            if (string.IsNullOrEmpty(packageName) || string.IsNullOrEmpty(componentName) || version == null)
            {
                throw new ArgumentException("The 'opkg info' output is malformed. Package and component name cannot be null or empty. Version has to be valid.");
            }
        }

        public static string[] GetStdoutLines(string rawStdOutput)
        {
            // The split is on '\n' only, and a trailing newline adds an empty last element:
            // "a\nb\n" gives "a", "b", "".
            return rawStdOutput.Split('\n');
        }

        /// <summary>
        /// Only CRLF pairs are converted; a lone '\r' is left in place.
        /// </summary>
        public static string ConvertToUnixLineEnding(string command)
        {
            // force conversion to Unix line endings
            return command.Replace("\r\n", "\n");
        }

        /// <summary>
        /// Quotes a value so that the shell treats it as a single literal argument.
        /// </summary>
        public static string QuoteShellArgument(string argument)
        {
            // Embedded single quotes become '\'' (close the quote, add an escaped quote, reopen).
            // For example, it's becomes 'it'\''s', and null becomes ''.
            return "'" + (argument ?? string.Empty).Replace("'", "'\\''") + "'";
        }
    }
}
