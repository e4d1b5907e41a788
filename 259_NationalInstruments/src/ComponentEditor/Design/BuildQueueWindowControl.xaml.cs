/*
 * Code-behind for a build-queue tool window. Initialize binds the view model and subscribes to its
 * job collection, job property and own property changes; the handlers use _viewModel and Host, so
 * Initialize must run before any event arrives. Loading the control, changing the selection and
 * any job property change all rebuild the available commands from the grid's current selection.
 * Adding jobs selects and scrolls to the newest one and brings the window forward through the
 * active designer's edit site. Button clicks, double-clicks and column sorting pass the selection
 * or the column header to view model commands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.ComponentEditor.Design
{
    public partial class BuildQueueWindowControl
    {
        /// <summary>
        /// Must be set before any handler that calls BeginInvokeIfNecessary or ActivateWindow runs;
        /// nothing in this class assigns it.
        /// </summary>
        internal ICompositionHost Host { get; set; }

        private BuildQueueViewModel _viewModel;
        /// <summary>
        /// Identifier passed to ShowToolWindow to bring this tool window forward.
        /// </summary>
        private readonly Guid _windowGuid = new Guid("{F5DB0FA5-6425-4B68-BFC5-E7DADC0FB2B8}");

        public BuildQueueWindowControl()
        {
            InitializeComponent();
        }

        public void Initialize(BuildQueueViewModel viewModel)
        {
            _viewModel = viewModel;
            DataContext = _viewModel;
            _viewModel.JobViewModelCollection.CollectionChanged += OnJobsChanged;
            _viewModel.JobPropertyChanged += OnJobPropertyChanged;
            _viewModel.PropertyChanged += OnPropertyChanged;
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The message appears only when the flag changes to true; a change back to false is
            // ignored.
            if (e.PropertyName == nameof(BuildQueueViewModel.ErrorOpeningOutputFile) && _viewModel.ErrorOpeningOutputFile)
            {
                // Dispatched through Host so the dialog is created on the UI thread even when the
                // event is raised elsewhere.
                Host.BeginInvokeIfNecessary(() => NIMessageBox.Show(Window.GetWindow(this),
                    BuildQueueStrings.BuildQueueCannotOpenOutputFileMessage,
                    BuildQueueStrings.BuildQueueCannotOpenOutputFileMessageBoxTitle), nameof(OnPropertyChanged));
            }
        }

        private void OnJobPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A job's state change may alter which commands apply, so the command set is rebuilt
            // from a copy of the selection taken when the dispatched action runs.
            Host.BeginInvokeIfNecessary(() => _viewModel.UpdateAvailableCommands(JobList.SelectedItems.Cast<BuildQueueJobViewModel>().ToList()),
                nameof(OnJobPropertyChanged));
        }

        private void OnJobsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only additions react; removals, resets and moves leave the selection and the window
            // as they are.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                // When one event adds several jobs, the last one is selected; LastOrDefault gives
                // null for an empty list.
                BuildQueueJobViewModel job = e.NewItems.Cast<BuildQueueJobViewModel>().LastOrDefault();
                _viewModel.SelectedItem = job;
                JobList.ScrollIntoView(job);
                ActivateWindow();
            }
        }

        private void BuildQueueControl_OnLoaded(object sender, RoutedEventArgs e)
        {
            List<BuildQueueJobViewModel> selectedItems = JobList.SelectedItems.Cast<BuildQueueJobViewModel>().ToList();
            _viewModel.UpdateAvailableCommands(selectedItems);
        }

        private void JobList_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            DataGrid listBox = sender as DataGrid;
            // A SelectedIndex of -1 means nothing is selected, so the click is left unhandled for
            // other handlers.
            if (listBox != null && JobList.SelectedIndex != -1)
            {
                bool doubleClickedOnItem = false;
                ItemContainerGenerator rowGenerator = listBox.ItemContainerGenerator;
                // The command runs only if the pointer is over the row of a selected item, so
                // double-clicks on headers or empty space do nothing, though e.Handled is still
                // set.
                foreach (var selectedItem in JobList.SelectedItems)
                {
                    DataGridRow row = rowGenerator.ContainerFromItem(selectedItem) as DataGridRow;
                    if (row != null && row.IsMouseOver)
                    {
                        doubleClickedOnItem = true;
                        break;
                    }
                }
                if (doubleClickedOnItem)
                {
                    _viewModel.DoubleClickJobCommand.Execute(JobList.SelectedItem);
                }

                e.Handled = true;
            }
        }

        private void JobList_OnSelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            List<BuildQueueJobViewModel> newSelectedItems = JobList.SelectedItems.Cast<BuildQueueJobViewModel>().ToList();
            _viewModel.UpdateAvailableCommands(newSelectedItems);
        }

        private void JobList_OnSorting(object sender, DataGridSortingEventArgs e)
        {
            // A header that is not a string reaches SortCommand as null. Setting Handled stops the
            // grid's built-in sort, so the view model alone decides the order.
            string columnHeader = e.Column.Header as string;
            _viewModel.SortCommand.Execute(columnHeader);
            e.Handled = true;
        }

        private void ActivateWindow()
        {
            // With no active designer the window is not brought forward.
            DesignerEditControlViewModel designer = DesignerEditControl.GetActiveDesigner(Host);
            if (designer != null)
            {
                DocumentEditSite editSite = DocumentEditSite.GetEditSite(designer.EditControl);
                Host.BeginInvokeIfNecessary(() =>
                {
                    editSite?.ShowToolWindow(_windowGuid, true);
                }, nameof(ActivateWindow));
            }
        }

        private void Open_OnClick(object sender, RoutedEventArgs e)
        {
            if (_viewModel == null || JobList.SelectedItems == null)
            {
                return;
            }
            // Focus goes back to the grid before the command runs on the selected jobs.
            JobList.Focus();
            _viewModel.OpenCommand.Execute(JobList.SelectedItems);
        }

        private void ShowInFileExplorer_OnClick(object sender, RoutedEventArgs e)
        {
            if (_viewModel == null || JobList.SelectedItems == null)
            {
                return;
            }
            JobList.Focus();
            _viewModel.ShowInFileExplorerCommand.Execute(JobList.SelectedItems);
        }

        private void Cancel_OnClick(object sender, RoutedEventArgs e)
        {
            if (_viewModel == null || JobList.SelectedItems == null)
            {
                return;
            }
            JobList.Focus();
            _viewModel.CancelCommand.Execute(JobList.SelectedItems);
        }

        private void Clear_OnClick(object sender, RoutedEventArgs e)
        {
            if (_viewModel == null || JobList.SelectedItems == null)
            {
                return;
            }
            JobList.Focus();
            _viewModel.ClearCommand.Execute(JobList.SelectedItems);
        }
    }
}
