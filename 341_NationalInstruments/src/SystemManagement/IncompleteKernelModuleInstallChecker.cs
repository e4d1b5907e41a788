using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using NationalInstruments.Core.IO;
using NationalInstruments.Core;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Checks whether NIPAL kernel modules were installed incorrectly
    /// </summary>
    [Export(typeof(IncompleteKernelModuleInstallChecker))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("RootContainer", "")]
    public class IncompleteKernelModuleInstallChecker
    {
        private const string PalName = "nipalps";
        private const string LinuxProcessDirectory = "/proc";
        private const string PalBinaryDirectory = "/usr/sbin/";
        private const string PalCheckBinary = "/usr/lib/x86_64-linux-gnu/ni-hwcfg-utility/bin/checknipalstatus";
        private const string PalStatusPass = "SUCCESS";
        private readonly Lazy<bool> _isOnLinuxWithInvalidPalState;

        /// <summary>
        /// Constructor
        /// </summary>
        protected IncompleteKernelModuleInstallChecker()
        {
            // This check takes a while so we defer it as long as possible
            _isOnLinuxWithInvalidPalState = new Lazy<bool>(CheckForLinuxWithInvalidPalState);
        }

        /// <summary>
        /// Signals if we're on Linux and the Hardware Configuration Utility is installed
        /// but with an invalid state indicating the SSIM module installation is incorrect
        /// </summary>
        public bool IsOnLinuxWithInvalidPalState => _isOnLinuxWithInvalidPalState.Value;

        /// <summary>
        /// Signals if the OS is Linux
        /// </summary>
        protected virtual bool IsOnLinux => OSInformation.OSType == OSType.Linux;

        /// <summary>
        /// Signals if the Hardware Configuration Utility is installed
        /// </summary>
        protected virtual bool IsPalInstalled => FileExists(LongPath.Combine(PalBinaryDirectory, PalName));

        /// <summary>
        /// Checks all lines in all process's status file
        /// and signals if any process name is PalName
        /// </summary>
        protected virtual bool SearchForRunningPalProcess()
        {
            // If /proc does not exist, no PAL process can be found, and
            // CheckForLinuxWithInvalidPalState then reports an invalid state.
            if (!LinuxProcessDirectoryReadable())
            {
                return false;
            }

            // Each /proc entry is probed for a status file; entries without one, including
            // non-process directories and processes that have exited, are skipped.
            return GetProcessDirectories()
                .Select(x => $"{x}/status")
                .Where(FileExists)
                .Any(IsPalProcess);
        }

        /// <summary>
        /// Signals if we're on Linux and Hardware Configuration Utility is installed
        /// but with an invalid state indicating the SSIM module installation is incorrect
        /// </summary>
        private bool CheckForLinuxWithInvalidPalState()
        {
            // Short-circuits so the slow process scan and checker run only on Linux with the PAL
            // binary present; the checker runs only if a PAL process was found.
            return IsOnLinux && IsPalInstalled &&
                   (!SearchForRunningPalProcess() || !CheckSuccessfulPalLibraryLoad());
        }

        /// <summary>
        /// Signals if the SSIM kernel modules were successfully loaded on Linux.
        /// Use this method instead of the '_isOnLinuxWithInvalidPalState' lazy member as that
        /// takes a long to compute and is not always needed in all cases.
        /// </summary>
        /// <returns>
        /// Returns true if the check application is not installed, reported success or gave no reply.
        /// Returns false if the check application reported an invalid SSIM state.
        /// </returns>
        private protected virtual bool CheckSuccessfulPalLibraryLoad()
        {
            if (!FileExists(PalCheckBinary))
            {
                return true;
            }

            // A fresh GUID in the name keeps concurrent or earlier checks from reading or deleting
            // each other's result file.
            var outputFilePath = $"/tmp/checknipalstatus-{Guid.NewGuid():N}.tmp";
            // The checker runs as a separate process and is not awaited; its only result is the
            // file it writes at this path.
            StartPalCheckApplication(outputFilePath);

            var result = ReadLibraryLoadResultFile(outputFilePath);
            // The file is deleted whether or not a result was read, so a late or timed-out run
            // leaves no result behind from this call.
            DeleteFileIfExists(outputFilePath);

            // No reply within the timeout counts as a successful load, so only an explicit
            // non-SUCCESS line reports an invalid state.
            return result ?? true;
        }

        /// <summary>
        /// Reads the result file by the PalCheckBinary
        /// </summary>
        /// <param name="outputFilePath">Path of the output file</param>
        /// <returns>
        /// true if PalCheckBinary reported SSIM as loaded correctly
        /// false if PalCheckBinary reported invalid SSIM state or is not able to report it back
        /// null if the PalCheckBinary didn't receive any reply
        /// </returns>
        private protected virtual bool? ReadLibraryLoadResultFile(string outputFilePath)
        {
            // Polls for at most five seconds, checking every 10 ms until the file appears.
            var timeout = DateTime.Now.AddSeconds(5);

            while (DateTime.Now < timeout)
            {
                if (FileExists(outputFilePath))
                {
                    try
                    {
                        // Only the first line is read; an empty first line or a file still being
                        // written keeps the loop polling instead of returning.
                        var result = ReadFile(outputFilePath).FirstOrDefault();

                        if (!string.IsNullOrEmpty(result))
                        {
                            // A prefix match, so extra text after SUCCESS on the same line still
                            // passes.
                            return result.StartsWith(PalStatusPass);
                        }
                    }
                    catch (System.IO.IOException)
                    {
                    }
                    catch (UnauthorizedAccessException)
                    {
                    }
                }
                else
                {
                    // There is no sleep once the file exists, so a file that stays empty or locked
                    // is retried without a pause until the timeout.
                    Thread.Sleep(10);
                }
            }

            return null;
        }

        /// <summary>
        /// Runs PalCheckBinary in a separate process
        /// </summary>
        /// <param name="outputFilePath">Path of the output file</param>
        private protected virtual void StartPalCheckApplication(string outputFilePath)
        {
            Process.Start(PalCheckBinary, outputFilePath);
        }

        private bool IsPalProcess(string statusFile)
        {
            try
            {
                // The first line of a status file has the form "Name:\tnipalps", so the text after
                // the last colon, trimmed, is the process name.
                return ReadFile(statusFile).First().Split(':').Last().Trim() == PalName;
            }
            catch (System.IO.IOException)
            {
                // A process can exit between the existence check and the read, so read failures
                // count as "not PAL" rather than failing the scan.
                return false;
            }
        }

        /// <summary>
        /// Reads the contents of the file line by line
        /// </summary>
        /// <param name="file">File to read</param>
        /// <returns>All lines of the file</returns>
        private protected virtual IEnumerable<string> ReadFile(string file)
        {
            return LongPathFile.ReadLines(file);
        }

        /// <summary>
        /// Checks the existence of the file
        /// </summary>
        /// <param name="file">Path of the file</param>
        /// <returns>true if the file exists</returns>
        private protected virtual bool FileExists(string file)
        {
            return LongPathFile.Exists(file);
        }

        /// <summary>
        /// Deletes the file if it exists
        /// </summary>
        /// <param name="file">Path of the file</param>
        private protected virtual void DeleteFileIfExists(string file)
        {
            if (FileExists(file))
            {
                LongPathFile.Delete(file);
            }
        }
        
        /// <summary>
        /// Checks whether the Linux processes directory is accessible
        /// </summary>
        /// <returns>True if the Linux processes directory is accessible</returns>
        private protected virtual bool LinuxProcessDirectoryReadable()
        {
            return LongPathDirectory.Exists(LinuxProcessDirectory);
        }

        /// <summary>
        /// Gets all directories from the Linux processes directory
        /// </summary>
        /// <returns>Process directories</returns>
        private protected virtual string[] GetProcessDirectories()
        {
            return LongPathDirectory.GetDirectories(LinuxProcessDirectory);
        }
    }
}
