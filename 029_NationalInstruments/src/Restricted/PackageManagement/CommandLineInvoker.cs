/*
 * Lists installed packages by running the package manager's command-line executable with a fixed
 * info argument, parsing its standard output with CommandLineOutputPackageParser and converting
 * the resulting dictionaries to Package objects. ExecuteCommand first checks that the executable
 * path is set and exists, then starts a hidden process without the shell, reads standard error
 * through an event while reading standard output to its end, and waits for exit. A failed start, a
 * Win32Exception or any text on standard error becomes a PackageManagerExecutionException, so
 * callers see one exception type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.PackageManagement;

namespace NationalInstruments.Restricted.PackageManagement
{
    /// <summary>
    /// Gets package metadata by invoking the VELLEVIA CLI and parsing the output.
    /// </summary>
#pragma warning disable CS0618
    [Export(typeof(IPackageDataSource))]
    [PartCreationPolicy(CreationPolicy.Shared)]
#pragma warning restore CS0618 // Type or member is obsolete
    [Obsolete(@"2017-11-02: Use RetrieveAllInstalledPackagesAsync for production code. This will be removed completely in 2018.")]
      internal sealed class CommandLineInvoker : IPackageDataSource
    {
        private const string ListInstalledPackageDetailsCommand = @"info-installed --use-cache";
        /// <summary>
        /// Parse resets its result list at the start of each call, so this one instance is reused
        /// for every query.
        /// </summary>
        private readonly CommandLineOutputPackageParser _parser = new CommandLineOutputPackageParser();

        /// <inheritdoc />
#pragma warning disable CS0618
        public IEnumerable<Package> QueryInstalledPackages()
#pragma warning restore CS0618 // Type or member is obsolete
        {
            var output = ExecuteCommand(ListInstalledPackageDetailsCommand);
            var packages = _parser.Parse(output);
            return PackageConverter.ToPackages(packages);
        }

        private string ExecuteCommand(string argument)
        {
            // The check runs before any process is started, so a missing or empty executable path
            // fails here rather than surfacing from Process.Start.
            if (!IsInstalled())
            {
                throw new PackageManagerExecutionException(LocalizationHelpers.NotLocalized(@"NI Package Manager is not installed."));
            }

            var startInfo = new ProcessStartInfo(PackageManagerInfo.CommandLineExecutableName, argument)
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };

            var errorMessage = new StringBuilder();
            string output;
            using (var processWatcher = new Process())
            {
                processWatcher.StartInfo = startInfo;
                // Null and empty lines are skipped (null marks the end of the stream), so only
                // nonblank error text makes errorMessage nonempty.
                processWatcher.ErrorDataReceived += (sender, e) =>
                {
                    if (!string.IsNullOrEmpty(e.Data))
                    {
                        errorMessage.AppendLine(e.Data);
                    }
                };

                try
                {
                    if (!processWatcher.Start())
                    {
                        throw new PackageManagerExecutionException(LocalizationHelpers.NotLocalized(@"VELLEVIA command line executable could not be started"));
                    }

                    // Standard error drains asynchronously while standard output is read
                    // synchronously, so neither pipe can fill up and stall the child while the
                    // other is being read.
                    processWatcher.BeginErrorReadLine();
                    output = processWatcher.StandardOutput.ReadToEnd();
                    // The parameterless WaitForExit also waits for the asynchronous error reading
                    // to reach end of stream, so errorMessage is complete before it is checked
                    // below.
                    processWatcher.WaitForExit();
                }
                catch (Win32Exception ex)
                {
                    throw new PackageManagerExecutionException(LocalizationHelpers.NotLocalized(@"Exception invoking VELLEVIA command line executable."), ex);
                }
            }

            // Any standard error text fails the whole query, even when standard output held data;
            // the exit code is never examined.
            if (errorMessage.Length > 0)
            {
                throw new PackageManagerExecutionException(LocalizationHelpers.NotLocalized(@"Error executing VELLEVIA command line executable: ") + errorMessage);
            }

            return RemoveExtraCarriageReturns(output);
        }

        private bool IsInstalled()
        {
            var cmdLocation = PackageManagerInfo.CommandLineExecutableName;
            return !string.IsNullOrEmpty(cmdLocation) && LongPathFile.Exists(cmdLocation);
        }

        /// <summary>
        /// This is a workaround for ProcessStartInfo class that converts every \n to \r\n.
        /// If not done, however, every line of JSON file will contain an 
        /// extra '\r' at the end, that will mess up final output of the parser.
        /// </summary>
        /// <param name="output">Unparsed output from VELLEVIA CLI</param>
        /// <returns>Modified string removing extra '\r' characters</returns>
        private static string RemoveExtraCarriageReturns(string output)
        {
            // Only a doubled carriage return before a line feed is collapsed, so "a\r\r\nb"
            // becomes "a\r\nb" while a normal "\r\n" is left unchanged.
            return output.Replace("\r\r\n", "\r\n");
        }
    }
}
