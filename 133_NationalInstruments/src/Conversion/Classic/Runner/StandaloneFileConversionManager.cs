/*
 * Imports one classic loose file into an existing, saved project. The static factory wraps the
 * chosen path in a single-path loose-VI conversion item, creates a timestamped child log and hands
 * both to the base manager, with the project root as the output directory.
 * ImportStandaloneFileAsync then initializes against the project host and clears earlier
 * conversion state. Next it runs a load phase that gathers dependencies and builds the session,
 * and converts packages inside one project batch operation. The result is read from the conversion
 * entry found for the imported path. A second import without a reset fails the assertion, because
 * loading sets DependenciesDetermined.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Conversion manager, responsible for converting or upgrading classic standalone files .
    /// Also known as loose files.
    /// </summary>
    public class StandaloneFileConversionManager : ConversionManager
    {
        private readonly Project _project;
        private readonly LooseVITopLevelConversionItem _conversionItem;

        /// <summary>
        /// Gets the selected path of the standalone file from the file import wizard user interface.
        /// </summary>
        internal LVPath PathToImport
        {
            get;
        }

        /// <inheritdoc />
        internal override bool ShouldSaveEntries => false;

        /// <summary>
        /// Creates a <see cref="StandaloneFileConversionManager"/>.
        /// </summary>
        /// <param name="host">The host from the <see cref="ImportParameters"/></param>
        /// <param name="project">The <see cref="Project"/> into which files and other artifacts will be added.</param>
        /// <param name="pathToImport">The selected path to import from the file import wizard user interface.</param>
        /// <returns>The <see cref="StandaloneFileConversionManager"/> created.</returns>
        public static StandaloneFileConversionManager CreateConversionManager(ICompositionHost host, Project project, LVPath pathToImport)
        {
            // The collection holds only the imported path, so this item is the sole top-level item
            // given to the base manager.
            var conversionItem = new LooseVITopLevelConversionItem(new Collection<LVPath>() { pathToImport });
            // The project's root directory becomes the output directory passed to the base
            // constructor.
            LVPath rootPath = LVPathHelper.CreateLVPath(project.RootDirectoryPath);
            var log = CreateLog(host);
            return new StandaloneFileConversionManager(project, pathToImport, conversionItem, rootPath, log);
        }

        /// <summary>
        /// Initializes and runs a conversion process to import the standalone files, performing any necessary conversion or upgrading steps.
        /// </summary>
        /// <returns>A <see cref="StandaloneFileConversionResult"/> object detailing the results of the import process.</returns>
        public async Task<StandaloneFileConversionResult> ImportStandaloneFileAsync()
        {
            ConversionLog.Assert(1620058674u, !DependenciesDetermined, "ProjectConversionManager should not load twice without resetting");

            // A new, unsaved project yields a generic file-conversion failure before the host is
            // initialized or any conversion state is reset.
            if (_project.IsNewAndUnsaved)
            {
                return StandaloneFileConversionResult.Failure(EnumerableHelper.ToEnumerable(ConversionMessageFactory.ErrorConvertingFile()));
            }

            Initialize(_project.Host);

            // ensure that all state associated with a previous conversion process in the current session is removed.
            ConversionHelper.ResetConversionState(Host);

            // On load failure the message is either the dependency gatherer's own error or, after
            // a caught exception, the generic conversion error.
            if (!TryLoadStandaloneFile(out var errorMessage))
            {
                return StandaloneFileConversionResult.Failure(EnumerableHelper.ToEnumerable(errorMessage));
            }

            // The entry for the imported path is the one whose abort flag, converter and error log
            // decide the final result.
            ConversionEntry entry = ConversionEntryManager.FindEntry(PathToImport);

            // The using block ends the batch operation even if conversion throws, so project
            // changes from the conversion are grouped in one batch.
            using (_project.BeginBatchOperation())
            {
                await ConvertStandaloneFileAsync(entry);
            }

            return CreateStandaloneFileConversionResult(entry);
        }

        private StandaloneFileConversionManager(Project project, LVPath pathToImport, LooseVITopLevelConversionItem conversionItem,
            LVPath outputDirectory, Core.CoreEventLog log)
            : base(EnumerableHelper.ToEnumerable(conversionItem), outputDirectory, log)
        {
            // The import runs inside the current project, so that project stays open, and UI
            // updates remain allowed during conversion.
            ShouldCloseLastProject = false;
            _project = project;
            PathToImport = pathToImport;
            _conversionItem = conversionItem;
            AllowUIUpdatesWhileConverting = true;
        }

        private bool TryLoadStandaloneFile(out ConversionMessage errorMessage)
        {
            try
            {
                ConversionEventSource.Log.LoadPhaseStarted();
                var sessionBuilder = new ConversionSessionBuilder(Host);
                var depsGatherer = new StandaloneFileDependenciesGatherer(_project, _conversionItem, sessionBuilder);

                // A non-null message stops loading before a session is built, leaving
                // DependenciesDetermined false; the finally block still signals the end of the
                // load phase.
                errorMessage = depsGatherer.AddDependencies();
                if (errorMessage != null)
                {
                    return false;
                }

                ConversionSession = sessionBuilder.BuildSession(this);
                // Single expects exactly one package; any other count throws, which the catch
                // block handles when its filter accepts the exception.
                ConversionPackage package = AllConversionPackages.Single();
                package.LockEntries();

                DependenciesDetermined = true;

                // Names are registered only for a package that has not failed and whose output
                // paths verify; otherwise loading still returns true and the failure surfaces
                // through the entry.
                if (package.PackageState != ConversionPackageState.Failed &&
                    package.VerifyOutputPaths())
                {
                    package.RegisterAllQualifiedNames();
                }
            }
            catch (Exception exception) when (exception.ShouldExceptionBeCaught())
            {
                // Every package not already failed is aborted with the unexpected exception.
                foreach (ConversionPackage package in AllConversionPackages.Where(p => p.PackageState != ConversionPackageState.Failed))
                {
                    AbortPackageOnUnexpectedError(package, exception);
                }

                // When the settings ask for it, the original exception is rethrown with its stack
                // intact instead of being turned into a message.
                if (Host.GetSharedExportedValue<ConvertSettings>().RethrowUnexpectedExceptions)
                {
                    throw;
                }

                errorMessage = ConversionMessageFactory.ErrorConvertingFile();
                return false;
            }
            finally
            {
                OnLoadPhaseFinished();
            }

            return true;
        }

        private async Task ConvertStandaloneFileAsync(ConversionEntry conversionEntry)
        {
            // Packages are converted only when the entry was not aborted during loading.
            if (!conversionEntry.Aborted)
            {
                await ConvertPackagesAsync();
            }

            // The flag is checked again because conversion itself may abort the entry, whose
            // primary package then moves to the error phase.
            if (conversionEntry.Aborted)
            {
                conversionEntry.PrimaryPackage.MoveToErrorPhase();
            }
        }

        private StandaloneFileConversionResult CreateStandaloneFileConversionResult(ConversionEntry conversionEntry)
        {
            // A non-aborted entry whose converter is some other type is still reported as a
            // failure, carrying the entry's error-log messages.
            if (!conversionEntry.Aborted && conversionEntry.Converter is DefinitionGeneratingConverter)
            {
                return StandaloneFileConversionResult.Success(conversionEntry);
            }

            return StandaloneFileConversionResult.Failure(conversionEntry.ErrorLog.Messages);
        }

        private static Core.CoreEventLog CreateLog(ICompositionHost host)
        {
            // The log name is derived from the current local time, and the shared log manager is
            // initialized with the new child of the global log.
            string logParentLogName = ConversionHelper.ComputeLogNameWithTimestamp(DateTime.Now);
            Core.CoreEventLog conversionLog = Core.Log.Global.AddChildLog(logParentLogName);
            host.GetSharedExportedValue<ConversionLogManager>().Initialize(conversionLog);
            return conversionLog;
        }
    }
}
