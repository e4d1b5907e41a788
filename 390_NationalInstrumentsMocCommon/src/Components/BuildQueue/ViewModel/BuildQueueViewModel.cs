#pragma warning disable 1591
#pragma warning disable 1572
#pragma warning disable 1573
#pragma warning disable 1570

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Dock;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Components.BuildQueue.Model;
using NationalInstruments.MocCommon.Components.BuildQueue.View;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.BuildQueue.ViewModel
{
    /// <summary>
    /// View Model for the MOC Build Queue
    /// </summary>
    internal class BuildQueueViewModel : ToolWindowViewModelBase
    {
        #region Properties

        /// <summary>
        /// SelectedItem
        /// </summary>
        public BuildQueueJobViewModel SelectedItem
        {
            get
            {
                return _selectedItem;
            }

            set
            {
                if (value != _selectedItem)
                {
                    _selectedItem = value;
                    NotifyPropertyChanged(nameof(SelectedItem));
                }
            }
        }

        /// <summary>
        /// Collection of BuildQueueJobViewModels
        /// </summary>
        public ObservableCollection<BuildQueueJobViewModel> JobViewModelCollection { get; private set; }

        /// <summary>
        /// Open Build Command
        /// </summary>
        public ICommand OpenCommand { get; }

        /// <summary>
        /// ShowInFileExplorer Command
        /// </summary>
        public ICommand ShowInFileExplorerCommand { get; }

        /// <summary>
        /// Clear Build Command
        /// </summary>
        public ICommand ClearCommand { get; }

        /// <summary>
        /// Clear All Command
        /// </summary>
        public ICommand ClearAllCommand { get; }

        /// <summary>
        /// Cancel Build Command
        /// </summary>
        public ICommand CancelCommand { get; }

        /// <summary>
        /// Sort Build Queue By Column Command
        /// </summary>
        public ICommand SortCommand { get; }

        /// <summary>
        /// Retry Build Command
        /// </summary>
        public ICommand RetryCommand { get; }

        /// <summary>
        /// ExpandCollapse Rows Command
        /// </summary>
        public ICommand ExpandCollapseCommand { get; }
        
        /// <summary>
        /// DoubleClick Job Command
        /// </summary>
        public ICommand DoubleClickJobCommand { get; }

        /// <summary>
        /// True if unable to open the output file of an build queue job
        /// </summary>
        public bool ErrorOpeningOutputFile
        {
            get
            {
                return _errorOpeningOutputFile;
            }

            private set
            {
                if (value != _errorOpeningOutputFile)
                {
                    _errorOpeningOutputFile = value;
                    NotifyPropertyChanged(nameof(ErrorOpeningOutputFile));
                }
            }
        }

        /// <summary>
        /// True if can open selected build queue job output file
        /// </summary>
        public bool OpenAllowed
        {
            get
            {
                return _openAllowed;
            }

            private set
            {
                if (value != _openAllowed)
                {
                    _openAllowed = value;
                    NotifyPropertyChanged(nameof(OpenAllowed));
                }
            }
        }

        /// <summary>
        /// True if can show selected job output in File Explorer
        /// </summary>
        public bool ShowInFileExplorerAllowed
        {
            get
            {
                return _showInFileExplorerAllowed;
            }

            private set
            {
                if (value != _showInFileExplorerAllowed)
                {
                    _showInFileExplorerAllowed = value;
                    NotifyPropertyChanged(nameof(ShowInFileExplorerAllowed));
                }
            }
        }

        /// <summary>
        /// True if can clear any builds from the queue.
        /// </summary>
        public bool ClearAllowed
        {
            get
            {
                return _clearAllowed;
            }

            private set
            {
                if (value != _clearAllowed)
                {
                    _clearAllowed = value;
                    NotifyPropertyChanged(nameof(ClearAllowed));
                }
            }
        }

        /// <summary>
        /// True if can clear all builds with state success or failure from the queue.
        /// </summary>
        public bool ClearAllAllowed
        {
            get
            {
                return _clearAllAllowed;
            }

            private set
            {
                if (value != _clearAllAllowed)
                {
                    _clearAllAllowed = value;
                    NotifyPropertyChanged(nameof(ClearAllAllowed));
                }
            }
        }

        /// <summary>
        /// True if can cancel any of the builds.
        /// </summary>
        public bool CancelAllowed
        {
            get
            {
                return _cancelAllowed;
            }

            private set
            {
                if (value != _cancelAllowed)
                {
                    _cancelAllowed = value;
                    NotifyPropertyChanged(nameof(CancelAllowed));
                }
            }
        }

        /// <summary>
        /// True if all selected jobs can be retried.
        /// </summary>
        public bool RetryAllowed
        {
            get
            {
                return _retryAllowed;
            }

            private set
            {
                if (value != _retryAllowed)
                {
                    _retryAllowed = value;
                    NotifyPropertyChanged(nameof(RetryAllowed));
                }
            }
        }

        #endregion

        /// <summary>
        /// Try to get view model for job
        /// </summary>
        /// <param name="buildQueueJobId"></param>
        /// <param name="viewModel"></param>
        /// <returns></returns>
        private bool TryGetJobViewModel(BuildQueueJobId buildQueueJobId, out BuildQueueJobViewModel viewModel)
        {
            viewModel = null;
            return _jobToJobViewModelDictionary.TryGetValue(buildQueueJobId, out viewModel);
        }

        /// <summary>
        /// Selects the job associated with the buildQueueJobId
        /// </summary>
        /// <param name="buildQueueJobId"></param>
        public void SelectJob(BuildQueueJobId buildQueueJobId)
        {
            // An unknown id leaves the current selection unchanged.
            if (!TryGetJobViewModel(buildQueueJobId, out var viewModel))
            {
                return;
            }

            SelectedItem = viewModel;
        }

        /// <summary>
        /// Clears the build job associated with the buildQueueJobId
        /// </summary>
        /// <param name="buildQueueJobId"></param>
        public void ClearJob(BuildQueueJobId buildQueueJobId)
        {
            if (!TryGetJobViewModel(buildQueueJobId, out var viewModel))
            {
                return;
            }

            // ClearCommandHandler takes only a list, so the single view model is wrapped in a
            // one-element collection.
            var parameter = new Collection<object>
            {
                viewModel
            };

            ClearCommand.Execute(parameter);
        }

        /// <summary>
        /// Retry the build job associated with the buildQueueJobId
        /// </summary>
        /// <param name="buildQueueJobId"></param>
        public void RetryJob(BuildQueueJobId buildQueueJobId)
        {
            if (!TryGetJobViewModel(buildQueueJobId, out var viewModel))
            {
                return;
            }

            // RetryCommandHandler takes a single view model, unlike Clear, so no list is built
            // here.
            RetryCommand.Execute(viewModel);
        }

        /// <summary>
        /// Add a job to the view model
        /// </summary>
        /// <param name="job">The job to add</param>
        private void AddJobToViewModel(IBuildQueueJob job)
        {
            BuildQueueJobViewModel jobViewModel = null;
            try
            {
                jobViewModel = CreateJobViewModel(job);
            }    
            catch(FileNotFoundException)
            {
                // If file was deleted and never deposited to view model, do nothing
                // this does not have to be caught separately but it prevents an ugly
                // exception from being thrown every time Build Queue is loaded.
            }

            // A null view model means the factory threw FileNotFoundException. The job then
            // appears in neither the dictionary nor the list, and no handlers are attached.
            if (jobViewModel == null)
            {
                return;
            }

            jobViewModel.PropertyChanged += OnJobViewModelChanged;
            jobViewModel.JobCompleted += OnJobCompleted;

            // Dictionary.Add throws if this id is already mapped, so each job id may be added only
            // once unless it was removed first.
            _jobToJobViewModelDictionary.Add(job.BuildQueueJobId, jobViewModel);

            // The iteration and modification of the view model may happen on different
            // threads. This is not thread safe, and will throw an exception in the UI 
            // during iteration. Only modify the collection while holding the lock.
            lock (_jobViewModelCollectionAccessLock)
            {
                if (BuildQueueJobId.IsRootJob(job.BuildQueueJobId))
                {
                    // Remove old builds if a new root job with the same root build id is created.
                    JobViewModelCollection.RemoveWhere(existingJobViewModel => existingJobViewModel.Job.BuildQueueJobId.RootBuildId == job.BuildQueueJobId.RootBuildId);

                    // Try to insert new job at the top of the list below any other root jobs.
                    int index = JobViewModelCollection.FindIndex(delegate (BuildQueueJobViewModel vm)
                    {
                        return BuildQueueJobId.IsRootJob(vm.Job.BuildQueueJobId) && vm.Job.StartTime < jobViewModel.Job.StartTime;
                    });

                    // Add at the bottom, if no other root jobs are in list.
                    if (index == -1)
                    {
                        JobViewModelCollection.Add(jobViewModel);
                    }
                    else
                    {
                        JobViewModelCollection.Insert(index, jobViewModel);
                    }
                }
                else
                {
                    // Remove an old job with the same id.
                    JobViewModelCollection.RemoveWhere(existingJobViewModel => existingJobViewModel.Job.BuildQueueJobId == job.BuildQueueJobId);

                    // Find the root job with the same root build id.
                    int index = JobViewModelCollection.FindIndex(delegate (BuildQueueJobViewModel vm)
                    {
                        return BuildQueueJobId.IsRootJob(vm.Job.BuildQueueJobId) && vm.Job.BuildQueueJobId.RootBuildId == jobViewModel.Job.BuildQueueJobId.RootBuildId;
                    });

                    // A child whose root row is not present is logged and left out of the list,
                    // but it stays in the dictionary.
                    if (index != -1)
                    {
                        // Add new child after the jobs already belonging to the same root job.
                        int count = JobViewModelCollection.Count(delegate (BuildQueueJobViewModel vm)
                        {
                            return vm.Job.BuildQueueJobId.RootBuildId == jobViewModel.Job.BuildQueueJobId.RootBuildId;
                        }); ;
                        JobViewModelCollection.Insert(index + count, jobViewModel);
                    }
                    else
                    {
                        Log.ReportErrorInternal(1654491628, "IBuildQueueJob: " + job.Name + " has no root");
                    }
                }
            }
        }

        /// <summary>
        /// Creates a BuildQueueJobViewModel for the given job
        /// </summary>
        /// <param name="job">The job to create a view model for</param>
        /// <returns>The given BuildQueueJobViewModel</returns>
        private BuildQueueJobViewModel CreateJobViewModel(IBuildQueueJob job)
        {
            // The first exported factory whose JobTypeIdentifier matches the job wins. When no
            // export matches, the default factory builds a plain BuildQueueJobViewModel.
            var viewModelFactory = _host.GetExports<IBuildQueueJobViewModelFactory, IJobFactoryMetadata>()
                    .FirstOrDefault(f => f.Metadata.JobTypeIdentifier.Equals(job.JobTypeIdentifier))?.Value
                    ?? new DefaultBuildQueueJobViewModelFactory();

            return viewModelFactory.CreateBuildQueueJobViewModel(_host, job);
        }

        /// <summary>
        /// Generic handler for all JobViewModel changed events
        /// </summary>
        /// <param name="sender">The changed JobViewModel</param>
        /// <param name="e">Unused</param>
        private void OnJobViewModelChanged(object sender, PropertyChangedEventArgs e)
        {
            // Clear All availability depends on each job's Success and Failed flags, so any job
            // property change triggers a re-check before subscribers are notified.
            CheckIfClearAllCommandIsAllowed();
            OnJobPropertyChanged(sender, e);
        }

        /// <summary>
        /// Generic handler for all JobViewModel JobCompleted events
        /// </summary>
        /// <param name="sender">The finished BuildQueueJobViewModel</param>
        /// <param name="e">Unused</param>
        private void OnJobCompleted(object sender, EventArgs e)
        {
            // Events from senders that are not BuildQueueJobViewModel are ignored.
            if (!(sender is BuildQueueJobViewModel job))
            {
                return;
            }

            if (job.ShouldFlashJobItemOnComplete)
            {
                FlashJobItem(job);
            }

            if (job.ShouldFlashTabHeaderOnComplete)
            {
                FlashTabHeader();
            }
        }

        /// <summary>
        /// Raised when a JobViewModel property has changed
        /// </summary>
        /// <param name="sender">The BuildQueueJobViewModel whose property changed</param>
        /// <param name="e">Event Arguments</param>
        protected virtual void OnJobPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            JobPropertyChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Remove a job from the view model
        /// </summary>
        /// <param name="job">The job to remove</param>
        private void RemoveJobFromViewModel(IBuildQueueJob job)
        {
            // A job that has no view model is ignored. This covers jobs skipped at creation and
            // jobs removed twice.
            _jobToJobViewModelDictionary.TryGetValue(job.BuildQueueJobId, out BuildQueueJobViewModel viewModel);

            if (viewModel != null)
            {
                // The iteration and modification of the view model may happen on different
                // threads. This is not thread safe, and will throw an exception in the UI 
                // during iteration. Only modify the collection while holding the lock.
                lock (_jobViewModelCollectionAccessLock)
                {
                    // Only the list change needs the lock. Unsubscribing and Cleanup follow so
                    // that a removed row raises no further updates.
                    JobViewModelCollection.Remove(viewModel);
                }
                _jobToJobViewModelDictionary.Remove(job.BuildQueueJobId);
                viewModel.PropertyChanged -= OnJobViewModelChanged;
                viewModel.JobCompleted -= OnJobCompleted;
                viewModel.Cleanup();
            }
        }

        /// <summary>
        /// Handle a JobCollection change
        /// </summary>
        /// <param name="sender">Unused</param>
        /// <param name="e">Unused</param>
        private void OnJobCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (IBuildQueueJob item in e.NewItems)
                    {
                        AddJobToViewModel(item);
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (IBuildQueueJob item in e.OldItems)
                    {
                        RemoveJobFromViewModel(item);
                    }

                    break;
                case NotifyCollectionChangedAction.Reset:
                    // On Reset, the rows are cleared under the lock, and every view model, listed or
                    // not, is cleaned up outside it so the lock is not held during per-job teardown.
                    // The list is then rebuilt from the current contents of the job collection.
                    lock (_jobViewModelCollectionAccessLock)
                    {
                        JobViewModelCollection.Clear();
                    }
                    foreach (var buildJobViewModel in _jobToJobViewModelDictionary.Values)
                    {
                        buildJobViewModel.PropertyChanged -= OnJobViewModelChanged;
                        buildJobViewModel.JobCompleted -= OnJobCompleted;
                        buildJobViewModel.Cleanup();
                    }
                    // The dictionary must be emptied before the re-add loop, or AddJobToViewModel
                    // would hit duplicate keys.
                    _jobToJobViewModelDictionary.Clear();

                    foreach (IBuildQueueJob job in _jobCollection)
                    {
                        AddJobToViewModel(job);
                    }
                    break;
            }
            // Clear All availability is recomputed after every kind of collection change,
            // including actions the switch ignores.
            CheckIfClearAllCommandIsAllowed();
        }

        /// <summary>
        /// Re-evaluates whether the Clear All command should be enabled
        /// </summary>
        private void CheckIfClearAllCommandIsAllowed()
        {
            List<BuildQueueJobViewModel> jobViewModels = null;
            lock (_jobViewModelCollectionAccessLock)
            {
                // The list is copied under the lock and then searched outside it, so other threads
                // are not blocked while the search runs.
                jobViewModels = JobViewModelCollection.ToList();
            }

            // Clear All is enabled when at least one row is Success or Failed. An empty queue
            // disables it.
            ClearAllAllowed = jobViewModels.Find((BuildQueueJobViewModel vm) => {
                return vm.Success || vm.Failed;
            }) != null;
        }

        #region Command Handlers

        /// <summary>
        /// Handles the Open Command event
        /// </summary>
        /// <param name="parameter">The parameter object.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">Document Edit site</param>
        private void OpenCommandHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            IList<BuildQueueJobViewModel> viewModels = GetViewModelsFromCommand(parameter);
            if (viewModels != null)
            {
                // The flag is reset only when the parameter is a list. A non-list parameter leaves
                // the previous value untouched.
                ErrorOpeningOutputFile = false;
                foreach (var viewModel in viewModels)
                {
                    // The flag ORs together the result for every selected job, so one true result
                    // keeps it true for the whole batch.
                    ErrorOpeningOutputFile |= viewModel.TryOpenOutputDocumentForJob();
                }
            }           
        }

        /// <summary>
        /// Handles the ShowInFileExplorer Command event
        /// </summary>
        /// <param name="parameter">The parameter object.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">Document Edit site</param>
        private void ShowInFileExplorerCommandHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            IList<BuildQueueJobViewModel> viewModels = GetViewModelsFromCommand(parameter);

            // Locating output needs exactly one selected job, and that job must have succeeded.
            // Otherwise nothing happens.
            if (viewModels != null && viewModels.HasExactly(1))
            {
                var viewModel = viewModels.First();

                if (viewModel.Success)
                {
                    IBuildQueueJob job = viewModel.Job;

                    // The output path may be either a file or a folder. When it is neither, the
                    // user is told and nothing is opened.
                    if (!LongPathFile.Exists(job.OutputPath) && !LongPathDirectory.Exists(job.OutputPath))
                    {
                        NIMessageBox.Show(string.Format(CultureInfo.CurrentCulture, BuildQueueStrings.FailedToLocateFile, job.OutputPath));
                        return;
                    }

                    FileAttributes attributes = LongPathFile.GetAttributes(job.OutputPath); 

                    // A folder is opened directly. For a file, its containing folder is opened
                    // with the file selected.
                    if (attributes.HasFlag(FileAttributes.Directory))
                    {                        
                        // open folder
                        Process.Start(job.OutputPath);
                    }
                    else
                    {
                        // select file in project explorer/open containing folder
                        ProjectExplorerViewModelUtilities.OpenFolderAndSelectFile(job.OutputPath);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the Clear Command event
        /// </summary>
        /// <param name="parameter">The parameter object.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">Document Edit site</param>
        private void ClearCommandHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            IList<BuildQueueJobViewModel> viewModels = GetViewModelsFromCommand(parameter);
            if (viewModels != null)
            {
                Project project = host.GetSharedExportedValue<IDocumentManager>().ActiveProject;

                // The compile file is checked before anything is touched, so a read-only file
                // leaves the queue unchanged and only shows a prompt.
                if (!_jobCollection.IsCompileFileAccessible(project))
                {
                    ComponentCommandUtilities.PromptReadOnlyError(_jobCollection.GetCompileFilePath(project));
                    return;
                }

                HashSet<BuildQueueJobViewModel> viewModelsToClear = new HashSet<BuildQueueJobViewModel>();

                // need to deal with children jobs now
                // if a root job is selected, collect all child jobs with the root job's build id
                // otherwise, simply collect all clearable selected child jobs
                foreach (var viewModel in viewModels)
                {
                    BuildQueueJobId jobId = viewModel.Job.BuildQueueJobId;
                    if (BuildQueueJobId.IsRootJob(jobId))
                    {
                        // Selecting a root expands to every row with its RootBuildId, the root
                        // included. The HashSet merges duplicates when a root and its children are
                        // both selected.
                        viewModelsToClear.UnionWith(JobViewModelCollection.ToList().FindAll(j => j.Job.BuildQueueJobId.RootBuildId == jobId.RootBuildId));
                    }
                    else
                    {
                        viewModelsToClear.Add(viewModel);
                    }
                }
                
                foreach (var viewModel in viewModelsToClear)
                {
                    // only clear the completed builds (success or failure)
                    if (viewModel.Success || viewModel.Failed)
                    {
                        lock (_jobViewModelCollectionAccessLock)
                        {
                            JobViewModelCollection.Remove(viewModel);
                        }
                        _jobCollection.RemoveJob(viewModel.Job);
                    }
                }

                // _collectionView.Refresh() is needed to ensure the view is properly updated regarding the collection sort order, even in instances where it is redundant with the ObservableCollection.RemoveWhere it is just wasteful there and should not be considered incorrect. 
                _collectionView.Refresh();
            }
        }

        /// <summary>
        /// Handles the CanExecute event for the Clear Command
        /// </summary>
        /// <param name="parameter">The parameter object.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">Document Edit site</param>
        /// <returns>True if clearing is allowed</returns>
        private bool CanExecuteClearCommand(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return ClearAllowed;
        }

        /// <summary>
        /// Handles the Clear All Command event
        /// </summary>
        /// <param name="parameter">The parameter object.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">Document Edit site</param>
        private void ClearAllCommandHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            Project project = host.GetSharedExportedValue<IDocumentManager>().ActiveProject;

            // A read-only compile file aborts Clear All before any row is removed.
            if (!_jobCollection.IsCompileFileAccessible(project))
            {
                ComponentCommandUtilities.PromptReadOnlyError(_jobCollection.GetCompileFilePath(project));
                return;
            }

            // The list is iterated over a copy because rows are removed inside the loop.
            foreach (var viewModel in JobViewModelCollection.ToList())
            {
                // only clear the completed builds (success or failure)
                if (viewModel.Success || viewModel.Failed)
                {
                    lock (_jobViewModelCollectionAccessLock)
                    {
                        JobViewModelCollection.Remove(viewModel);
                    }
                    _jobCollection.RemoveJob(viewModel.Job);
                }
            }

            // _collectionView.Refresh() is needed to ensure the view is properly updated regarding the collection sort order, even in instances where it is redundant with the ObservableCollection.RemoveWhere it is just wasteful there and should not be considered incorrect. 
            _collectionView.Refresh();
        }

        /// <summary>
        /// Handles the Cancel Command event
        /// </summary>
        /// <param name="parameter">The parameter object.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">Document Edit site</param>
        private void CancelCommandHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {            
            IList<BuildQueueJobViewModel> viewModels = GetViewModelsFromCommand(parameter);
            if (viewModels != null)
            {
                Project project = host.GetSharedExportedValue<IDocumentManager>().ActiveProject;

                if (!_jobCollection.IsCompileFileAccessible(project))
                {
                    ComponentCommandUtilities.PromptReadOnlyError(_jobCollection.GetCompileFilePath(project));
                    return;
                }

                HashSet<BuildQueueJobViewModel> viewModelsToCancel = new HashSet<BuildQueueJobViewModel>();
                foreach (var viewModel in viewModels)
                {
                    BuildQueueJobId jobId = viewModel.Job.BuildQueueJobId;

                    // Any selected job, child or root, expands to its entire build. Cancelling one
                    // child therefore cancels every row with the same RootBuildId.
                    viewModelsToCancel.UnionWith(JobViewModelCollection.ToList().FindAll(j => j.Job.BuildQueueJobId.RootBuildId == jobId.RootBuildId));
                }
                // The batch cancel runs first. Afterwards every collected row is removed from both
                // the list and the job collection, whatever its state.
                BuildQueueJobViewModel.BatchCancelCommandHandler(viewModelsToCancel.ToList(), host, site);
                foreach (BuildQueueJobViewModel viewModel in viewModelsToCancel)
                {
                    var local = viewModel;
                    lock (_jobViewModelCollectionAccessLock)
                    {
                        JobViewModelCollection.Remove(local);
                    }
                    _jobCollection.RemoveJob(viewModel.Job);
                }

                // _collectionView.Refresh() is needed to ensure the view is properly updated regarding the collection sort order, even in instances where it is redundant with the ObservableCollection.RemoveWhere it is just wasteful there and should not be considered incorrect. 
                _collectionView.Refresh();
            }
        }

        /// <summary>
        /// Handles the Sort Command event
        /// </summary>
        /// <param name="parameter">The parameter object.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">Document Edit site</param>
        private void SortCommandHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter.Parameter is string sortCategory && !string.IsNullOrWhiteSpace(sortCategory))
            {
                // Clicking a new column starts ascending, and clicking the same column again flips
                // the direction. Example: Name, Name, Duration gives Ascending, Descending,
                // Ascending.
                if (_sortCategory != sortCategory)
                {
                    // New categories always start with ascending.
                    _sortDirection = ListSortDirection.Ascending;
                }
                else
                {
                    // Toggle direction if same category clicked again.
                    _sortDirection = _sortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
                }

                _sortCategory = sortCategory;
                // Descriptions are cleared in both branches, so a Duration sort never combines
                // with an earlier column sort.
                _collectionView.SortDescriptions.Clear();

                // Duration is a custom sort since there is no simple SortDesription way of sorting by duration.
                if (_sortCategory == "Duration")
                {
                    _durationSort.SortDirection = _sortDirection;
                    _collectionView.CustomSort = _durationSort;
                    return;
                }
                // The Duration comparer from an earlier sort is removed so the property sort below
                // takes effect.
                _collectionView.CustomSort = null;

                // The category string is used as the property name for the sort, so it must name a
                // property of BuildQueueJobViewModel.
                _collectionView.SortDescriptions.Add(new SortDescription(_sortCategory, _sortDirection));
            }
        }

        /// <summary>
        /// Handles the Retry Command event
        /// </summary>
        /// <param name="parameter">The parameter object.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">Document Edit site</param>
        private void RetryCommandHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter.Parameter is BuildQueueJobViewModel viewModel)
            {
                Project project = host.GetSharedExportedValue<IDocumentManager>().ActiveProject;

                // A read-only compile file stops the retry before the job collection is touched.
                if (!_jobCollection.IsCompileFileAccessible(project))
                {
                    ComponentCommandUtilities.PromptReadOnlyError(_jobCollection.GetCompileFilePath(project));
                    return;
                }
               
                // All three failures show the same message. FileNotFoundException derives from
                // IOException, so its catch must stay before the IOException catch. Other
                // exception types propagate to the caller.
                try
                {
                    _jobCollection.RetryJob(viewModel.Job, project);
                }
                catch (FileNotFoundException)
                {
                    NIMessageBox.Show(BuildQueueStrings.BuildCannotRetryErrorMessage);
                }
                catch (UnauthorizedAccessException)
                {
                    NIMessageBox.Show(BuildQueueStrings.BuildCannotRetryErrorMessage);
                }
                catch (IOException)
                {
                    NIMessageBox.Show(BuildQueueStrings.BuildCannotRetryErrorMessage);
                }
            }
        }

        /// <summary>
        /// Handles the ExpandCollapse Command event
        /// </summary>
        /// <param name="parameter">The parameter object.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">Document Edit site</param>
        private void ExpandCollapseCommandHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter.Parameter is BuildQueueJobViewModel jobViewModel)
            {
                // The clicked job itself is excluded, so only rows of the same build other than
                // this one are toggled.
                List<BuildQueueJobViewModel> childJobViewModels = JobViewModelCollection.ToList().FindAll(j => j.Job.BuildQueueJobId != jobViewModel.Job.BuildQueueJobId && j.Job.BuildQueueJobId.RootBuildId == jobViewModel.Job.BuildQueueJobId.RootBuildId);
                jobViewModel.ShowChildren = !jobViewModel.ShowChildren;
                foreach (var childJobViewModel in childJobViewModels)
                {
                    // Each child's visibility is flipped rather than set from ShowChildren, so all
                    // children must start in the same state to stay consistent with the parent.
                    childJobViewModel.IsVisible = !childJobViewModel.IsVisible;
                }
                // _collectionView.Refresh() is needed to ensure the view is properly updated regarding the collection sort order, even in instances where it is redundant with the ObservableCollection.RemoveWhere it is just wasteful there and should not be considered incorrect. 
                _collectionView.Refresh();
            }
        }

        /// <summary>
        /// Handles the DoubleClickJob Command event
        /// </summary>
        /// <param name="parameter">The parameter object.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">Document Edit site</param>
        private void DoubleClickJobCommandHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (!(parameter.Parameter is BuildQueueJobViewModel jobViewModel))
            {
                return;
            }
            // Fire-and-forget task as the completion is not needed.
            DoubleClickJobCommandHandlerAsync(jobViewModel, site).IgnoreAwait(nameof(DoubleClickJobCommandHandler));
        }

        /// <summary>
        /// Handles the execution of the DoubleClick Command
        /// </summary>
        /// <param name="jobViewModel">The clicked job</param>
        /// <param name="site">Document Edit site</param>
        /// <returns></returns>
        private async System.Threading.Tasks.Task DoubleClickJobCommandHandlerAsync(BuildQueueJobViewModel jobViewModel, DocumentEditSite site)
        {
            // The flag is overwritten with the result of this single job.
            ErrorOpeningOutputFile = await jobViewModel.TryOpenDocumentForJobAsync(site);
        }

        /// <summary>
        /// Handles the CanExecute event for the DoubleClickJobCommand
        /// </summary>
        /// <param name="parameter">The parameter object.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">Document Edit site</param>
        /// <returns>True if it can be executed</returns>
        private bool CanExecuteDoubleClickCommand(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (!(parameter.Parameter is BuildQueueJobViewModel vm))
            {
                return false;
            }

            // Stale jobs cannot be double-clicked, and a parameter that is not a job view model
            // disables the command.
            return !vm.IsStale;
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Gets the BuildQueueJobViewModels a command should be executed on.
        /// Returns null if the command parameter is not a list.
        /// </summary>
        /// <param name="parameter">The parameter object.</param>
        private static List<BuildQueueJobViewModel> GetViewModelsFromCommand(ICommandParameter parameter)
        {
            // Commands that act on a selection expect a list. A single object yields null, and
            // callers then do nothing.
            if (!(parameter.Parameter is IList commandParameter))
            {
                return null;
            }
            // Cast throws InvalidCastException if any element of the list is not a
            // BuildQueueJobViewModel.
            return commandParameter.Cast<BuildQueueJobViewModel>().ToList();
        }

        /// <summary>
        /// Tries to flash the Build Queue tab.
        /// </summary>
        private void FlashTabHeader()
        {
            var view = (BuildQueueWindowControl)View;

            // The tab can flash only when the view is hosted in a DockableWindow.
            if (!(view.Parent is DockableWindow dockableWindow))
            {
                return;
            }

            // A visible window is not flashed. The flag is set on the UI thread.
            if (!dockableWindow.IsVisible)
            {
                _host.BeginInvokeIfNecessary(() =>
                {
                    dockableWindow.FlashTabHeader = true;
                }, nameof(FlashTabHeader));
            }
        }

        /// <summary>
        /// Flashes the job queue item as an action for clicking the success or failure notification.
        /// </summary>
        /// <param name="job">The build queue job to be flashed.</param>
        private void FlashJobItem(BuildQueueJobViewModel job)
        {
            var control = (BuildQueueWindowControl)View;

            // A window without a parent group is skipped, because the visibility check below casts
            // that parent to WindowGroup.
            if (!(control.Parent is DockableWindow dockableWindow) || dockableWindow.Parent == null)
            {
                return;
            }

            _host.BeginInvokeIfNecessary(() =>
            {
                // Rows flash only when the user can see the window, either because it is shown or
                // because its group is pinned. The row is scrolled into view before its container
                // is looked up.
                if (dockableWindow.IsVisible || ((WindowGroup)dockableWindow.Parent).Pinned)
                {
                    control.JobList.ScrollIntoView(job);
                    ActivateWindow();

                    // ContainerFromItem is read only after ScrollIntoView, so the row has been
                    // brought into view first.
                    var row = control.JobList.ItemContainerGenerator.ContainerFromItem(job) as DataGridRow;

                    DesignerNodeHelpers.FlashPlacedFrameworkElement(row, null);
                }
            }, nameof(FlashJobItem));
        }

        /// <summary>
        /// Displays the build queue if there is an active designer.
        /// </summary>
        public void ActivateWindow()
        {
            // Without an active designer there is no edit site, and the window is not shown.
            var activeDesigner = DesignerEditControl.GetActiveDesigner(_host);

            if (activeDesigner != null)
            {
                var editSite = DocumentEditSite.GetEditSite(activeDesigner.EditControl);

                _host.BeginInvokeIfNecessary(() =>
                {
                    editSite?.ShowToolWindow(BuildQueueType.Guid, true);
                }, nameof(ActivateWindow));
            }
        }
        #endregion

        #region Private Data

        /// <summary>
        /// Relates BuildQueueJobIds to BuildQueueJobViewModels
        /// </summary>
        private readonly Dictionary<BuildQueueJobId, BuildQueueJobViewModel> _jobToJobViewModelDictionary;

        /// <summary>
        /// BuildQueueJobCollection
        /// </summary>
        private IJobCollection _jobCollection;

        /// <summary>
        /// Used to sort by columns
        /// </summary>
        private ListCollectionView _collectionView;

        /// <summary>
        /// Used to sort by Duration
        /// </summary>
        private readonly DurationComparer _durationSort = new DurationComparer();

        /// <summary>
        /// Composition Host
        /// </summary>
        private ICompositionHost _host;

        /// <summary>
        /// Sort Direction
        /// </summary>
        private ListSortDirection _sortDirection = ListSortDirection.Ascending;

        /// <summary>
        /// Lock object for view model collection synchronization
        /// </summary>
        object _jobViewModelCollectionAccessLock = new object();

        /// <summary>
        /// The currently selected item
        /// </summary>
        private BuildQueueJobViewModel _selectedItem;

        /// <summary>
        /// Sort Column
        /// </summary>
        private string _sortCategory = "BuildSpec";

        /// <summary>
        /// True if unable to open output file of build job
        /// </summary>
        private bool _errorOpeningOutputFile;

        /// <summary>
        /// True if exactly one job item is selected, which is a successful job
        /// </summary>
        private bool _showInFileExplorerAllowed;

        /// <summary>
        /// True if at least one job item is selected and all selected jobs can be opened
        /// </summary>
        private bool _openAllowed;

        /// <summary>
        /// True if at least one job item is selected, which can be cleared
        /// </summary>
        private bool _clearAllowed;

        /// <summary>
        /// True if there are any completed builds in the queue
        /// </summary>
        private bool _clearAllAllowed;

        /// <summary>
        /// True if at least one job item is selected, which can be cancelled
        /// </summary>
        private bool _cancelAllowed;

        /// <summary>
        /// True if at least one job item is selected, which can be retried
        /// </summary>
        private bool _retryAllowed;

        /// <summary>
        /// Fired when a property changes on a job view model
        /// </summary>
        public event PropertyChangedEventHandler JobPropertyChanged;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public BuildQueueViewModel()
        {
            _jobToJobViewModelDictionary = new Dictionary<BuildQueueJobId, BuildQueueJobViewModel>();

            // The view is created on demand and captures _host, so Initialize must have run before
            // the view is requested.
            CreateViewHandler = () => 
            {
                var view = new BuildQueueWindowControl { Host = _host };
                view.Initialize(this);
                return view;
            };

            OpenCommand = new ShellRelayCommand(OpenCommandHandler);
            ShowInFileExplorerCommand = new ShellRelayCommand(ShowInFileExplorerCommandHandler);
            ClearCommand = new ShellRelayCommand(ClearCommandHandler, CanExecuteClearCommand);
            ClearAllCommand = new ShellRelayCommand(ClearAllCommandHandler);
            CancelCommand = new ShellRelayCommand(CancelCommandHandler);
            SortCommand = new ShellRelayCommand(SortCommandHandler);
            RetryCommand = new ShellRelayCommand(RetryCommandHandler);
            ExpandCollapseCommand = new ShellRelayCommand(ExpandCollapseCommandHandler);
            DoubleClickJobCommand = new ShellRelayCommand(DoubleClickJobCommandHandler, CanExecuteDoubleClickCommand);
        }

        /// <summary>
        /// Initialize the build queue model and view states
        /// </summary>
        /// <param name="host">The composition host</param>
        public void Initialize(ICompositionHost host)
        {
            _host = host;

            _jobCollection = _host.GetSharedExportedValue<IJobCollection>();

            // Subscription happens before the initial fill, and JobViewModelCollection is created
            // on the next lines.
            _jobCollection.CollectionChanged += OnJobCollectionChanged;

            JobViewModelCollection = new ObservableCollection<BuildQueueJobViewModel>();
            // Sorting is applied to the default view of this collection, so the list and the view
            // share one order.
            _collectionView = (ListCollectionView)CollectionViewSource.GetDefaultView(JobViewModelCollection);

            // Bindings take this same lock when they read the collection, which allows rows to be
            // added from other threads while the UI iterates.
            BindingOperations.EnableCollectionSynchronization(JobViewModelCollection, _jobViewModelCollectionAccessLock);

            // Add the current job items to the JobViewModelCollection
            foreach (IBuildQueueJob job in _jobCollection)
            {
                // The view model is filled with jobs already in the collection. Later additions
                // arrive through OnJobCollectionChanged.
                AddJobToViewModel(job);
            }

            CheckIfClearAllCommandIsAllowed();
        }

        /// <summary>
        /// Updates cached command fields with the latest situation.
        /// </summary>
        /// <param name="items">Selected job view models.</param>
        public void UpdateAvailableCommands(IEnumerable<BuildQueueJobViewModel> items)
        {
            // AllAndNotEmpty makes an empty selection disable these commands. A mixed selection
            // disables them when any job fails the test.
            RetryAllowed = items.AllAndNotEmpty((BuildQueueJobViewModel x) => x.RetryAllowed);
            OpenAllowed = items.AllAndNotEmpty((BuildQueueJobViewModel x) => x.OpenAllowed);
            // Clear is allowed for any state other than InProgress and NotStarted, and Cancel only
            // for those two states, so no job state enables both commands.
            ClearAllowed = items.AllAndNotEmpty((BuildQueueJobViewModel x) => x.Job.State != JobState.InProgress && x.Job.State != JobState.NotStarted);
            CancelAllowed = items.AllAndNotEmpty((BuildQueueJobViewModel x) => x.Job.State == JobState.InProgress || x.Job.State == JobState.NotStarted);
            // Show in File Explorer needs exactly one selected job that has succeeded and is not
            // stale.
            ShowInFileExplorerAllowed = items.HasExactly(1) && !items.First().IsStale && items.First().Job.State == JobState.Success;
        }

        /// <summary>
        /// Factory used when no exported factory matches the job type
        /// </summary>
        private class DefaultBuildQueueJobViewModelFactory : IBuildQueueJobViewModelFactory
        {
            /// <summary>
            /// Creates a default BuildQueueJobViewModel for the given job
            /// </summary>
            /// <param name="host">The composition host</param>
            /// <param name="job">The job to create a view model for</param>
            /// <returns>The created BuildQueueJobViewModel</returns>
            public BuildQueueJobViewModel CreateBuildQueueJobViewModel(ICompositionHost host, IBuildQueueJob job)
            {
                // The plain view model is used for job types that have no exported factory.
                return new BuildQueueJobViewModel(host, job);
            }
        }
    }
}
