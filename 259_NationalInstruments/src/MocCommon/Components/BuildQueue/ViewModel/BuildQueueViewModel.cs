/*
 * Mirrors the shared IJobCollection of build jobs into an observable list of
 * BuildQueueJobViewModel objects for the build queue tool window, and runs that window's commands
 * against the list. Initialize must run before anything else touches the list, because it stores
 * the host, subscribes to the job collection's change events, creates JobViewModelCollection and
 * its default ListCollectionView, and loads the jobs already present. Collection change events
 * then add, remove, move or rebuild view models, and a dictionary keyed by BuildQueueJobId is kept
 * alongside for lookups and unsubscription. Root jobs are ordered by start time with each root's
 * dependent jobs placed after it, and the command handlers clear, cancel, retry, open, sort and
 * expand entries in that list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Components.BuildQueue.Model;
using NationalInstruments.MocCommon.Components.BuildQueue.View;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Input;

namespace NationalInstruments.MocCommon.Components.BuildQueue.ViewModel
{
    /// <summary>
    /// ViewModel that manages data displayed in the BuildQueueWindowControl.
    /// </summary>
    [CLSCompliant(false)]
    public class BuildQueueViewModel : ToolWindowViewModelBase
    {
        /// <summary>
        /// Maps each job id to the view model built for it. AddJobToViewModel fills it before
        /// placing the entry in the visible list, so an id can be here even when no root was found
        /// and nothing was shown. Dictionary.Add throws on a repeated id, and the Reset path clears
        /// this map before re-adding.
        /// </summary>
        private readonly Dictionary<BuildQueueJobId, BuildQueueJobViewModel> _jobToJobViewModelDictionary = new Dictionary<BuildQueueJobId, BuildQueueJobViewModel>();
        /// <summary>
        /// Holds the jobs themselves and is obtained from the host in Initialize. Its
        /// CollectionChanged events drive the add, remove, move and reset handling, and the command
        /// handlers call RemoveJob and RetryJob on it.
        /// </summary>
        private IJobCollection _jobCollection;
        /// <summary>
        /// Default view over JobViewModelCollection. Sort settings and Refresh calls go through it
        /// so that the bound view re-reads order and visibility.
        /// </summary>
        private ListCollectionView _collectionView;
        private ICompositionHost _host;
        /// <summary>
        /// Starts as ListSortDirection.Ascending, the enum's default value, and only
        /// SortCommandHandler changes it.
        /// </summary>
        private ListSortDirection _sortDirection;
        private bool _errorOpeningOutputFile;
        /// <summary>
        /// Backing fields for the command-availability properties below. Only
        /// UpdateAvailableCommands and CheckIfClearAllCommandIsAllowed write them, through private
        /// setters that raise change notifications.
        /// </summary>
        private bool _showInFileExplorerAllowed;
        private bool _openAllowed;
        private bool _clearAllowed;
        private bool _clearAllAllowed;
        private bool _cancelAllowed;
        private bool _retryAllowed;

        // Used to determine if the collection is sorted by duration or not, since duration is represented as a string,
        // but we want it to be sorted by TimeSpan
        private readonly DurationComparer _durationSort = new DurationComparer();
        /// <summary>
        /// Category that was sorted on last. SortCommandHandler compares each new category with it
        /// to choose between restarting at ascending and toggling. Because it starts at
        /// "BuildSpec", the first sort on that category toggles to descending instead of starting
        /// ascending.
        /// </summary>
        private string _sortCategory = "BuildSpec";
        /// <summary>
        /// Written through SelectedItem, which is also how SelectJob changes the selection.
        /// </summary>
        private BuildQueueJobViewModel _selectedItem;

        /// <summary>
        /// Occurs when a property on a job view model changes.
        /// </summary>
        public event PropertyChangedEventHandler JobPropertyChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="BuildQueueViewModel"/> class.
        /// </summary>
        public BuildQueueViewModel()
        {
            // The view is created lazily through this handler. _host is read when the handler
            // runs, not when the constructor runs, so a view created after Initialize receives the
            // host.
            CreateViewHandler = () =>
            {
                var viewControl = new BuildQueueWindowControl { Host = _host };
                viewControl.Initialize(this);
                return viewControl;
            };

            // Only ClearCommand gets a can-execute predicate, and it just returns ClearAllowed.
            // The other commands have none, so their handlers make their own checks on the
            // parameter and the project.
            OpenCommand = new ShellRelayCommand(OpenCommandHandler);
            ShowInFileExplorerCommand = new ShellRelayCommand(ShowInFileExplorerCommandHandler);
            ClearCommand = new ShellRelayCommand(ClearCommandHandler, CanExecuteClearCommand);
            ClearAllCommand = new ShellRelayCommand(ClearAllCommandHandler);
            CancelCommand = new ShellRelayCommand(CancelCommandHandler);
            SortCommand = new ShellRelayCommand(SortCommandHandler);
            RetryCommand = new ShellRelayCommand(RetryCommandHandler);
            ExpandCollapseCommand = new ShellRelayCommand(ExpandCollapseCommandHandler);
            DoubleClickJobCommand = new ShellRelayCommand(DoubleClickJobCommandHandler);
        }

        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        public BuildQueueJobViewModel SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                // Compares references, so assigning the view model that is already selected raises
                // no notification.
                if (value != _selectedItem)
                {
                    _selectedItem = value;
                    NotifyPropertyChanged("SelectedItem");
                }
            }
        }

        /// <summary>
        /// Gets the viewModel collection.
        /// </summary>
        public ObservableCollection<BuildQueueJobViewModel> JobViewModelCollection { get; private set; }

        /// <summary>
        /// Gets the open command.
        /// </summary>
        public ICommand OpenCommand { get; }

        /// <summary>
        /// Gets the show in file explorer command.
        /// </summary>
        public ICommand ShowInFileExplorerCommand { get; }

        /// <summary>
        /// Gets the clear command.
        /// </summary>
        public ICommand ClearCommand { get; }

        /// <summary>
        /// Gets the clear all command.
        /// </summary>
        public ICommand ClearAllCommand { get; }

        /// <summary>
        /// Gets the cancel command.
        /// </summary>
        public ICommand CancelCommand { get; }

        /// <summary>
        /// Gets the sort command.
        /// </summary>
        public ICommand SortCommand { get; }

        /// <summary>
        /// Gets the retry command.
        /// </summary>
        public ICommand RetryCommand { get; }

        /// <summary>
        /// Gets the expand/collapase command
        /// </summary>
        public ICommand ExpandCollapseCommand { get; }

        /// <summary>
        /// Gets the double click job command.
        /// </summary>
        public ICommand DoubleClickJobCommand { get; }

        /// <summary>
        /// Gets a value indicating whether error opening output file.
        /// </summary>
        public bool ErrorOpeningOutputFile
        {
            get
            {
                return _errorOpeningOutputFile;
            }

            private set
            {
                // Like the other flag setters here, it notifies only on an actual change. It is
                // private, so only the open and double-click handlers set this flag.
                if (value != _errorOpeningOutputFile)
                {
                    _errorOpeningOutputFile = value;
                    NotifyPropertyChanged("ErrorOpeningOutputFile");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the open command is allowed.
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
                    NotifyPropertyChanged("OpenAllowed");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the ShowInFileExplorer command is allowed.
        /// </summary>
        /// <value>
        /// <c>true</c> if ShowInFileExplorer command is allowed; otherwise, <c>false</c>.
        /// </value>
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
                    NotifyPropertyChanged("ShowInFileExplorerAllowed");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the clear command is alllowed.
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
                    NotifyPropertyChanged("ClearAllowed");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the clear all command is alllowed.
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
                    NotifyPropertyChanged("ClearAllAllowed");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the cancel command is allowed.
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
                    NotifyPropertyChanged("CancelAllowed");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the retry command is allowed.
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
                    NotifyPropertyChanged("RetryAllowed");
                }
            }
        }

        /// <summary>
        /// Update the list of available commands based on the current selection.
        /// </summary>
        /// <param name="items">IList of selected items.</param>
        public void UpdateAvailableCommands(IList<BuildQueueJobViewModel> items)
        {
            // Each flag is recomputed from the whole current selection.
            RetryAllowed = items.AllAndNotEmpty(x => x.RetryAllowed);
            OpenAllowed = items.AllAndNotEmpty(x => x.OpenAllowed);

            var states = items.Select(x => x.Job.State).ToList();
            // The Clear and Cancel predicates are exact opposites, so no single job satisfies
            // both, and a selection that mixes finished and unfinished jobs cannot enable both
            // commands.
            ClearAllowed = states.AllAndNotEmpty(x => x != JobState.InProgress && x != JobState.NotStarted);
            CancelAllowed = states.AllAndNotEmpty(x => x == JobState.InProgress || x == JobState.NotStarted);

            // Requires exactly one selected job in the Success state, which matches the
            // single-job, success-only check in ShowInFileExplorerCommandHandler.
            ShowInFileExplorerAllowed = states.HasExactly(1) && states[0] == JobState.Success;
        }


        /// <see cref="ToolWindowViewModelBase.Initialize"/>
        public void Initialize(ICompositionHost host)
        {
            // Order matters here. AddJobToViewModel needs _host to find factories and to run its
            // list edits. JobViewModelCollection must exist before the loading loop and before
            // CheckIfClearAllCommandIsAllowed reads it.
            _host = host;
            _jobCollection = host.GetSharedExportedValue<IJobCollection>();
            _jobCollection.CollectionChanged += OnJobCollectionChanged;

            JobViewModelCollection = new ObservableCollection<BuildQueueJobViewModel>();
            // The cast relies on WPF creating a ListCollectionView as the default view for an
            // IList source such as this ObservableCollection.
            _collectionView = (ListCollectionView)CollectionViewSource.GetDefaultView(JobViewModelCollection);

            foreach (var job in _jobCollection)
            {
                AddJobToViewModel(job);
            }

            CheckIfClearAllCommandIsAllowed();
        }

        /// <summary>
        /// Plain dictionary lookup shared by SelectJob, ClearJob and RetryJob. An unknown id yields
        /// false and a null view model.
        /// </summary>
        private bool TryGetJobViewModel(BuildQueueJobId buildQueueJobId, out BuildQueueJobViewModel viewModel)
        {
            viewModel = null;
            return _jobToJobViewModelDictionary.TryGetValue(buildQueueJobId, out viewModel);
        }

        /// <summary>
        /// Select specific item in the job list.
        /// </summary>
        /// <param name="buildQueueJobId">the BuildQueueJobId to select</param>
        public void SelectJob(BuildQueueJobId buildQueueJobId)
        {
            BuildQueueJobViewModel viewModel;
            // An unknown id is ignored and the current selection stays as it was.
            if (!TryGetJobViewModel(buildQueueJobId, out viewModel))
            {
                return;
            }

            SelectedItem = viewModel;
        }

        /// <summary>
        /// Clears the viewModel specified
        /// </summary>
        /// <param name="buildQueueJobId">the BuildQueueJobId to clear</param>
        public void ClearJob(BuildQueueJobId buildQueueJobId)
        {
            BuildQueueJobViewModel viewModel;
            if (!TryGetJobViewModel(buildQueueJobId, out viewModel))
            {
                return;
            }

            // The view model is wrapped in a one-element list because ClearCommandHandler reads
            // its parameter through GetViewModelsFromCommand, which returns null for anything that
            // is not an IList. Clearing a root this way also clears its finished dependents.
            Collection<object> collection = new Collection<object> { viewModel };
            ClearCommand.Execute(collection);
        }

        /// <summary>
        /// Get the JobViewModel from the dictionary based on the specified BuildQueueJobId and retries it
        /// </summary>
        /// <param name="buildQueueJobId">the BuildQueueJobId to retry</param>
        public void RetryJob(BuildQueueJobId buildQueueJobId)
        {
            BuildQueueJobViewModel viewModel;
            if (!TryGetJobViewModel(buildQueueJobId, out viewModel))
            {
                return;
            }

            // Passed on its own because RetryCommandHandler casts its parameter to a single
            // BuildQueueJobViewModel, not a list.
            RetryCommand.Execute(viewModel);
        }

        /// <summary>
        /// Builds the view model, registers it, and places it in JobViewModelCollection. A root job
        /// goes before the first root that started later, and a dependent job goes after its root's
        /// existing group. A FileNotFoundException from these steps is swallowed, so that job is
        /// simply not added.
        /// </summary>
        private void AddJobToViewModel(IBuildQueueJob job)
        {
            try
            {
                var jobViewModel = CreateJobViewModel(job);
                // Subscribed so that any job property change re-evaluates ClearAllAllowed and is
                // forwarded through JobPropertyChanged. RemoveJobFromViewModel and the Reset case
                // remove this handler again.
                jobViewModel.PropertyChanged += OnJobViewModelChanged;

                _jobToJobViewModelDictionary.Add(job.BuildQueueJobId, jobViewModel);
                // The list edits run through the host's InvokeIfNecessary under the name
                // "AddJobToViewModel", after the dictionary entry above has been made.
                _host.InvokeIfNecessary(
                    () =>
                    {
                        if (BuildQueueJobId.IsRootJob(job.BuildQueueJobId))
                        {
                            // Removes every entry that shares this root build id, dependents
                            // included, so a root that is added again replaces its whole previous
                            // group.
                            JobViewModelCollection.RemoveWhere(existingJobViewModel => existingJobViewModel.Job.BuildQueueJobId.RootBuildId == job.BuildQueueJobId.RootBuildId);

                            // Example: root A (start 1) at index 0, its dependent at 1, root B
                            // (start 3) at 2. A new root starting at 2 gets index 2 and goes
                            // before B, after A's group. A new root starting at 4 finds no later
                            // root, gets -1 and is appended.
                            var index = JobViewModelCollection.FindIndex(vm => BuildQueueJobId.IsRootJob(vm.Job.BuildQueueJobId)
                                                                               && vm.Job.StartTime > jobViewModel.Job.StartTime);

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
                            // Only an entry with this exact id is replaced, and the rest of the
                            // root's group stays in place.
                            JobViewModelCollection.RemoveWhere(existingJobViewModel => existingJobViewModel.Job.BuildQueueJobId == job.BuildQueueJobId);

                            // Looks for the root entry of this job's build. Other dependents of
                            // the same build are skipped because only root ids can match.
                            var index = JobViewModelCollection.FindIndex(
                                vm =>
                                {
                                    if (BuildQueueJobId.IsRootJob(vm.Job.BuildQueueJobId))
                                    {
                                        return vm.Job.BuildQueueJobId.RootBuildId == jobViewModel.Job.BuildQueueJobId.RootBuildId;
                                    }

                                    return false;
                                });
                            if (index != -1)
                            {
                                // Counts every entry with this root build id, the root included,
                                // so index plus count points just past the group while the group
                                // stays contiguous, as these inserts keep it. Example: a root at
                                // index 2 with one dependent at 3 gives a count of 2, so the new
                                // job is inserted at 4.
                                int numDependents = JobViewModelCollection.Count(
                                    vm =>
                                    {
                                        return vm.Job.BuildQueueJobId.RootBuildId == jobViewModel.Job.BuildQueueJobId.RootBuildId;
                                    });
                                JobViewModelCollection.Insert(index + numDependents, jobViewModel);
                            }
                            else
                            {
                                // Without a root in the list the dependent is not shown, but it
                                // stays in the dictionary. The error is logged with the job's
                                // name.
                                Log.ReportErrorInternal(1654491628, "IBuildQueueJob: " + job.Name + " has no root");
                            }
                        }
                    }, "AddJobToViewModel");
            }
            catch (FileNotFoundException)
            {
                // catch and ignore
            }
        }

        private BuildQueueJobViewModel CreateJobViewModel(IBuildQueueJob job)
        {
            // Picks the first exported factory whose metadata JobTypeIdentifier equals the job's
            // type identifier. When none matches, the private default factory builds the view
            // model.
            var factory = _host.GetExports<IBuildQueueJobViewModelFactory, IJobFactoryMetadata>().FirstOrDefault(f =>
                f.Metadata.JobTypeIdentifier.Equals(job.JobTypeIdentifier))?.Value
            ?? new DefaultBuildQueueJobViewModelFactory();
            return factory.CreateBuildQueueJobViewModel(_host, job);
        }

        /// <summary>
        /// ClearAllAllowed depends on every entry's Success and Failed values, so it is re-checked
        /// before the change is forwarded.
        /// </summary>
        private void OnJobViewModelChanged(object sender, PropertyChangedEventArgs e)
        {
            CheckIfClearAllCommandIsAllowed();
            OnJobPropertyChanged(sender, e);
        }

        /// <summary>
        /// Triggered when a property on the job changes.
        /// </summary>
        protected virtual void OnJobPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A derived class that overrides this method must call the base version, or
            // JobPropertyChanged will no longer be raised.
            JobPropertyChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Drops the dictionary entry, unsubscribes the handler and calls Cleanup. It does not
        /// touch JobViewModelCollection; the command handlers remove the visible entry themselves
        /// before calling RemoveJob. An id with no entry is ignored.
        /// </summary>
        private void RemoveJobFromViewModel(IBuildQueueJob job)
        {
            BuildQueueJobViewModel jobVM;
            _jobToJobViewModelDictionary.TryGetValue(job.BuildQueueJobId, out jobVM);

            if (jobVM != null)
            {
                _jobToJobViewModelDictionary.Remove(job.BuildQueueJobId);
                jobVM.PropertyChanged -= OnJobViewModelChanged;
                jobVM.Cleanup();
            }
        }

        /// <summary>
        /// Keeps the view models in step with the shared collection, and every action ends by
        /// re-checking ClearAllAllowed. Actions other than Add, Remove, Move and Reset only get
        /// that re-check.
        /// </summary>
        private void OnJobCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (IBuildQueueJob job in e.NewItems)
                    {
                        AddJobToViewModel(job);
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (IBuildQueueJob job in e.OldItems)
                    {
                        RemoveJobFromViewModel(job);
                    }

                    break;
                // Each moved job is sent to the end of the list, whatever new index the event
                // carries, and the view is refreshed after every single move.
                case NotifyCollectionChangedAction.Move:
                    foreach (IBuildQueueJob job in e.OldItems)
                    {
                        int oldIndex = JobViewModelCollection.FindIndex(vm => vm.Job == job);
                        int newIndex = JobViewModelCollection.Count - 1;
                        JobViewModelCollection.Move(oldIndex, newIndex);
                        _collectionView.Refresh();
                    }

                    break;
                case NotifyCollectionChangedAction.Reset:
                    // On Reset every old view model is unsubscribed and cleaned up, both the list
                    // and the dictionary are emptied, and everything is rebuilt from the current
                    // contents of _jobCollection. Clearing the dictionary first keeps Add from
                    // meeting old ids.
                    foreach (BuildQueueJobViewModel viewmodel in _jobToJobViewModelDictionary.Values)
                    {
                        viewmodel.PropertyChanged -= OnJobViewModelChanged;
                        viewmodel.Cleanup();
                    }

                    JobViewModelCollection.Clear();
                    _jobToJobViewModelDictionary.Clear();

                    foreach (var job in _jobCollection)
                    {
                        AddJobToViewModel(job);
                    }

                    break;
            }

            CheckIfClearAllCommandIsAllowed();
        }

        private void CheckIfClearAllCommandIsAllowed()
        {
            // True when at least one entry has succeeded or failed, which are exactly the entries
            // ClearAllCommandHandler would remove.
            ClearAllAllowed = JobViewModelCollection.Find(vm => vm.Success || vm.Failed) != null;
        }

        /// <summary>
        /// Opens the output of each selected job. The error flag is reset first and then OR-ed with
        /// each job's result, so a true result from any one job leaves it true. A parameter that is
        /// not a list leaves the flag unchanged.
        /// </summary>
        private void OpenCommandHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var jobVMs = GetViewModelsFromCommand(parameter);

            if (jobVMs != null)
            {
                ErrorOpeningOutputFile = false;
                foreach (var viewModel in jobVMs)
                {
                    ErrorOpeningOutputFile |= viewModel.TryOpenOutputDocumentForJob();
                }
            }
        }

        private void ShowInFileExplorerCommandHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var jobVMs = GetViewModelsFromCommand(parameter);

            if (jobVMs != null)
            {
                if (jobVMs.HasExactly(1))
                {
                    var jobVM = jobVMs.First();

                    if (jobVM.Success)
                    {
                        var job = jobVM.Job;

                        // Both checks are needed because OutputPath may name a file or a folder. A
                        // path that is neither shows a message and stops the command.
                        if (!LongPathFile.Exists(job.OutputPath) && !LongPathDirectory.Exists(job.OutputPath))
                        {
                            NIMessageBox.Show(string.Format(CultureInfo.CurrentCulture, BuildQueueStrings.FailedToLocateFile, job.OutputPath));
                            return;
                        }

                        // Check if the output path is a file or folder
                        var fileAttributes = LongPathFile.GetAttributes(job.OutputPath);
                        // A folder is opened directly with Process.Start. A file is shown by
                        // opening its folder with the file selected.
                        if (fileAttributes.HasFlag(FileAttributes.Directory))
                        {
                            System.Diagnostics.Process.Start(job.OutputPath);
                        }
                        else // it's a file so we should select it in the file explorer
                        {
                            ProjectExplorerViewModelUtilities.OpenFolderAndSelectFile(job.OutputPath);
                        }
                    }
                }
            }
        }

        private void ClearCommandHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var jobVMs = GetViewModelsFromCommand(parameter);

            if (jobVMs != null)
            {
                // Clearing is refused when the active project's compile file is not accessible,
                // and the read-only prompt shows that file's path.
                var activeProject = host.GetSharedExportedValue<IDocumentManager>().ActiveProject;
                if (!_jobCollection.IsCompileFileAccessible(activeProject))
                {
                    ComponentCommandUtilities.PromptReadOnlyError(_jobCollection.GetCompileFilePath(activeProject));
                    return;
                }

                // A HashSet, so a root selected together with its dependents is queued only once.
                // Selecting a root queues its whole build group, while selecting a dependent
                // queues only that job.
                HashSet<BuildQueueJobViewModel> jobsToClear = new HashSet<BuildQueueJobViewModel>();
                foreach (var jobVM in jobVMs)
                {
                    var jobId = jobVM.Job.BuildQueueJobId;
                    if (BuildQueueJobId.IsRootJob(jobId))
                    {
                        jobsToClear.UnionWith(JobViewModelCollection.ToList().FindAll(j => (j.Job.BuildQueueJobId.RootBuildId
                                                                                            == jobId.RootBuildId)));
                    }
                    else
                    {
                        jobsToClear.Add(jobVM);
                    }
                }

                // Only entries that have succeeded or failed are removed, so unfinished members of
                // a selected root's group stay. Each entry leaves the visible list before
                // RemoveJob is called on the shared collection.
                foreach (var jobVM in jobsToClear)
                {
                    if (jobVM.Success || jobVM.Failed)
                    {
                        JobViewModelCollection.Remove(jobVM);
                        _jobCollection.RemoveJob(jobVM.Job);
                    }
                }

                _collectionView.Refresh();
            }
        }

        /// <summary>
        /// Ties the command's can-execute state to the flag last computed by
        /// UpdateAvailableCommands.
        /// </summary>
        private bool CanExecuteClearCommand(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return ClearAllowed;
        }

        private void ClearAllCommandHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var activeProject = host.GetSharedExportedValue<IDocumentManager>().ActiveProject;
            if (!_jobCollection.IsCompileFileAccessible(activeProject))
            {
                ComponentCommandUtilities.PromptReadOnlyError(_jobCollection.GetCompileFilePath(activeProject));
                return;
            }

            // Iterates a snapshot copy, because removing from JobViewModelCollection while
            // enumerating it directly would throw InvalidOperationException.
            var enumerator = JobViewModelCollection.ToList().GetEnumerator();
            while (enumerator.MoveNext())
            {
                var jobVM = enumerator.Current;
                // Only succeeded or failed entries go; running and not-started jobs stay in the
                // list.
                if (jobVM.Success || jobVM.Failed)
                {
                    JobViewModelCollection.Remove(jobVM);
                    _jobCollection.RemoveJob(jobVM.Job);
                }
            }

            _collectionView.Refresh();
        }

        private void CancelCommandHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var jobVMs = GetViewModelsFromCommand(parameter);

            if (jobVMs != null)
            {
                var activeProject = host.GetSharedExportedValue<IDocumentManager>().ActiveProject;
                if (!_jobCollection.IsCompileFileAccessible(activeProject))
                {
                    ComponentCommandUtilities.PromptReadOnlyError(_jobCollection.GetCompileFilePath(activeProject));
                    return;
                }

                // Unlike Clear, selecting any job, root or dependent, queues every entry with the
                // same root build id, so cancelling one dependent cancels its whole build group.
                HashSet<BuildQueueJobViewModel> jobsToCancel = new HashSet<BuildQueueJobViewModel>();
                foreach (var jobVM in jobVMs)
                {
                    var jobId = jobVM.Job.BuildQueueJobId;
                    jobsToCancel.UnionWith(JobViewModelCollection.ToList().FindAll(j => (j.Job.BuildQueueJobId.RootBuildId
                                                                                         == jobId.RootBuildId)));
                }

                // After the batch cancel, every queued entry is removed from the list and from the
                // shared collection, whatever its state.
                BuildQueueJobViewModel.BatchCancelCommandHandler(jobsToCancel.ToList(), host, site);
                foreach (var jobVM in jobsToCancel)
                {
                    JobViewModelCollection.Remove(jobVM);
                    _jobCollection.RemoveJob(jobVM.Job);
                }

                _collectionView.Refresh();
            }
        }

        private void SortCommandHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Blank or non-string parameters are ignored. A new category starts ascending, and
            // repeating the current one toggles the direction. Example: from the initial BuildSpec
            // and ascending state, a click on BuildSpec gives descending, a click on Duration then
            // gives ascending, and a second click on Duration gives descending.
            string category = parameter.Parameter as string;
            if (!string.IsNullOrWhiteSpace(category))
            {
                if (_sortCategory != category)
                {
                    _sortDirection = ListSortDirection.Ascending;
                }
                else
                {
                    _sortDirection = _sortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
                }

                _sortCategory = category;

                _collectionView.SortDescriptions.Clear();
                // Duration gets the custom comparer, set to the chosen direction, because its
                // shown value is text rather than a TimeSpan.
                if (_sortCategory == "Duration")
                {
                    // duration is a string because it's the pretty printed duration in BuildQueueJobViewModel
                    // but we want it to be sorted using the underlying TimeSpan value so we use a custom sort method
                    _durationSort.SortDirection = _sortDirection;
                    _collectionView.CustomSort = _durationSort;
                }
                else
                {
                    // CustomSort is reset to null so the view sorts by the SortDescription and not
                    // by the duration comparer. The category string is used as the property path,
                    // so it has to name a property of the job view models.
                    _collectionView.CustomSort = null;
                    _collectionView.SortDescriptions.Add(new SortDescription(_sortCategory, _sortDirection));
                }
            }
        }

        private void RetryCommandHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Takes a single view model, not a list; any other parameter does nothing.
            var job = parameter.Parameter as BuildQueueJobViewModel;

            if (job != null)
            {
                var activeProject = host.GetSharedExportedValue<IDocumentManager>().ActiveProject;
                if (!_jobCollection.IsCompileFileAccessible(activeProject))
                {
                    ComponentCommandUtilities.PromptReadOnlyError(_jobCollection.GetCompileFilePath(activeProject));
                    return;
                }

                // FileNotFoundException derives from IOException, so it has to be caught before
                // the IOException clause. All three failures show the same cannot-retry message.
                try
                {
                    _jobCollection.RetryJob(job.Job, activeProject);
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

        private void ExpandCollapseCommandHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var jobViewModel = parameter.Parameter as BuildQueueJobViewModel;

            if (jobViewModel != null)
            {
                // Dependents are entries that share the root build id but have a different id.
                // Each dependent's IsVisible is flipped on its own rather than set from
                // ShowChildren, and the refresh lets the view re-read those values.
                var children = JobViewModelCollection.ToList().FindAll(j => (j.Job.BuildQueueJobId != jobViewModel.Job.BuildQueueJobId
                                                                            && j.Job.BuildQueueJobId.RootBuildId == jobViewModel.Job.BuildQueueJobId.RootBuildId));
                jobViewModel.ShowChildren = !jobViewModel.ShowChildren;

                foreach (var child in children)
                {
                    child.IsVisible = !child.IsVisible;
                }

                _collectionView.Refresh();
            }
        }

        private void DoubleClickJobCommandHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var jobViewModel = parameter.Parameter as BuildQueueJobViewModel;

            if (jobViewModel == null)
            {
                return;
            }

            // The flag takes this single job's result directly and replaces any earlier value.
            ErrorOpeningOutputFile = jobViewModel.TryOpenDocumentForJob(site);
        }

        private static List<BuildQueueJobViewModel> GetViewModelsFromCommand(ICommandParameter parameter)
        {
            // Returns null when the parameter is not an IList, and each list-based handler treats
            // null as nothing to do. An empty list gives an empty result. Cast throws
            // InvalidCastException if any element is not a BuildQueueJobViewModel.
            var list = parameter.Parameter as IList;

            if (list == null)
            {
                return null;
            }

            return list.Cast<BuildQueueJobViewModel>().ToList();
        }

        /// <summary>
        /// Fallback that CreateJobViewModel uses when no exported factory matches the job's type
        /// identifier.
        /// </summary>
        private class DefaultBuildQueueJobViewModelFactory : IBuildQueueJobViewModelFactory
        {
            public BuildQueueJobViewModel CreateBuildQueueJobViewModel(ICompositionHost host, IBuildQueueJob job)
            {
                return new BuildQueueJobViewModel(host, job, false);
            }
        }
    }
}
