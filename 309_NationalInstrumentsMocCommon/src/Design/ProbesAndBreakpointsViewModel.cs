using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Design
{
    // Written new: the debugging window's probes and breakpoints pane (DebuggingWindowControl makes it and binds it to
    // its ProbesAndBreakpointsControl). Its rows are the active project's probes and breakpoints, kept in step with the
    // project's probe and breakpoint managers.

    /// <summary>
    /// View model of the probes and breakpoints pane of the debugging window.
    /// </summary>
    internal sealed class ProbesAndBreakpointsViewModel : ViewModelBase, IModelObserver
    {
        private readonly DebuggingParentContainerStateManager _containerStates;
        private readonly List<DiagramFlagManager> _managers = new List<DiagramFlagManager>();
        private readonly List<DebuggingItemViewModel> _selectedItems = new List<DebuggingItemViewModel>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ProbesAndBreakpointsViewModel"/> class.
        /// </summary>
        /// <param name="host">The composition host.</param>
        public ProbesAndBreakpointsViewModel(ICompositionHost host)
        {
            Items = new SortedDebugItemsObservableCollection(host?.GetSharedExportedValue<IDocumentManager>());
            _containerStates = new DebuggingParentContainerStateManager(Dispatcher.CurrentDispatcher.CheckAccess);
        }

        /// <summary>Gets the rows of the pane, sorted by container and index.</summary>
        public SortedDebugItemsObservableCollection Items { get; }

        /// <summary>Gets the selected rows.</summary>
        public IEnumerable<DebuggingItemViewModel> SelectedItems => _selectedItems;

        /// <inheritdoc />
        public override void BindToView(PlatformVisual view)
        {
            base.BindToView(view);
            var control = view.AsType<ProbesAndBreakpointsControl>();
            if (control != null)
            {
                control.ViewModel = this;
            }
            view.DataContext = this;
        }

        /// <summary>
        /// Shows the probes and breakpoints of the project of an edit site and follows their additions and removals.
        /// </summary>
        /// <param name="project">The project, or null for none.</param>
        public void Load(Project project)
        {
            Cleanup();
            if (project == null)
            {
                return;
            }
            foreach (DiagramFlagManager manager in new DiagramFlagManager[] { BreakpointManager.GetBreakpointManager(project), ProbeManager.GetProbeManager(project) })
            {
                if (manager == null)
                {
                    continue;
                }
                _managers.Add(manager);
                manager.TransactionManager.NotificationManager.AddObserver(manager, this);
                foreach (var flag in manager.Components.OfType<DiagramFlag>())
                {
                    AddFlag(flag);
                }
            }
        }

        /// <summary>
        /// Stops following the managers and empties the pane.
        /// </summary>
        public void Cleanup()
        {
            foreach (var manager in _managers)
            {
                manager.TransactionManager.NotificationManager.RemoveObserver(manager, this);
            }
            _managers.Clear();
            _selectedItems.Clear();
            Items.Clear();
        }

        /// <summary>
        /// Finds the row that shows a probe or breakpoint.
        /// </summary>
        /// <param name="item">The probe or breakpoint.</param>
        /// <returns>The row, or null.</returns>
        public DebuggingItemViewModel FindItem(object item)
        {
            return Items.FirstOrDefault(row => row.Find(item) != null);
        }

        /// <summary>
        /// Selects a row, expanding its container so that it is shown.
        /// </summary>
        /// <param name="item">The row.</param>
        /// <param name="clearSelectionFirst">Whether the rows selected before are unselected.</param>
        public void SelectItem(DebuggingItemViewModel item, bool clearSelectionFirst)
        {
            if (clearSelectionFirst)
            {
                _selectedItems.Clear();
            }
            if (item != null && !_selectedItems.Contains(item))
            {
                if (item.ParentContainerState != null)
                {
                    item.ParentContainerState.IsExpanded = true;
                }
                _selectedItems.Add(item);
            }
            NotifyPropertyChanged(nameof(SelectedItems));
        }

        /// <summary>
        /// Makes the row of a breakpoint visible and selects it.
        /// </summary>
        /// <param name="breakpoint">The breakpoint.</param>
        /// <returns>The task of the change.</returns>
        public Task MakeItemVisibleAsync(Breakpoint breakpoint)
        {
            var item = FindItem(breakpoint);
            if (item != null)
            {
                SelectItem(item, true);
            }
            return Task.CompletedTask;
        }

        private void AddFlag(DiagramFlag flag)
        {
            if (flag != null)
            {
                Items.AddItem(new DebugItemViewModel(flag), _containerStates.GetOrAddParentContainerState(flag.Envoy));
            }
        }

        #region IModelObserver

        /// <inheritdoc />
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc />
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            AddFlag(newComponent as DiagramFlag);
        }

        /// <inheritdoc />
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            var row = FindItem(oldComponent);
            _selectedItems.Remove(row);
            Items.RemoveItem(oldComponent);
        }

        /// <inheritdoc />
        public bool ModelDetached(Element modelElement)
        {
            return true;
        }

        #endregion
    }
}
