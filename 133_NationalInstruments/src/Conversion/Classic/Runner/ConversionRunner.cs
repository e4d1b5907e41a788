using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Conversion.Classic;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.Conversion.Classic.Reporting;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// This class drives the conversion process.
    /// </summary>
    public sealed class ConversionRunner
    {
        /// <summary>
        /// Gets or sets the exit code to be used.
        /// </summary>
        public static int ExitCode { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="IConversionEventListener" />.
        /// </summary>
        public IConversionEventListener ConversionEventListener { get; set; }

        /// <summary>
        /// Gets the <see cref="ProjectConversionManager" />.
        /// </summary>
        public ProjectConversionManager ProjectConversionManager { get; private set; }

        private readonly Collection<TopLevelConversionItem> _topLevelConversionItems;

        private readonly ICompositionHost _host;

        private readonly bool _shutdownDispatcher;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConversionRunner" /> class.
        /// </summary>
        /// <param name="host">The composition host to use for the conversion.</param>
        /// <param name="log">The conversion log to use for the conversion.</param>
        /// <param name="outputDirectory">The directory to output the reports into.</param>
        /// <param name="topLevelConversionItems">The collection of items to load and/or convert.</param>
        /// <param name="conversionEventListener">The event listener that is used</param>
        /// <param name="shutdownDispatcher">Indicates whether the default dispatcher for the main thread should be shut down when done.</param>
        internal ConversionRunner(
            ICompositionHost host,
            CoreEventLog log,
            LVPath outputDirectory,
            Collection<TopLevelConversionItem> topLevelConversionItems,
            IConversionEventListener conversionEventListener,
            bool shutdownDispatcher)
        {
            _host = host;
            OutputDirectory = outputDirectory;
            ConversionEventListener = conversionEventListener;
            _topLevelConversionItems = topLevelConversionItems;
            _shutdownDispatcher = shutdownDispatcher;

            // The log manager is given the log before ProjectConversionManager, which receives the
            // same log.
            _host.GetSharedExportedValue<ConversionLogManager>().Initialize(log);

            this.ProjectConversionManager = new ProjectConversionManager(_topLevelConversionItems, OutputDirectory, log);

            AbsolutePath lvDirectory = _host.GetSharedExportedValue<ConvertSettings>().LVDirectory;
            if (lvDirectory != null)
            {
                // LVDirectory is registered as an installation of the highest supported major
                // version.
                _host.GetSharedExportedValue<LabVIEWInstallationInfo>().AddInstalledVersion(
                    VersionFeatures.MaximumSupportedMajorVersionNumber,
                    true,
                    lvDirectory);
            }
        }

        /// <summary>
        /// Event that is raised when the Load phase has completed.
        /// </summary>
        public event EventHandler<EventArgs> LoadPhaseFinished;

        /// <summary>
        /// An eventhandler that is raised when the conversion is done and the results will be written to disk.
        /// </summary>
        public event EventHandler<EventArgs> WritingReportsToDisk;

        /// <summary>
        /// Handler called when conversion actually finished.
        /// </summary>
        public event EventHandler<EventArgs> ConversionFinished;

        /// <summary>
        /// The directory to write the resulting converted files.
        /// </summary>
        public LVPath OutputDirectory { get; }

        /// <summary>
        /// Runs the first half of conversion.  After this phase is done, you may call RunConvert.
        /// </summary>
        public void RunLoad()
        {
            var conversionEntryManager = _host.GetSharedExportedValue<ConversionEntryManager>();
            var manager = _host.GetSharedExportedValue<ClassicFileManager>();

            if (ConversionEventListener != null)
            {
                // These are removed again in FinishUp, and only if the listener is still set at
                // that point.
                manager.FileFound += ConversionEventListener.FileFoundHandler;
                manager.FileLoadFinished += ConversionEventListener.FileLoadedHandler;

                conversionEntryManager.ConversionEntryPhaseChanged += ConversionEventListener.ConversionEntryPhaseChanged;
                conversionEntryManager.ConversionEntryAborted += ConversionEventListener.ConversionEntryAborted;
                conversionEntryManager.ConversionEntryCreated += ConversionEventListener.ConversionEntryCreated;
                this.ProjectConversionManager.LoadPhaseFinished += ConversionEventListener.LoadPhaseFinished;
            }
            this.ProjectConversionManager.InitializeMainThreadDependencies(_host);
            // Directory items are left out. The set is built now because FinishUp needs it after
            // ProjectConversionManager has been cleared.
            var topLevelEntries = _topLevelConversionItems.Where(item => !(item is DirectoryTopLevelConversionItem)).Select(item => item.SourceFullPath).ToHashSet();
            // Handlers are attached before LoadAsync starts so the events cannot be missed.
            this.ProjectConversionManager.LoadPhaseFinished += (sender, args) => OnLoadPhaseFinished();

            // FinishUp runs when ProjectConversionManager reports that conversion has finished,
            // which follows RunConvert.
            this.ProjectConversionManager.ConversionFinished += (sender, args) => this.FinishUp(topLevelEntries);
            // This returns at once. The load runs only while this thread's dispatcher processes
            // its queue.
            StartAtBackgroundPriority(async () =>
            {
                await this.ProjectConversionManager.LoadAsync(_host);
            });
        }

        /// <summary>
        /// Starts the perform operation at background priority and 
        /// pumps a message loop.  This is a reentrant method.
        /// </summary>
        /// <param name="taskFunction">The delegate to execute.</param>
        internal static void StartAtBackgroundPriority(Func<Task> taskFunction)
        {
            SynchronizationContext previousContext = SynchronizationContext.Current;

            // The temporary context makes FromCurrentSynchronizationContext post to this thread's
            // dispatcher at Background priority. Awaits inside taskFunction also resume there.
            SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(Dispatcher.CurrentDispatcher, DispatcherPriority.Background));

            // StartNew with a Func<Task> returns a Task<Task>. The outer task completes when the
            // delegate returns its task, not when the async work ends.
            Task t = Task.Factory.StartNew(taskFunction, CancellationToken.None,
                TaskCreationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
            t.IgnoreAwait(nameof(StartAtBackgroundPriority));
            // The caller's context is restored right away. Only the scheduled work uses the
            // dispatcher context.
            SynchronizationContext.SetSynchronizationContext(previousContext);
        }

        /// <summary>
        /// Runs the second half of conversion, where files are actually converted.
        /// </summary>
        public void RunConvert()
        {
            StartAtBackgroundPriority(async () =>
            {
                await this.ProjectConversionManager.ConvertAsync();
            });
        }

        void FinishUp(HashSet<LVPath> topLevelEntries)
        {
            _ = this.ProjectConversionManager.ConversionLog;

            try
            {
                // Listeners are told before any report is written.
                this.OnWritingReportsToDisk();

                var manager = _host.GetSharedExportedValue<ClassicFileManager>();

                // The file and entry managers are shared, so handlers are detached to stop later
                // runs from calling into this listener.
                if (ConversionEventListener != null)
                {
                    manager.FileFound -= ConversionEventListener.FileFoundHandler;
                    manager.FileLoadFinished -= ConversionEventListener.FileLoadedHandler;
                }


                var conversionEntryManager = _host.GetSharedExportedValue<ConversionEntryManager>();

                if (ConversionEventListener != null)
                {
                    conversionEntryManager.ConversionEntryPhaseChanged -= ConversionEventListener.ConversionEntryPhaseChanged;
                    conversionEntryManager.ConversionEntryAborted -= ConversionEventListener.ConversionEntryAborted;
                    conversionEntryManager.ConversionEntryCreated -= ConversionEventListener.ConversionEntryCreated;
                    this.ProjectConversionManager.LoadPhaseFinished -= ConversionEventListener.LoadPhaseFinished;
                }

                // From here on ProjectConversionManager is null.
                this.ProjectConversionManager = null;
                IEnumerable<ConversionEntry> allInterpretations = conversionEntryManager.AllEntries;

                // results.txt is written only when requested. Dependencies.txt is always written.
                if (_host.GetSharedExportedValue<ConvertSettings>().GenerateResultsFile)
                {
                    ReportWriter.WriteResultsFile(LongPath.Combine(LVPathHelper.LVPathToString(OutputDirectory), "results.txt"),
                        allInterpretations);
                }

                ReportWriter.WriteDependenciesFile(LongPath.Combine(LVPathHelper.LVPathToString(OutputDirectory), "Dependencies.txt"),
                    allInterpretations,
                    topLevelEntries);
                GenerateOutput host = _host.GetSharedExportedValue<GenerateOutput>();
                host.FinalizeReports(allInterpretations);
                host.CleanUp();
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
            }

            // Report errors are swallowed above, so shutdown and ConversionFinished still happen.
            if (_shutdownDispatcher)
            {
                // The shutdown is queued at Background priority, so work already queued at higher
                // priority runs first.
                Dispatcher.CurrentDispatcher.BeginInvokeShutdown(DispatcherPriority.Background);
            }

            // This is raised last, after reports and any shutdown request, even when reporting
            // failed.
            this.OnConversionFinished();
        }

        /// <summary>
        /// Gathers the list of global packages needed by the converted files.
        /// </summary>
        public IEnumerable<string> GatherNecessaryPackages()
        {
            // This must be called before conversion finishes, because FinishUp sets
            // ProjectConversionManager to null.
            return this.ProjectConversionManager.GatherNecessaryPackages();
        }

        private void OnWritingReportsToDisk()
        {
            this.WritingReportsToDisk?.Invoke(this, EventArgs.Empty);
        }

        private void OnLoadPhaseFinished()
        {
            this.LoadPhaseFinished?.Invoke(this, EventArgs.Empty);
        }

        private void OnConversionFinished()
        {
            this.ConversionFinished?.Invoke(this, EventArgs.Empty);
        }
    }
}
