/*
 * Drives the conversion wizard's progress screen. LoadedCommand subscribes once to the conversion
 * task's ProgressChanged event and captures the UI dispatcher. Each report is queued onto that
 * dispatcher and then either refreshes the file counts or rebuilds the in-progress and completed
 * lists from the package progress infos, updating row statuses and the progress bar.
 * ShowConversionFinished marks the run done, which either requests closing or may launch the
 * single completed project. Reset and ConvertMore unsubscribe and clear all state, so the next
 * load starts a fresh session.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Threading;
using Microsoft.Win32;
using NationalInstruments.Conversion.Classic.ConversionWizard.Resources;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;
using NationalInstruments.Restricted.Conversion.Classic;
using NationalInstruments.Restricted.PackageManagement;
namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
	/// <summary>
	/// Views bind to these properties; every change is announced by calling
	/// ViewModelBase.NotifyPropertyChanged with the name constants declared at the bottom of the
	/// class.
	/// </summary>
	internal class ConversionViewModel : ViewModelBase
	{
		/// <summary>
		/// Raised only through OnRequestClose, which runs when ConversionFinished becomes true and
		/// the UserInterfaceSettings have AutoRun set.
		/// </summary>
		public event EventHandler RequestClose;

		/// <summary>
		/// The handler runs its setup only once per session because of _loadedEventHandled, so
		/// repeated load events do not subscribe to progress twice.
		/// </summary>
		public System.Windows.Input.ICommand LoadedCommand
		{
			get;
			protected set;
		}

		public RelayCommand ExitCommand
		{
			get;
			protected set;
		}

		public RelayCommand OpenCommand
		{
			get;
			protected set;
		}

		public RelayCommand OpenProjectLocationCommand
		{
			get;
			protected set;
		}
        public RelayCommand ConvertMoreCommand
        {
            get;
            protected set;
        }

        /// <summary>
        /// Changed only from BackgroundWorker_ProgressChanged, which runs on the captured
        /// dispatcher. Rows leave this list when their package fails or reaches full completion.
        /// </summary>
        public ObservableCollection<ProgressInfo> InProgressDataList
		{
			get
			{
				return _inProgressDataList;
			}
		}

		public ObservableCollection<ProgressInfo> CompletedDataList
		{
			get
			{
				return _completedDataList;
			}
		}

		/// <summary>
		/// Raises the notification only on a real change. SetProgressBarValue only moves the value
		/// upward, so an explicit reset to 0 is needed between phases.
		/// </summary>
		public int ProgressBarValue
		{
			get
			{
				return _progressBarValue;
			}
			set
			{
				if (_progressBarValue != value)
				{
					_progressBarValue = value;
					NotifyPropertyChanged(ProgressBarValuePropertyName);
				}
			}
		}

        /// <summary>
        /// Prefixes the count for display: a count of 12 yields ": 12", and before any report it
        /// yields ": 0". FilesLoaded formats its count the same way.
        /// </summary>
        public string FilesDiscovered
        {
            get
            {
                return ": " + _filesDiscovered;
            }
        }

        public string FilesLoaded
        {
            get
            {
                return ": " + _filesLoaded;
            }
        }

        public string ConversionProgressText
        {
            get
            {
                return _conversionProgressText;
            }
            set
            {
                if (_conversionProgressText != value)
                {
                    _conversionProgressText = value;
                    NotifyPropertyChanged(ConversionProgressTextPropertyName);
                }
            }
        }

        /// <summary>
        /// true if still deciding on dependencies
        /// </summary>
        public bool LoadingDependencies
        {
            get
            {
                return _loadingDependencies;
            }
            set
            {
                if (value != _loadingDependencies)
                {
                    _loadingDependencies = value;
                    NotifyPropertyChanged(LoadingDependenciesPropertyName);
                }
            }
        }

		/// <summary>
		/// The setter raises the whole visibility group rather than just this name, because
		/// InitializationVisibility is derived from this value.
		/// </summary>
		public bool ProgressVisibility
		{
			get
			{
				return _progressVisibility;
			}
			set
			{
				if (value != _progressVisibility)
				{
					_progressVisibility = value;
					NotifyProgressPropertyChanges();
				}
			}
		}

		/// <summary>
		/// Has no setter; it is true only while progress is hidden and the run is not finished, and
		/// is refreshed through NotifyProgressPropertyChanges.
		/// </summary>
		public bool InitializationVisibility
		{
			get
			{
				return !ProgressVisibility && !ConversionFinished;
			}
		}

		/// <summary>
		/// The stored flag is masked by ConversionFinished: with the flag true and the run
		/// finished, the getter returns false, so the in-progress bar hides at the end without the
		/// flag being cleared.
		/// </summary>
		public bool InProgressBarVisibility
		{
			get
			{
				return _inProgressBarVisibility && !ConversionFinished;
			}
			set
			{
				if (value != _inProgressBarVisibility)
				{
					_inProgressBarVisibility = value;
					NotifyProgressPropertyChanges();
				}
			}
		}

		public bool CompletedBarVisibility
		{
			get
			{
				return _completedBarVisibility;
			}
			set
			{
				if (value != _completedBarVisibility)
				{
					_completedBarVisibility = value;
					NotifyProgressPropertyChanges();
				}
			}
		}

		/// <summary>
		/// Fixed at construction from InProductConversion and never re-notified, since the backing
		/// field is readonly.
		/// </summary>
		public bool OpenProjectLocationButtonVisibility
		{
			get
			{
                return _inProductConversion;
			}
		}

        public bool ConvertMoreButtonVisibility
        {
            get
            {
                return ConversionFinished && !_inProductConversion;
            }
        }

        /// <summary>
        /// On the change to true, AutoRun requests closing and returns before any project launch is
        /// tried. Setting it to false, as the reset paths do, only raises notifications.
        /// </summary>
        public bool ConversionFinished
		{
			get
			{
				return _conversionFinished;
			}
			private set
			{
				if (_conversionFinished != value)
				{
					_conversionFinished = value;
					NotifyProgressPropertyChanges();

                    if (_conversionFinished)
                    {
                        if (_conversionData.UserInterfaceSettings.AutoRun)
                        {
                            OnRequestClose();
                            return;
                        }

                        // Launch the project if it is the only one completed and it converted successfully.
                        ProgressInfo previewProject;
                        // The && chain short-circuits in order. A launch is tried only when
                        // exactly one project completed, it is valid to open and this is not test
                        // code. The wizard is shut down only if the launch succeeded and this is
                        // an in-product conversion; otherwise it stays open.
                        if (CompletedDataList.TryGetSingleElement(out previewProject)
                            && IsProjectValidToOpen(previewProject)
                            && !NationalInstruments.GlobalTestingState.IsInTestCode
                            && ProcessHelpers.TryLaunchProjectInLabVIEW(previewProject.NextGenProjectPath.LVPathToString())
                            && _inProductConversion)
                        {
                            ConversionWizardHelpers.ShutdownWizard(_conversionData);
                        }
                    }
				}
			}
		}

		/// <summary>
		/// Only stores state and builds the commands; progress subscription is deferred until
		/// LoadedCommandHandler runs.
		/// </summary>
		internal ConversionViewModel(ConversionInfo conversionInfo, ApplicationViewModel applicationViewModel)
		{
            _conversionData = conversionInfo;
            _inProductConversion = conversionInfo.UserInterfaceSettings.InProductConversion;
			_applicationViewModel = applicationViewModel;
			LoadedCommand = new RelayCommand(LoadedCommandHandler);
			ExitCommand = new RelayCommand(ExitCommandHandler);
			OpenCommand = new RelayCommand(OpenCommandHandler);
			OpenProjectLocationCommand = new RelayCommand(OpenProjectLocationCommandHandler);
		    ConvertMoreCommand = new RelayCommand(ConvertMoreCommandHandler);
		}

		public void Reset()
		{
			ClearConversionProgressState();
		}

		/// <summary>
		/// ConversionFinished is set first, so its close or launch side effects run before
		/// ProgressVisibility changes; both setters raise the same group of notifications.
		/// </summary>
		public void ShowConversionFinished()
		{
			ConversionFinished = true;
			ProgressVisibility = true;
		}
     
        /// <summary>
        /// The command parameter is expected to be a ProgressInfo. Anything else casts to null,
        /// fails IsProjectValidToOpen and shows the missing-project message. When dialogs are
        /// suppressed, nothing is done at all.
        /// </summary>
        private void OpenCommandHandler(object obj)
		{
			if (AutomationState.SuppressDialogs)
			{
				return;
			}
			var projectToOpen = obj as ProgressInfo;
			if (IsProjectValidToOpen(projectToOpen))
			{
                if (ProcessHelpers.TryLaunchProjectInLabVIEW(projectToOpen.NextGenProjectPath.LVPathToString()))
				{
                    if (this._inProductConversion)
                    {
                        ConversionWizardHelpers.ShutdownWizard(_conversionData);
                    }
					
				}
				else
				{
					NIMessageBox.Show(ConversionWizardResources.ErrorLaunchingLabVIEWText);
				}
			}
			else
			{
				NIMessageBox.Show(ConversionWizardResources.ProjectFileMissingText);
			}
		}
        
        /// <summary>
        /// The usage action is logged before any check. success becomes true only when the row has
        /// a non-empty project path whose directory exists; every other case, including a null
        /// parameter, shows the error box.
        /// </summary>
        private void OpenProjectLocationCommandHandler(object obj)
		{
                ConversionUsageMessage.LogUiAction("OpenConvertedProject");  
                		bool success = false;
				var projectProgressInfo = obj as ProgressInfo;
				if (projectProgressInfo != null && !projectProgressInfo.NextGenProjectPath.IsNullOrEmpty())
				{
                    string directory = projectProgressInfo.NextGenProjectPath.GetDirectoryName().ToString();
					if (NationalInstruments.Core.IO.LongPathDirectory.Exists(directory))
					{
						success = true;
                        ProcessHelpers.LaunchLocationInExplorer(directory, false);
					}
				}
				if (!success)
				{
					NIMessageBox.Show(ConversionWizardResources.ErrorOpeningProjectLocationText);
				}
		}

		/// <summary>
		/// A null parameter does nothing; any non-null parameter shuts the wizard down.
		/// </summary>
		private void ExitCommandHandler(object obj)
		{
			if (obj != null)
			{
				ConversionWizardHelpers.ShutdownWizard(_conversionData);
			}
		}

        /// <summary>
        /// Progress state is cleared and the handler unsubscribed before the application view model
        /// starts another conversion, so old reports cannot touch the new lists.
        /// </summary>
        private void ConvertMoreCommandHandler(object obj)
        {
            ClearConversionProgressState();
            _applicationViewModel.ConvertMore();
        }

		/// <summary>
		/// Clearing _loadedEventHandled and _initialized means the next LoadedCommand subscribes
		/// again and the first report re-runs InitializedView. ConversionFinished goes through its
		/// setter, but setting it to false triggers no launch or close.
		/// </summary>
		private void ClearConversionProgressState()
		{
            _dispatcher = null;
			_conversionData.ConversionTask.ProgressChanged -= Invoke_BackgroundWorker_ProgressChanged;
			ProgressVisibility = false;
			_initialized = false;
			_loadedEventHandled = false;
			InProgressBarVisibility = false;
			ConversionFinished = false;
			_inProgressDataList.Clear();
			_completedDataList.Clear();
			ProgressBarValue = 0;
		}

		/// <summary>
		/// Raised as one group because the visibility getters each combine several flags; a change
		/// to any single flag can alter several derived values.
		/// </summary>
		private void NotifyProgressPropertyChanges()
		{
			NotifyPropertyChanged(InitializationVisibilityPropertyName);
			NotifyPropertyChanged(ProgressVisibilityPropertyName);
			NotifyPropertyChanged(InProgressBarVisibilityPropertyName);
			NotifyPropertyChanged(ConvertMoreButtonVisibilityPropertyName);
			NotifyPropertyChanged(CompletedBarVisibilityPropertyName);
			NotifyPropertyChanged(ConversionFinishedPropertyName);
		}
       
        /// <summary>
        /// A row can be opened only if it exists, its package did not fail and it has a project
        /// path.
        /// </summary>
        private static bool IsProjectValidToOpen(ProgressInfo projectToOpen)
		{
			return projectToOpen != null && !projectToOpen.ConversionPackageFailed && !projectToOpen.NextGenProjectPath.IsNullOrEmpty();
		}

		/// <summary>
		/// Order matters: flags are reset, the application view model prepares the load phase, then
		/// the dispatcher is captured before subscribing, so a report arriving right after
		/// subscription can already be queued. The flag is set last.
		/// </summary>
		private void LoadedCommandHandler(object obj)
		{
			if (!_loadedEventHandled)
			{
                InitializingView();
				_applicationViewModel.InitializeForLoadPhase();

                // Dispatcher.CurrentDispatcher returns the dispatcher of the calling thread; the
                // command runs on the UI thread, so later reports are queued there.
                _dispatcher = Dispatcher.CurrentDispatcher;
                _conversionData.ConversionTask.ProgressChanged += Invoke_BackgroundWorker_ProgressChanged;
				_conversionData.ConversionTask.ConversionInfo = _conversionData;
				ConversionProgressText = ConversionWizardResources.GeneratingPreviewText;
				_loadedEventHandled = true;
			}
		}

		/// <summary>
		/// The state before any progress arrives: LoadingDependencies is false here, while
		/// InitializedView sets it true on the first report.
		/// </summary>
		private void InitializingView()
		{
           
            ProgressVisibility = false;
			_initialized = false;
			ConversionFinished = false;
            LoadingDependencies = false;
		}
      
        /// <summary>
        /// A fresh ProgressInfo is built for every package on every report, so Contains here and
        /// Remove(progressInfo) later find existing rows only through ProgressInfo's equality.
        /// Failed packages are instead matched by PackageId and removed.
        /// </summary>
        private void InitializeInProgressList(IList<ConversionPackageProgressInfo> conversionPackageProgressInfo)
		{
			foreach (var conversionPackage in conversionPackageProgressInfo)
			{
				ProgressInfo progressInfo = new ProgressInfo(conversionPackage, true);
				progressInfo.ConversionStatus = ConversionWizardResources.ConversionStatusWaiting;
				// CompletionPercent is a fraction where 1 means complete; 0.456 becomes 45 because
				// the cast truncates.
				progressInfo.PackagePercentageProgress = (int) (conversionPackage.CompletionPercent * 100);

				if (progressInfo.ConversionPackageFailed)
				{
					var progressInfoToRemove = InProgressDataList.FirstOrDefault(i => i.PackageId == progressInfo.PackageId);
					if (progressInfoToRemove != null)
					{
						InProgressDataList.Remove(progressInfoToRemove);
                        // Recomputed after each removal so the bar hides once the list is empty.
                        this.InProgressBarVisibility = this.InProgressDataList.Any();
					}
				}
				else if (!InProgressDataList.Contains(progressInfo))
				{
					InProgressDataList.Add(progressInfo);
                    this.InProgressBarVisibility = true;
				}
			}
		}

		private void Invoke_BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
            // Progress events are raised off the UI thread, so they are queued onto the dispatcher
            // captured at load time; the ObservableCollections and change notifications must only
            // be touched there. Once ClearConversionProgressState has set the dispatcher to null,
            // a progress event still being raised is dropped here.
            var dispatcher = this._dispatcher;
            if (dispatcher != null)
            {
                dispatcher.BeginInvoke(new Action(() => BackgroundWorker_ProgressChanged(sender, e)));
            }
        }

		/// <summary>
		/// Runs on the dispatcher. Loading-dependency reports update only the counts and return;
		/// any other state is cast to ConversionInfoObject, and a failed cast yields null, which
		/// HandleProgressInfo ignores.
		/// </summary>
		private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
				//Catch the first time a progress is reported to update our work flow
				if (!_initialized)
				{
					InitializedView();
				}

				LoadingDependenciesInfoObject loadingDependenciesInfoObject = e.UserState as LoadingDependenciesInfoObject;
				if (loadingDependenciesInfoObject != null)
				{
				    HandleLoadingDependenciesProgress(loadingDependenciesInfoObject);
				    return;
				}

				var info = e.UserState as ConversionInfoObject;
				HandleProgressInfo(info, e.ProgressPercentage);	
		}

        /// <summary>
        /// The order matters. New packages are added first, then finished ones move to the
        /// completed list, so the status update touches only rows still in progress. The bar is
        /// raised last.
        /// </summary>
        private void HandleProgressInfo(ConversionInfoObject info, int percentage)
        {
            if (info != null)
            {
                InitializeInProgressList(info.ConversionPackageProgressInfos);
                InitializeCompletedDataList(info.ConversionPackageProgressInfos);
                UpdateConversionProgressInfo(info);
                SetProgressBarValue(percentage);
            }
        }

        /// <summary>
        /// Only rows whose Name appears in the report's TopLevelDependency are updated. ToList
        /// snapshots them so the rows can be changed while iterating.
        /// </summary>
        private void UpdateConversionProgressInfo(ConversionInfoObject info)
        {
            foreach (var progressInfo in this.InProgressDataList.Where(x => info.TopLevelDependency.Contains(x.Name)).ToList())
            {
                this.UpdateConversionProgressInfo(info, progressInfo);
            }
        }

        private void UpdateConversionProgressInfo(ConversionInfoObject info, ProgressInfo progressInfo)
        {
            // An aborted report overrides the phase text with the error status. Project rows show
            // the current entry name; other rows show their own name.
            progressInfo.ConversionStatus = info.Aborted ? ConversionWizardResources.ConversionStatusError : this.GetPhaseString(info.Phase);
            progressInfo.DependencyName = progressInfo.FileType == FileType.LabVIEWProject ? info.ConversionEntryName : progressInfo.Name;

            // Packages are matched by ordinal PackageId. With no match, the phase-based status
            // from above stays.
            var conversionPackage = info.ConversionPackageProgressInfos.FirstOrDefault(package => 0 == string.Compare(progressInfo.PackageId, package.PackageId, StringComparison.Ordinal));
            if (conversionPackage != null)
            {
                UpdateProgressInfoFromConversionPackage(progressInfo, conversionPackage);
            }
        }

        /// <summary>
        /// The package state's status replaces the phase text except in
        /// ReportingIndividualEntryState, which keeps it. For example, state Linking sets the
        /// linking status and resets DependencyName to Name.
        /// </summary>
        private void UpdateProgressInfoFromConversionPackage(ProgressInfo progressInfo, ConversionPackageProgressInfo conversionPackage)
        {
            progressInfo.PackagePercentageProgress = (int)(100 * conversionPackage.CompletionPercent);

            var state = conversionPackage.PackageState;
            if (this.ShouldUpdateConversionStatusFromPackage(state))
            {
                progressInfo.ConversionStatus = this.GetStatusFromPackageState(state);
            }

            if (this.IsStateUninitializedInitializedOrLinking(state))
            {
                // Overwrite the ConversionEntryName in the UI with the DesiredName. For package conversions, there will only be
                // one "entry", so the conversion entry name is essentially the same thing, but for project conversions many entries
                // in the project can be converted so the conversion entry name is not what we want for UI display.
                progressInfo.DependencyName = progressInfo.Name;
            }
        }

        /// <summary>
        /// Any state not listed falls back to the waiting status.
        /// </summary>
        private string GetStatusFromPackageState(ConversionPackageState state)
        {
            switch (state)
            {
                case ConversionPackageState.Uninitialized:
                    return ConversionWizardResources.ConversionStatusCreatingProject;
                case ConversionPackageState.Initialized:
                    return ConversionWizardResources.ConversionStatusCreatedProject;
                case ConversionPackageState.Linking:
                    return ConversionWizardResources.ConversionStatusLinking;
                case ConversionPackageState.WritingReportsToDisk:
                    return ConversionWizardResources.ConversionStatusWritingReportsToDisk;
            }
            return ConversionWizardResources.ConversionStatusWaiting;
        }

        private bool ShouldUpdateConversionStatusFromPackage(ConversionPackageState state)
        {
            return state != ConversionPackageState.ReportingIndividualEntryState;
        }

        private bool IsStateUninitializedInitializedOrLinking(ConversionPackageState state)
        {
            return state == ConversionPackageState.Initialized || state == ConversionPackageState.Uninitialized || state == ConversionPackageState.Linking;
        }

	    /// <summary>
	    /// Keeps the bar monotonic: reports of 40 then 35 leave it at 40.
	    /// </summary>
	    private void SetProgressBarValue(int percentage)
	    {
            if (percentage > ProgressBarValue)
            {
                ProgressBarValue = percentage;
            }
        }

        /// <summary>
        /// Stores both counts and notifies both formatted properties, whose getters add the ": "
        /// prefix.
        /// </summary>
        private void HandleLoadingDependenciesProgress(LoadingDependenciesInfoObject info)
        {
            if (info == null) return;
            _filesDiscovered = info.FilesDiscovered;
            _filesLoaded = info.FilesLoaded;
            NotifyPropertyChanged(FilesLoadedPropertyName);
            NotifyPropertyChanged(FilesDiscoveredPropertyName);
        }

		/// <summary>
		/// Run on the first report: it shows the in-progress bar and flags dependency loading,
		/// while ProgressVisibility stays false until InitializeForConversionPhase.
		/// </summary>
		private void InitializedView()
		{
			ProgressVisibility = false;
			InProgressBarVisibility = true;
			ConversionFinished = false;
			_initialized = true;
            LoadingDependencies = true;
		}

		/// <summary>
		/// Check the conversion package progress info that are done with the load phase, but not the conversion phase. Move those UI object from in progress 
		/// list to complete list. 
		/// </summary>
		private void InitializeCompletedDataList(IList<ConversionPackageProgressInfo> conversionPackageProgressInfo)
		{
			// A package moves to completed only when it is done loading or has failed, and its
			// CompletionPercent is exactly 1. A package done loading at 0.5 falls through to the
			// load-phase branch below instead.
			foreach (var conversionPackage in conversionPackageProgressInfo)
			{
				if (conversionPackage.DoneWithLoadPhase || conversionPackage.ConversionPackageFailed)
				{
					if (conversionPackage.CompletionPercent == 1)
					{
						ProgressInfo progressInfo = new ProgressInfo(conversionPackage,false);
                        if (conversionPackage.ConversionPackageFailed)
                        {
                            progressInfo.ConversionStatus = ConversionWizardResources.ConversionStatusPackageFailed;
                            progressInfo.ConversionStatusImage = ConversionWizardHelpers.AbortImage;
                        }
                        else
					    {
                            progressInfo.ConversionStatus = ConversionWizardResources.ConversionStatusSuccessful;
                        }

				        if (!CompletedDataList.Contains(progressInfo))
						{
							CompletedDataList.Add(progressInfo);			
						}

						// A row added on an earlier report may carry an older project path, so it
						// is looked up by PackageId and its path refreshed from this report.
						var existingProgressInfo = CompletedDataList.FirstOrDefault(i => String.Compare(i.PackageId, 
                            conversionPackage.PackageId, StringComparison.Ordinal) == 0);
                        if (existingProgressInfo != null && existingProgressInfo.NextGenProjectPath != conversionPackage.NextGenProjectPath)
						{
							existingProgressInfo.NextGenProjectPath = conversionPackage.NextGenProjectPath;
						}

						// The row is removed using ProgressInfo equality with the freshly built
						// object, and continue skips the load-phase branch for the completed
						// package.
						InProgressDataList.Remove(progressInfo);
                        this.InProgressBarVisibility = this.InProgressDataList.Any();
						continue;
					}
				}
				if (conversionPackage.DoneWithLoadPhase)
				{
					string packageId = conversionPackage.PackageId;
					int index = InProgressDataList.FindIndex(info => info.PackageId.Equals(packageId, StringComparison.Ordinal));
					if (index >= 0)
					{
						var progressinfo = InProgressDataList.ElementAt(index);
						// The DoneWithLoadPhase guard makes each package move to the end only
						// once, so rows still loading stay at the top.
						if (!progressinfo.DoneWithLoadPhase)
						{
							progressinfo.DoneWithLoadPhase = true;
							progressinfo.ConversionStatus = ConversionWizardResources.ConversionStatusPackageLoaded;
							progressinfo.DependencyName = String.Empty;
							InProgressDataList.Move(index, InProgressDataList.Count - 1);
						}
					}
				}
			}
		}

		/// <summary>
		/// Resets the bar to 0, since SetProgressBarValue never lowers it, and switches from
		/// dependency loading to the conversion progress display.
		/// </summary>
		public void InitializeForConversionPhase()
		{
			ConversionProgressText = ConversionWizardResources.ConversionProgressText;
			ProgressBarValue = 0;
			ProgressVisibility = true;
            LoadingDependencies = false;
		}

		/// <summary>
		/// All phases up to DependenciesDetermined share the processing text; any phase not listed
		/// returns an empty string.
		/// </summary>
		private string GetPhaseString(ConversionPhase phase)
		{
		    switch (phase)
		    {
		        case ConversionPhase.NotLoaded:
		        case ConversionPhase.Loading:
		        case ConversionPhase.Loaded:
		        case ConversionPhase.DeterminingDependencies:
		        case ConversionPhase.DependenciesDetermined:
		            return ConversionWizardResources.ConversionStatusProcessing;

                case ConversionPhase.AddingToProject:
                  return ConversionWizardResources.ConversionStatusAddingToProject;

                case ConversionPhase.ConvertingSignature:
		        case ConversionPhase.ConvertedSignature:
                     return ConversionWizardResources.ConversionStatusConvertingSignature;

                case ConversionPhase.Converting:
		        case ConversionPhase.Converted:
                  return ConversionWizardResources.ConversionStatusConverting;

                case ConversionPhase.WritingToDisk:
		        case ConversionPhase.WrittenToDisk:
		            return ConversionWizardResources.ConversionStatusWritingToDisk;

                case ConversionPhase.Complete:
		            return ConversionWizardResources.ConversionStatusComplete;
		    }

		    return string.Empty;
		}

		/// <summary>
		/// Copies the delegate to a local first, so an unsubscribe between the null check and the
		/// call cannot cause a null invocation.
		/// </summary>
		protected virtual void OnRequestClose()
		{
			var handler = RequestClose;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
        }

        /* View Model Properties and Commands */
        internal const string ProgressVisibilityPropertyName = "ProgressVisibility";
        /// <summary>
        /// Each string must equal its property's name, because bindings match PropertyChanged by
        /// name; renaming a property without updating its constant leaves the view stale.
        /// </summary>
        internal const string InProgressBarVisibilityPropertyName = "InProgressBarVisibility";
        internal const string CompletedBarVisibilityPropertyName = "CompletedBarVisibility";
        internal const string ConvertMoreButtonVisibilityPropertyName = "ConvertMoreButtonVisibility";
        internal const string ConversionFinishedPropertyName = "ConversionFinished";
        internal const string ConversionStatusPropertyName = "CurrentConversionInfo";
        internal const string InitializingTextPropertyName = "InitializingText";
        internal const string ProgressBarValuePropertyName = "ProgressBarValue";
        internal const string ConversionProgressTextPropertyName = "ConversionProgressText";
        internal const string LoadingDependenciesPropertyName = "LoadingDependencies";
        internal const string PackagePercentageProgressPropertyName = "PackagePercentageProgress";
        internal const string WritingToDiskPropertyName = "WritingReportsToDisk";
        internal const string FilesLoadedPropertyName = "FilesLoaded";
        internal const string FilesDiscoveredPropertyName = "FilesDiscovered";
        private const string InitializationVisibilityPropertyName = "InitializationVisibility";

        /// <summary>
        /// Readonly and only cleared, never replaced, so views bound through the getters keep the
        /// same collection instances across resets.
        /// </summary>
        private readonly ObservableCollection<ProgressInfo> _inProgressDataList = new ObservableCollection<ProgressInfo>();
        private readonly ObservableCollection<ProgressInfo> _completedDataList = new ObservableCollection<ProgressInfo>();
        private int _progressBarValue;
        private readonly ConversionInfo _conversionData;
        private readonly ApplicationViewModel _applicationViewModel;
	    private bool _progressVisibility;
        private bool _completedBarVisibility;
        private bool _inProgressBarVisibility;
        /// <summary>
        /// False until the first progress report of a session has run InitializedView.
        /// </summary>
        private bool _initialized;
        private bool _conversionFinished;
        private readonly bool _inProductConversion;
        /// <summary>
        /// Null outside a loaded session; Invoke_BackgroundWorker_ProgressChanged queues nothing
        /// while it is null.
        /// </summary>
        private Dispatcher _dispatcher;
        /// <summary>
        /// Guards LoadedCommandHandler so it subscribes only once per session; the reset paths
        /// clear it.
        /// </summary>
        private bool _loadedEventHandled;

        /* Progress Wizard Properties and Internal Variables */
        private string _conversionProgressText;
        private bool _loadingDependencies;
        private int _filesDiscovered;
        private int _filesLoaded;
	}
}
