/*
 * WPF code-behind for the build queue grid. Initialize sets a BuildQueueViewModel as the
 * DataContext and subscribes to its job collection, job property and own property events. Those
 * handlers queue work through the IScheduledActivityManager taken from Host, so Host must be set
 * before any of them run. Load, selection changes and job property changes all send the selected
 * jobs to UpdateAvailableCommands. Sorting, double-click and the toolbar buttons pass work on to
 * the view model's commands.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.BuildQueue.ViewModel;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.Shell;
using DataGridSortingEventArgs = System.Windows.Controls.DataGridSortingEventArgs;
using SelectedCellsChangedEventArgs = System.Windows.Controls.SelectedCellsChangedEventArgs;
using DataGrid = System.Windows.Controls.DataGrid;

namespace NationalInstruments.MocCommon.Components.BuildQueue.View
{
    /// <summary>
    /// Interaction logic for BuildQueueWindowControl.xaml
    /// </summary>
    internal partial class BuildQueueWindowControl : UserControl
    {
        /// <summary>
        /// Set only by Initialize. Only the four toolbar handlers check it for null; every other
        /// handler assumes Initialize has already run.
        /// </summary>
        private BuildQueueViewModel _viewModel;

        /// <summary>
        /// Provides access to the <see cref="ICompositionHost"/> inside this window.
        /// </summary>
        [SuppressMessage(FxCopRules.CategoryMicrosoftDesign, FxCopRules.AvoidUncalledPrivateCode,
            Justification = "Called from xaml.")]
        internal ICompositionHost Host { get; set; }

        public BuildQueueWindowControl()
        {
            InitializeComponent();
        }

        public void Initialize(BuildQueueViewModel viewModel)
        {
            _viewModel = viewModel;
            // Bindings in the XAML resolve against the view model from this point on.
            DataContext = _viewModel;

            // Hook up events on the view model to the view so errors get displayed as dialogs. Description of errors in the view doesn't guarantee the user will see it (Why would
            // a user scroll down to find the errors?).
            _viewModel.JobViewModelCollection.CollectionChanged += OnJobsChanged;
            _viewModel.JobPropertyChanged += OnJobPropertyChanged;
            _viewModel.PropertyChanged += OnPropertyChanged;
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;

            // The dialog appears only when the flag changes to true. A change back to false is
            // ignored.
            if (propertyName == nameof(BuildQueueViewModel.ErrorOpeningOutputFile) && _viewModel.ErrorOpeningOutputFile)
            {
                // The returned task is ignored, so the handler returns without waiting for the
                // dialog. Window.GetWindow(this) makes the dialog's owner the window that contains
                // this control.
                AsyncHelpers.IgnoreAwait(Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityIfNecessaryAsync("Get window", () =>
                {
                    NIMessageBox.Show(Window.GetWindow(this), BuildQueueStrings.BuildQueueCannotOpenOutputFileMessage, BuildQueueStrings.BuildQueueCannotOpenOutputFileMessageBoxTitle);
                }));
            }
        }

        private void OnJobPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            AsyncHelpers.IgnoreAwait(Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityIfNecessaryAsync("Update commands", () =>
            {
                // SelectedItems is read when the queued activity runs, not when the event was
                // raised, so it picks up the selection as it is at that moment.
                _viewModel.UpdateAvailableCommands(JobList.SelectedItems.Cast<BuildQueueJobViewModel>().ToList());
            }));
        }

        private void OnJobsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only additions react here. Removals, moves, replacements and resets leave the
            // selection and scroll position as they are.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                AsyncHelpers.IgnoreAwait(Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityIfNecessaryAsync("Update jobs", () =>
                {
                    // From the XAML file, we know the collection type of the new items to be of BuildQueueJobViewModel
                    var newJobVm = e.NewItems.Cast<BuildQueueJobViewModel>().LastOrDefault();
                    // LastOrDefault means that when one notification adds several jobs, the last
                    // one is selected. For example, adding three jobs together selects the third.
                    _viewModel.SelectedItem = newJobVm;   // The selected item is of type BuildQueueJobViewModel
                    JobList.ScrollIntoView(newJobVm);
                    // The window is brought forward so the new job is in view.
                    _viewModel.ActivateWindow();
                }));
            }
        }

        private void BuildQueueControl_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Sets the command states from the starting selection, before any SelectedCellsChanged
            // event has fired.
            List<BuildQueueJobViewModel> selectedBuildQueueJobViewModels = JobList.SelectedItems.Cast<BuildQueueJobViewModel>().ToList();
            _viewModel.UpdateAvailableCommands(selectedBuildQueueJobViewModels);
        }

        private void JobList_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (sender is DataGrid dataGrid && JobList.SelectedIndex != -1)
            {
                // Double-clicking a header or the empty area below the rows leaves this flag
                // false, so no command runs.
                bool mouseInSelectedRowRange = false;
                ItemContainerGenerator itemContainerGenerator = dataGrid.ItemContainerGenerator;
                foreach (object selectedItem in JobList.SelectedItems)
                {
                    // ContainerFromItem returns null for rows that have not been generated, such
                    // as virtualized rows. The pattern match skips them.
                    if (itemContainerGenerator.ContainerFromItem(selectedItem) is DataGridRow selectedItemRow && selectedItemRow.IsMouseOver)
                    {
                        mouseInSelectedRowRange = true;
                        break;
                    }
                }

                if (mouseInSelectedRowRange)
                {
                    // Only SelectedItem, the first selected job, is passed, even when several rows
                    // are selected.
                    _viewModel.DoubleClickJobCommand.Execute(JobList.SelectedItem);
                }

                // The event is marked handled whenever something is selected, even when the click
                // was outside the selected rows.
                e.Handled = true;
            }
        }

        private void JobList_OnSelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            List<BuildQueueJobViewModel> selectedBuildQueueJobViewModels = JobList.SelectedItems.Cast<BuildQueueJobViewModel>().ToList();
            _viewModel.UpdateAvailableCommands(selectedBuildQueueJobViewModels);
        }

        private void JobList_OnSorting(object sender, DataGridSortingEventArgs e)
        {
            // A header that is not a string gives null, and that null is passed to SortCommand.
            var columnHeader = e.Column.Header as string;
            _viewModel.SortCommand.Execute(columnHeader);
            // Marking the event handled stops the DataGrid's own sort, so the order comes only
            // from SortCommand.
            e.Handled = true;
        }

        private void Open_OnClick(object sender, RoutedEventArgs e)
        {
            // This guard also prevents a click that arrives before Initialize from using a null
            // view model.
            if (_viewModel == null || JobList.SelectedItems == null)
            {
                return;
            }

            JobList.Focus(); // Move focus to the datagrid from the toolbar button.
            // Open receives the grid's SelectedItems list itself, not the typed copy that is built
            // for UpdateAvailableCommands.
            _viewModel.OpenCommand.Execute(JobList.SelectedItems);
        }

        private void ShowInFileExplorer_OnClick(object sender, RoutedEventArgs e)
        {
            if (_viewModel == null || JobList.SelectedItems == null)
            {
                return;
            }

            JobList.Focus(); // Move focus to the datagrid from the toolbar button.
            _viewModel.ShowInFileExplorerCommand.Execute(JobList.SelectedItems);
        }

        private void Cancel_OnClick(object sender, RoutedEventArgs e)
        {
            if (_viewModel == null || JobList.SelectedItems == null)
            {
                return;
            }

            JobList.Focus(); // Move focus to the datagrid from the toolbar button.
            // Cancel receives the whole selection, so one click covers every selected job.
            _viewModel.CancelCommand.Execute(JobList.SelectedItems);
        }

        private void Clear_OnClick(object sender, RoutedEventArgs e)
        {
            if (_viewModel == null || JobList.SelectedItems == null)
            {
                return;
            }

            JobList.Focus(); // Move focus to the datagrid from the toolbar button.
            // Clear also receives the whole selection, as the other toolbar commands do.
            _viewModel.ClearCommand.Execute(JobList.SelectedItems);
        }
    }
}
