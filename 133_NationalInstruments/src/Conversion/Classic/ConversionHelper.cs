using NationalInstruments.Controls.Design;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.LLB;
using NationalInstruments.Restricted.Conversion.Classic.Reporting;
using System;
using System.Windows;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Composition;
using NationalInstruments.Core.IO;
using NationalInstruments.Licensing;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.Restricted.Conversion.Classic.VI;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.LLB;
using NationalInstruments.UI;
using NationalInstruments.Linking;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.ConversionWizard;
using NationalInstruments.Restricted.Conversion.Classic;
using NationalInstruments.Design;
using System.Security.Cryptography;
using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.VI.TerminalReordering;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Conversion.Classic.FileTypes.ProjectFiles;
using System.Collections.ObjectModel;
using NationalInstruments.Conversion.Classic.FileTypes;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace NationalInstruments.Conversion.Classic
{
    public static class ConversionHelper
    {
        /// <summary>
        /// Creates a conversion runner using collections of absolute paths as input
        /// </summary>
        /// <param name="log">Log passed in from command line</param>
        /// <param name="files">List of the files selected on the command line</param>
        /// <param name="directories">List of the directories selected on the command line</param>
        /// <param name="conversionEventListener">IConversionEventListener</param>
        /// <param name="host">The composition host</param>
        /// <param name="shutdownDispatcher">True when the dispatcher will be shutdown after the runner completes</param>
        /// <returns>The conversion runner that is created using the settings from the host and the specified
        /// list of top-level conversion items.</returns>
        public static ConversionRunner CreateConversionRunner(CoreEventLog log,
            IList<LVPath> files,
            IList<LVPath> directories,
            IConversionEventListener conversionEventListener,
            ICompositionHost host,
            bool shutdownDispatcher)
        {
            // Every later step reads shared settings and exports from the host, so a null host is
            // rejected before anything else runs.
            Verifier.VerifyArgumentIsNotNull(host, "host");

            var settings = host.GetSharedExportedValue<ConvertSettings>();
            // The output folder is resolved, and may be created and removed again, before any
            // input is inspected, so it is decided even when the run later returns null.
            var outputPath = ConversionHelper.DetermineOutputDirectory(settings, log);
            var items = new Collection<TopLevelConversionItem>();
            // Report writers are composed into the host here, before the runner is built, so they
            // are in place when conversion starts; repeat calls do nothing.
            host.GetSharedExportedValue<ConversionHostState>().InitializeAdditionalConversionExports();

            // Any failure while grouping the inputs abandons the whole run, and no runner is
            // returned.
            if (!TryBuildTopLevelListsFromFilesAndDirectories(files, directories, items, host, log))
            {
                return null;
            }

            TestLogger.LogCommandLine("PasswordFilePath", true);
            // A missing or unreadable password file is logged but does not stop the run; with no
            // path set, nothing is imported.
            TryImportPasswordsFromFile(settings.PasswordFilePath, host, log);
            return new ConversionRunner(host, log, outputPath, items, conversionEventListener, shutdownDispatcher);
        }

        /// <summary>
        /// Picks the output folder. A raw directory is used as given only if it does not exist or
        /// holds no files; otherwise a timestamped subfolder of the user's directory, or of the
        /// default directory, is used.
        /// </summary>
        private static LVPath DetermineOutputDirectory(ConvertSettings settings, CoreEventLog log)
        {
            LVPath outputDir = null;

            if(!LVPathHelper.IsNullOrEmpty(settings.UserSpecifiedRawOutputDirectory))
            {
                // This directory, if it exists, must be empty.
                var rawPath = LVPathHelper.LVPathToString(settings.UserSpecifiedRawOutputDirectory);
                // Only files are counted, so a raw directory that holds nothing but subfolders
                // still qualifies as empty.
                if (!LongPathDirectory.Exists(rawPath) || !LongPathDirectory.EnumerateFiles(rawPath).Any())
                {
                    outputDir = new AbsolutePath(rawPath);
                }
            }

            // Reached when no raw directory is set or the given one already holds files.
            if (outputDir == null)
            {
                var outputDirIsEmpty = LVPathHelper.IsNullOrEmpty(settings.UserSpecifiedOutputDirectory);
                var baseOutputDirectory = outputDirIsEmpty ? ComputeDefaultOutputDirectory() : settings.UserSpecifiedOutputDirectory;

                outputDir = ComputeOutputDirectoryWithTimestamp(
                    baseOutputDirectory,
                    settings.ExecutionTimestamp,
                    log);
            }

            return outputDir;
        }

        /// <summary>
        /// Builds lists of top-level conversion items from a list of file and directory paths lists
        /// provided in the command-line. Loose files are placed in a shared loose VI group.
        /// </summary>
        /// <param name="files">The list of LabVIEW 7.0-8.6 file paths.</param>
        /// <param name="directories">The list of directory paths to search for LabVIEW 7.0-8.6 files.</param>
        /// <param name="topLevelConversionItems">The list onto which to place the top-level conversion items</param>
        /// <param name="host">The composition host</param>
        /// <param name="log">A reference to the log object for logging purposes</param>
        /// <returns>True when the top level conversion items are built successfully.
        /// False otherwise, indicates a problem building one of the top level conversion items.</returns>
        internal static bool TryBuildTopLevelListsFromFilesAndDirectories(
            IList<LVPath> files,
            IList<LVPath> directories,
            Collection<TopLevelConversionItem> topLevelConversionItems,
            ICompositionHost host,
            CoreEventLog log)
        {
            // Every loose file and every file inside an archive goes into this single shared item,
            // which is added once and only if it is not empty.
            var looseVIs = new LooseVITopLevelConversionItem();

            // Make copies so that sorting doesn't mutate the input lists.
            var filesLVPath = files.ToList();
            var dirsLVPath = directories.ToList();
            // Sorting fixes the order of the items, so the same selection always yields the same
            // job order.
            filesLVPath.Sort();
            dirsLVPath.Sort();

            // Go down the list of files and determine what type of item they are
            for (var i = 0; i < filesLVPath.Count; i++)
            {
                if (!LVPathHelper.IsPathRooted(filesLVPath[i]))
                {
                    // Relative paths are resolved against the process's current directory, so both
                    // the type check and the item get a full path.
                    filesLVPath[i] = LVPathHelper.GetFullPath(filesLVPath[i], null);
                }        

                var fileType = FileHelper.DetermineClassicFileTypeBasedOnExtension(filesLVPath[i], host);

                // Each project file becomes its own top-level item; a duplicated path yields
                // duplicate items.
                if (fileType is ClassicProjectType)
                {
                    // Add these to the list of top-level items
                    topLevelConversionItems.Add(new ProjectTopLevelConversionItem(filesLVPath[i]));
                }
                else if (fileType is ClassicLLBType)
                {
                    var archive = FileLoader.GetFile(filesLVPath[i], host) as Archive;

                    if (archive != null)
                    {
                        // Load all the VIs from the archive and place them into the shared-top level conversion item
                        foreach (var viName in archive.FileNames)
                        {
                            // Archive members are addressed as the archive path plus the member
                            // name, for example "lib.llb" with "a.vi" gives "lib.llb\a.vi".
                            looseVIs.AddLooseVI(LVPathHelper.Combine(filesLVPath[i], viName));
                        }
                    }
                    else
                    {
                        // An archive that cannot be loaded aborts the whole build, and items
                        // already added stay in the caller's collection.
                        return false;    // This indicates a problem creating one of the top-level conversion items
                    }
                }
                else
                {
                    // Put any other LabVIEW file in the shared top-level conversion item
                    looseVIs.AddLooseVI(filesLVPath[i]);
                }
            }

            // The loose group is added after all project items and before all directory items.
            if (!looseVIs.LooseVIs.IsEmpty())
            {
                topLevelConversionItems.Add(looseVIs);
            }

            // Go down the list of directories and make top-level conversion items for each of them
            for (var i = 0; i < dirsLVPath.Count; i++)
            {
                // Directory paths are neither made absolute nor checked for existence here.
                topLevelConversionItems.Add(new DirectoryTopLevelConversionItem(dirsLVPath[i]));
            }

            return true;
        }

        internal static string ComputeLogNameWithTimestamp(DateTime timestamp)
        {
            // An invariant culture keeps the name stable under any locale; for example 2024-03-05
            // 14:07:09 gives "ConversionLog2024_03_05_14_07_09".
            return "ConversionLog" + timestamp.ToString("yyyy_MM_dd_HH_mm_ss", CultureInfo.InvariantCulture);
        }

        internal static string ComputeLogPath(string logNameWithoutExtension)
        {
            // The log goes into the user's temp folder with a ".log" extension added.
            return LongPath.Combine(LongPath.GetTempPath(), logNameWithoutExtension + ".log");
        }

        /// <summary>
        /// Computes the timestamped output folder and confirms it can be created, then removes
        /// whatever this call created, so only the path is returned. If creation fails, a path
        /// under the default directory is returned, and that path is not checked.
        /// </summary>
        static LVPath ComputeOutputDirectoryWithTimestamp(LVPath directory, DateTime timestamp, CoreEventLog log)
        {
            LVPath resultPath;
            string resultDirPath = null;

            try
            {
                directory = LVPathHelper.GetFullPath(directory, null);
                // When the base path names an existing file, an empty relative path is returned in
                // place of a folder.
                if (LVPathHelper.FileExists(directory, null, null))
                {
                    return new RelativePath(string.Empty);
                }

                resultPath = ComputeTimestampDirectory(directory, timestamp);
                var resultDirectory = LVPathHelper.LVPathToString(resultPath);
                // This is captured before the folder is created, so the cleanup below removes only
                // directories that did not already exist.
                resultDirPath = GetFirstNonExistentDirectory(resultDirectory);
                // Creating the folder here only proves the path is writable; it is deleted again
                // in the finally block.
                LongPathDirectory.CreateDirectory(resultDirectory);
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                ConversionEventSource.Log.OutputDirectoryCouldNotBeCreated(
                    directory,
                    ex.Message);

                // new User Doc Directory
                resultPath = LVPathHelper.Combine(
                    ComputeDefaultOutputDirectory(),
                    timestamp.ToString("yyyy_MM_dd_HH_mm_ss", CultureInfo.InvariantCulture));

                LVPathHelper.LVPathToString(resultPath);
            }
            finally
            {
                // Remove the least nested directory created here; directories that already existed are preserved.
                if (!string.IsNullOrEmpty(resultDirPath) && LongPathDirectory.Exists(resultDirPath))
                {
                    LongPathDirectory.Delete(resultDirPath, true);
                }
            }

            return resultPath;
        }

        /// <summary>
        /// A test-only function that computes a specific timestamp directory in a given directory.
        /// This uses the file naming conventions from the main converter.
        /// </summary>
        /// <param name="directory">The directory</param>
        /// <param name="timestamp">The timestamp</param>
        /// <returns>The resulting directory path</returns>
        internal static LVPath ComputeTimestampDirectory(LVPath directory, DateTime timestamp)
        {
            // For example, a base folder "C:\Out" and 2024-03-05 14:07:09 give
            // "C:\Out\2024_03_05_14_07_09".
            return LVPathHelper.Combine(directory, timestamp.ToString("yyyy_MM_dd_HH_mm_ss", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Walks the specified directory path upwards to find the least-nested directory that doesn't exist.
        /// </summary>
        private static string GetFirstNonExistentDirectory(string directoryPath)
        {
            // Returns null when the path itself already exists, and the input path itself when only
            // its parent exists. For "C:\a\b\c" where only "C:\a" exists, it returns "C:\a\b".
            string lastDirectoryPath = null;
            if (LongPathDirectory.Exists(directoryPath))
            {
                return null;
            }

            do
            {
                lastDirectoryPath = directoryPath;
                directoryPath = LongPath.GetDirectoryName(directoryPath);
            }
            while (!string.IsNullOrEmpty(directoryPath) && !LongPathDirectory.Exists(directoryPath));

            return lastDirectoryPath;
        }

        /// <summary>
        /// Computes the default output directory of the converter, without the timestamp subfolder.
        /// </summary>
        /// <returns>The absolute path of the default output directory</returns>
        internal static AbsolutePath ComputeDefaultOutputDirectory()
        {
            // This is based on the user's Documents folder and does not depend on the settings.
            return new AbsolutePath(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\LabVIEW Projects");
        }

        /// <summary>
        /// Attempts to import password data from the specified path into the host's
        /// password store. Returns true if it succeeds.
        /// </summary>
        /// <param name="passwordFilePath">The path to the password file to import.</param>
        /// <param name="host">Composition host</param>
        /// <param name="log">The log of the session</param>
        public static bool TryImportPasswordsFromFile(string passwordFilePath, ICompositionHost host, CoreEventLog log)
        {
            if (string.IsNullOrEmpty(passwordFilePath))
            {
                // No password file configured counts as success.
                return true;
            }

            try
            {
                var passwordStore = host.GetSharedExportedValue<IPasswordStore>();
                // Only malformed or missing files are handled here; any other exception reaches
                // the caller, and passwords already added stay in the store.
                PasswordFile.ImportPasswords(passwordFilePath)
                    .ForEach(pair => passwordStore.AddPassword(pair.Pattern, pair.Password));

                return true;
            }
            catch (System.IO.InvalidDataException ex)
            {
                ConversionEventSource.Log.FailureInParsingPasswordFile(
                    passwordFilePath,
                    ex);
            }
            catch (System.IO.FileNotFoundException ex)
            {
                ConversionEventSource.Log.PasswordFileCouldNotBeFound(
                    passwordFilePath,
                    ex);
            }

            return false;
        }

        internal static ICompositionHost SetupCompositionHost(ConversionFeatureSetBase featureSet, bool setupShellApplication)
        {
            return SetupCompositionHost(
                featureSet,
                setupShellApplication,
                ConversionApplication.LicenseActivationStorage);
        }

        internal static ICompositionHost SetupCompositionHost(
            ConversionFeatureSetBase featureSet,
            bool setupShellApplication,
            LicenseActivationStorage licenseActivationStorage)
        {
            // Test runs keep whatever activation storage the feature set already holds.
            if (!GlobalTestingState.IsInTestCode)
            {
                featureSet.LicenseActivationStorage = licenseActivationStorage;
            }

            // Without startup info, the host is composed from no extra component locations.
            var compositionLocations = (ConversionWizardHelpers.ProductStartupInfo?.CreateFeatureSet() as ApplicationFeatureSet)?.ComponentPaths ??
                Enumerable.Empty<ComponentLocation>();

            var compositionHost = CompositionHost.InitializeNewHost(featureSet, compositionLocations);

            if (setupShellApplication)
            {
                ShellApplication.SetupHost(compositionHost, featureSet);
            }

            // Usage logging is set up on every host, whether or not the shell is set up.
            ConversionUsageDataLoggerHelper.Initialize(compositionHost);

            return compositionHost;
        }

        internal static void DisableNewProjectPackageDiscovery(ICompositionHost host)
        {
            foreach (var packageParticipant in
                host.GetSharedExportedValues<IProjectCreationParticipant>().OfType<NationalInstruments.ComponentEditor.Design.PackageDiscoveryProjectCreationParticipant>())
            {
                // This stops newly created projects from installing the latest packages during
                // conversion.
                packageParticipant.EnableInstallLatestPackages = false;
            }
        }

        /// <summary>
        /// APIs that work on .NET platform version less than 4.6 can throw an exception or cause a false negative
        /// this check narrows the window where it can happen by doing a check once during conversion sequence.
        /// </summary>
        internal static bool IsMD5Forbidden()
        {
            try
            {
                // Only creating the provider is tested; an InvalidOperationException is taken to
                // mean MD5 is not permitted on this machine.
                using (new MD5Cng()) { }
            }
            catch (System.InvalidOperationException)
            {
                // if we can't access MD5 Cryptography engine
                return true;
            }
            return false;
        }

        internal static void ResetConversionState(this ICompositionHost host)
        {
            // Each registered IResetState export clears its own state; the order follows the
            // host's enumeration.
            foreach (var conversionStateResetter in host.GetSharedExportedValues<IResetState>())
            {
                conversionStateResetter.ResetState();
            }
        }
    }
}
