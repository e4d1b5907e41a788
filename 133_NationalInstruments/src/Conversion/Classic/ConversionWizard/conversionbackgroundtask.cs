using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.ProjectFiles;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Core.Logging.Appenders;
using NationalInstruments.Restricted.Conversion.Classic.ConversionWizard;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using IHostConfiguration = NationalInstruments.Restricted.Conversion.Classic.ConversionWizard.IHostConfiguration;
using NationalInstruments.Licensing;
using NationalInstruments.Shell;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
	/// <summary>
	/// Handles execution of a Classic to current generation LabVIEW Project Conversion.
	/// Calls the runner to do the main work and watches for abort events.
	/// </summary>
	public partial class ConversionBackgroundTask
	{
		/// <summary>
		/// Set when the runner reports the conversion finished, when no runner could be made, when
		/// setup throws, when file loading is cancelled, and by Cancel. As an AutoResetEvent it
		/// releases one waiter and then clears itself.
		/// </summary>
		private readonly AutoResetEvent _conversionFinishedEvent;
		private readonly DispatcherManager _dispatcherManager;
		private readonly BackgroundWorker _worker;
		private readonly List<LVPath> _files;
		private readonly List<LVPath> _directories;
		private readonly ConversionProgressHelper _conversionProgressHelper;
		private readonly IHostConfiguration _hostConfiguration;
		/// <summary>
		/// Keeps RunTask from starting the worker a second time. Only Reset clears it.
		/// </summary>
		private bool _taskHasRun;
		private ICompositionHost _host;
		private ConversionInfo _conversionData;
		private ConversionRunner _conversionRunner;
		private SimpleFileAppender _logFileAppender;

		/// <summary>
		/// Creates a background task.
		/// </summary>
		/// <param name="licenseActivationStorage">The license activation storage.</param>
		public ConversionBackgroundTask(LicenseActivationStorage licenseActivationStorage)
			: this(null, new DedicatedDispatcherManager(licenseActivationStorage))
		{
		}

		/// <summary>
		/// Shutdown cancels this source and Reset replaces it. The queued and event-driven steps
		/// check it first, so they do nothing once shutdown has begun.
		/// </summary>
		private CancellationTokenSource _cancellationToken = new CancellationTokenSource();

		/// <summary>
		/// hostConfiguration may be null, as the public constructor passes. The dispatcher manager
		/// receives this instance only after every field and worker handler is assigned.
		/// </summary>
		internal ConversionBackgroundTask(IHostConfiguration hostConfiguration, DispatcherManager dispatcherManager)
		{
			_hostConfiguration = hostConfiguration;
			_files = new List<LVPath>();
			_directories = new List<LVPath>();
			_dispatcherManager = dispatcherManager;
			_conversionFinishedEvent = new AutoResetEvent(false);
			_conversionData = null;
			_conversionRunner = null;
			_logFileAppender = null;
			_taskHasRun = false;
			_worker = new BackgroundWorker
					  {
						  WorkerReportsProgress = true,
						  WorkerSupportsCancellation = true,
					  };
			_worker.ProgressChanged += OnProgressChanged;
			_worker.RunWorkerCompleted += OnRunWorkerCompleted;
			_worker.DoWork += DoWork;
			_conversionProgressHelper = new ConversionProgressHelper(_worker);
			_dispatcherManager.InitializeBackgroundTask(this);
		}

		/// <summary>
		/// Invoked when all load phases are finished.
		/// </summary>
		public event EventHandler<EventArgs> LoadPhaseFinished;

		/// <summary>
		/// Invoked when the file loading is aborted.
		/// </summary>
		public event EventHandler<EventArgs> LoadPhaseCanceled;

		/// <summary>
		/// Invoked when the background worker reports progress.
		/// </summary>
		public event ProgressChangedEventHandler ProgressChanged;

		/// <summary>
		/// Invoked when the background worker has completed.
		/// </summary>
		public event RunWorkerCompletedEventHandler RunWorkerCompleted;

		/// <summary>
		/// This property returns true if any conversion entries had fatal errors that aborted conversion
		/// </summary>
		public bool AnyEntriesHaveAborts
		{
			// OutputTree stays null until CalculateOutputTreeAsync has completed. This property,
			// the expand and collapse methods and UpdateVisibility all throw if called before
			// that.
			get { return OutputTree.Any(root => root.AnyOfSelfAndChildren(i => i.HasAbort)); }
		}

        /// <summary>
        /// The host used to create this conversion task
        /// </summary>
        public ICompositionHost Host
        {
            get
            {
                return _host;
            }
            private set
            {
                _host = value;
            }
        }
        
        /// <summary>
        /// Gets the conversion runner.
        /// </summary>
        public ConversionRunner ConversionRunner
		{
			get { return _conversionRunner; }
		}

        

        /// <summary>
        /// The entry point for the background worker
        /// This is the main loop of setting up the environment then running the conversion process.
        /// </summary>
        private void RunConversion()
		{
            // Queued on the dispatcher by the ConversionInfo setter. Every way out other than a
            // normal load start sets the finished event, so nothing waiting on it is left blocked.
            try
            {
                // Shutdown may run before this queued call is reached.
                if (_cancellationToken.IsCancellationRequested)
                {
                    return;
                }
                OnHostReady(Host);
               
                // Folder paths go to the directory list and all other paths to the file list.
                CreateListOfFilesAndDirectoriesToConvert(_conversionData.ConversionTask);
				
				// The helper gets the host before it is handed to the runner.
				_conversionProgressHelper.Host = Host;
                _conversionRunner = ConversionHelper.CreateConversionRunner(_conversionData.Log, _files, _directories,
                                                                            _conversionProgressHelper, Host, false);
                if (_conversionRunner != null)
                {
					//there are some properties historically we take from DispatcherUtility instead of DispatcherManager. Set them now.
					_conversionRunner.ProjectConversionManager.AllowUIUpdatesWhileConverting =
						_dispatcherManager.AllowUIUpdates;
                    _conversionRunner.WritingReportsToDisk += _conversionProgressHelper.WritingReportsToDisk;
                    // Subscribed before RunLoad so events raised during loading are not missed.
                    _conversionRunner.LoadPhaseFinished += HandleRunnerLoadPhaseFinished;
                    _conversionRunner.ConversionFinished += ConversionFinished;
                    _conversionRunner.RunLoad();
                }
                else
                {
                    // Without a runner no load or finish events will ever arrive, so completion is
                    // signalled here.
                    _conversionFinishedEvent.Set();
                }
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // Logging the exception
                Log.ReportError(3891763609, e, "An error occurred while initializing conversion.");
                _conversionFinishedEvent.Set();
            }
            
        }

		private void HandleRunnerLoadPhaseFinished(object runner, EventArgs loadFinishedArgs)
		{
            // After shutdown neither load event is raised.
            if (_cancellationToken.IsCancellationRequested)
            {
                return;
            }
            
            // If the file manager cancelled loading, LoadPhaseCanceled is raised instead of
            // LoadPhaseFinished, so at most one of the two fires.
            if (Host.GetSharedExportedValue<ClassicFileManager>().FileLoadingCancellation.IsCancellationRequested)
			{
				_conversionFinishedEvent.Set();
				OnLoadPhaseCanceled(loadFinishedArgs);
				return;
			}
            OnLoadPhaseFinished(loadFinishedArgs);
            
        }

        /// <summary>
        /// The background task worker invoked the progress changed event
        /// </summary>
        /// <param name="sender">The worker instance</param>
        /// <param name="args">The containing the details of the progress</param>
        protected virtual void OnProgressChanged(object sender, ProgressChangedEventArgs args)
        {
            // Copied to a local so an unsubscribe between the check and the call cannot leave a
            // null handler.
            var handler = ProgressChanged;

            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Called when the conversion completes or when it is cancelled
        /// </summary>
        /// <param name="sender">The worker instance</param>
        /// <param name="args">The containing the details of the finishing state</param>
        protected virtual void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)
        {
            var handler = RunWorkerCompleted;

            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Call this method after all the files are loaded and ready for conversion.
        /// </summary>
        /// <param name="e">The parameter</param>
        protected virtual void OnLoadPhaseFinished(EventArgs e)
        {
            var handler = LoadPhaseFinished;
            if (handler != null)
            {
                handler(this, e);
            }
        }

		/// <summary>
		/// Call this method after a load failure requiring user attention has occurred
		/// </summary>
		/// <param name="e">The parameter</param>
		protected virtual void OnLoadPhaseCanceled(EventArgs e)
		{
			var handler = LoadPhaseCanceled;
			if (handler != null)
			{
				handler(this, e);
			}
		}

        private void ConversionFinished(object sender, EventArgs e)
        {
            _conversionFinishedEvent.Set();
        }

        /// <summary>
        /// Proceed with the conversion process
        /// </summary>
        public void ProceedWithConversion()
        {
            // Requires the runner created by RunConversion, so this belongs after
            // LoadPhaseFinished.
            if (_cancellationToken.IsCancellationRequested)
            {
                return;
            }
            
            // Conversion is queued on the dispatcher thread at WorkerHigh priority instead of
            // running on the caller's thread.
            _dispatcherManager.Dispatcher.BeginInvoke(AsyncTaskPriority.WorkerHigh, PlatformDispatcher.AsyncOperationAlwaysValid, _conversionRunner.RunConvert, "ProceedWithConversion");
        }
        
        /// <summary>
        /// Run the conversion task in background
        /// </summary>
        public void RunTask()
        {
            // The worker is started at most once per run. Reset clears the flag and starts it
            // again.
            if (!_taskHasRun)
            {
                _taskHasRun = true;
                _worker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Collapses the output tree
        /// </summary>
        public void CollapseOutputTree()
        {
            OutputTree.ForEach(root => root.UpdateSelfAndChildren(i => i.IsExpanded = false));
        }

        /// <summary>
        /// Expands the output tree
        /// </summary>
        public void ExpandOutputTree()
        {
            OutputTree.ForEach(root => root.UpdateSelfAndChildren(i => i.IsExpanded = true));
        }

        /// <summary>
        /// Updates the visibility of all entries contained in the output tree.
        /// </summary>
        /// <param name="filterToErrorsOnly">if set to <c>true</c> only entries requiring attention will be visible.</param>
        public void UpdateVisibility(bool filterToErrorsOnly)
        {
            foreach (OutputEntryInfo entry in OutputTree)
            {
                UpdateVisibility(entry, filterToErrorsOnly);
            }
        }

        /// <summary>
        /// Gets or sets the conversion info.
        /// </summary>
        /// <value>The conversion info.</value>
        public ConversionInfo ConversionInfo
        {
            get { return _conversionData; }
            set
            {
                // Only one assignment is allowed per run; Reset returns it to null. Assigning it
                // queues RunConversion.
                if (_conversionData == null)
                {
                    _conversionData = value;
                    _dispatcherManager.Dispatcher.BeginInvoke(AsyncTaskPriority.WorkerHigh, PlatformDispatcher.AsyncOperationAlwaysValid, RunConversion, "ConversionInfo");
                }
                else {
                    throw new InvalidOperationException("Cannot set ConversionInfo more than once.");
                }
            }
        }

        /// <summary>
        /// Gets the conversion progress helper.
        /// </summary>
        /// <value>The conversion progress helper.</value>
        public ConversionProgressHelper ConversionProgressHelper
        {
            get { return _conversionProgressHelper; }
        }

        /// <summary>
        /// Gets the files.
        /// </summary>
        /// <value>The files.</value>
        public IEnumerable<LVPath> Files
        {
            get { return _files; }
        }

        /// <summary>
        /// Gets the directories.
        /// </summary>
        /// <value>The directories.</value>
        public IEnumerable<LVPath> Directories
        {
            get { return _directories; }
        }

        /// <summary>
        /// Gets the output tree.
        /// </summary>
        /// <value>The output tree.</value>
        public ObservableCollection<OutputEntryInfo> OutputTree { get; private set; }

        /// <summary>
        /// Adds the file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        public void AddFile(LVPath filePath)
        {
            _files.Add(filePath);
        }

        /// <summary>
        /// Adds the directory.
        /// </summary>
        /// <param name="directoryPath">The directory path.</param>
        public void AddDirectory(LVPath directoryPath)
        {
            _directories.Add(directoryPath);
        }

        /// <summary>
        /// Calculate a tree of conversion results to be presented to the user after conversion.
        /// </summary>
        public async Task CalculateOutputTreeAsync()
        {
            if (_cancellationToken.IsCancellationRequested)
            {
                return;
            }
            
            // Requires the runner for its output directory. The root node is that folder.
            var entryManager = Host.GetSharedExportedValue<ConversionEntryManager>();

            var root = new OutputEntryInfo(_conversionRunner.OutputDirectory,
                                           _conversionRunner.OutputDirectory.LVPathToString(),
                                           FileType.Folder,
                                           new List<ConversionMessage>(),
                                           Enumerable.Empty<string>());
            // A set, so a package shared by several entries gets a single node.
            var packages = new HashSet<ConversionPackage>();
            
            foreach (var entry in entryManager.AllEntries)
            {
                if (ShouldDisplayInPreview(entry))
                {
                    var messages = await entry.GatherLoadConversionMessagesAsync();
                    // Top-level items are deduplicated before their names are taken. Two distinct
                    // items with the same name both appear.
                    var dependents = entry.Packages.Select(p => p.TopLevelConversionItem).ToHashSet().Select(t => t.TopLevelNameWithExtension);
                    var node = new OutputEntryInfo(entry.NextGenFilePath,
                        entry.ClassicFileDiskPath.GetFileType(),
                        messages, dependents);

                    root.AddChild(node);
                }

                // Packages are gathered from every entry, including entries not shown in the
                // preview.
                packages.AddRange(entry.Packages);
            }

            foreach (var package in packages)
            {
                var messages = new List<ConversionMessage>();

                var classicPackage = package as ClassicProjectConversionPackage;
                if (classicPackage != null)
                {
                    // Message order on a project node is the classic file's log, then the entry's
                    // log, then the package's log.
                    var entry = Host.GetSharedExportedValue<ConversionEntryManager>().FindEntry(classicPackage.CurrentGenProjectPath);
                    messages.AddRange(entry.ClassicFile.ErrorLog.Messages);
                    messages.AddRange(entry.ErrorLog.Messages);
                }

                messages.AddRange(package.ErrorLog.Messages);

                root.AddChild(new OutputEntryInfo(package.NextGenProjectPath, FileType.LabVIEWProject, messages,
                    package.TopLevelConversionItem.TopLevelNameWithExtension.ToEnumerable()));
            }

            // Assigned only after all awaits, so readers never see a partly built tree.
            OutputTree = new ObservableCollection<OutputEntryInfo>
                         {
                             root
                         };
        }

	    internal IEnumerable<string> GatherNecessaryPackages()
	    {
		    return _conversionRunner.GatherNecessaryPackages();
	    }

		/// <summary>
		/// Cancels this instance.
		/// </summary>
		public void Cancel()
		{
			// Only signals the finished event. The cancellation token is cancelled by Shutdown
			// alone.
			_conversionFinishedEvent.Set();
		}
		
		/// <summary>
		/// Resets this instance. Allowing it to be reused.
		/// </summary>
		public void Reset()
		{
            _conversionRunner = null;
            _files.Clear();
			_directories.Clear();
			_conversionData = null;
            InvokeResetHost();
            
		    _taskHasRun = false;

			_conversionFinishedEvent.Reset();
			this.ConversionProgressHelper.Reset();
			
            _cancellationToken.Dispose();
            _cancellationToken = new CancellationTokenSource();

            RunTask();
		}
        
        /// <summary>
        /// Shutdowns this instance.
        /// </summary>
        public void Shutdown()
        {
            // Cancel first so queued steps return early. Then dispose the host on the dispatcher.
            // Release the dispatcher last, because that disposal still needs it.
            _cancellationToken.Cancel();
            InvokeDisposeHost();
            _dispatcherManager.ReleaseDispatcher();
        }

        private void InvokeDisposeHost()
        {
            // Invoke blocks until the dispatcher thread has disposed the host.
            _dispatcherManager.Dispatcher.Invoke(() =>
                                                     {
                                                         Host.Dispose();
                                                         Host = null;
                                                     });
        }

        private void InvokeResetHost()
        {
            _dispatcherManager.Dispatcher.Invoke(() =>
                                                     {
                                                         // The new host is created before the old one is
                                                         // disposed. If creation throws, the old host stays
                                                         // in place.
                                                         var tempHost = CreateCompositionHost();
                                                         Host.Dispose();
                                                         Host = tempHost;
                                                     });
        }

        /// <summary>
        /// Creates and wires up composition host using host configuration.
        /// </summary>
        /// <returns>a new host instance with proper configuration.</returns>
        private ICompositionHost CreateCompositionHost()
        {
            var host = _dispatcherManager.CreateHost();
            // Configuration is optional; the public constructor passes none.
            _hostConfiguration?.OnHostCreated(host);

            return host;
        }

        /// <summary>
        /// Creates the list of files and directories to convert.
        /// </summary>
        private void CreateListOfFilesAndDirectoriesToConvert(ConversionBackgroundTask task)
        {
            foreach (ConversionItemInfo item in _conversionData.ConversionItemInfoList)
            {
                FileType fileType = item.FilePath.GetFileType();

                if (fileType == FileType.Folder)
                {
                    task.AddDirectory(item.FilePath);
                }
                else
                {
                    task.AddFile(item.FilePath);
                }
            }
        }

        /// <summary>
        /// Updates the visibility of the entry.
        /// </summary>
        /// <param name="entry">The entry.</param>
        /// <param name="filterToErrorsOnly">if set to <c>true</c> only entries requiring user attention will be visible.</param>
        /// <returns>True if an entry or one of its children should be visible</returns>
        private bool UpdateVisibility(OutputEntryInfo entry, bool filterToErrorsOnly)
        {
            // The non-short-circuit | visits every child, so each descendant's IsVisible is
            // updated even after one visible child is found.
            bool anyChildren = entry.ChildOutputEntries.Aggregate(false, (current, child) => current | UpdateVisibility(child, filterToErrorsOnly));
            // With the filter on, a leaf without an abort is hidden, while a parent stays visible
            // if any descendant is visible. With the filter off, everything is visible.
            entry.IsVisible = !filterToErrorsOnly || anyChildren || entry.HasAbort;
            
            return entry.IsVisible;
        }

        /// <summary>
        /// Determines whether a conversion entry should be in the conversion preview page.
        /// This includes all entries that can be added to a project as well as failed non-project aborts
        /// </summary>
        /// <param name="entry">The entry.</param>
        /// <returns>True iff the entry should be visible</returns>
        private static bool ShouldDisplayInPreview(ConversionEntry entry)
        {
            // Aborted project files are left out here. Project messages appear on the package
            // nodes built afterwards.
            return entry.CanBeAddedToProject || (entry.Aborted && !(entry.ClassicFile.FileType is ClassicProjectType));
        }

	    private void EnsureHostCreated()
	    {
		    Host =  Host ?? CreateCompositionHost();
	    }
    }
}
