/*
 * Customizes the shell SCT data grid for system documents. It builds its cell template provider
 * lazily, and enables drag and drop on the tree column only when the table view model supports it.
 * It also recomputes row style types after the group's rows change. Row changes are observed
 * through a weak CollectionChangedEventManager listener, which moves whenever the group view model
 * is rebound. The listener only raises a flag, and the periodic Update call does the
 * SetRowStyleTypes and virtualization cache clear on the UI thread. The typed view model
 * properties cast the base view models and require them to be the system document kinds.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// SCT behavior to support SystemDocument SCT.
    /// </summary>
    internal class SystemDocumentSctDataGridBehavior : ShellSctDataGridBehavior
    {
        /// <summary>
        /// Created on first access of CellTemplateProvider and reused after that.
        /// </summary>
        private ITableCellTemplateProvider _templateProvider;
        /// <summary>
        /// Stays null unless OnAttached finds drag drop support; null means drag and drop is off.
        /// </summary>
        private IEnumerable<DragDropColumn> _dragDropColumns;
        /// <summary>
        /// Set by ReceiveWeakEvent when rows change and cleared by Update after the styles are
        /// recomputed, so several changes between updates cost one refresh.
        /// </summary>
        private bool _needsToUpdateRowStyleTypes;

        ///<inheritdoc/>
        public override ITableCellTemplateProvider CellTemplateProvider
        {
            get
            {
                if (_templateProvider == null)
                {
                    // This reads the typed table view model, so TableViewModel must already be set
                    // when the provider is first requested.
                    _templateProvider = new SystemDiagramTableCellTemplateProvider(SystemDocumentSctTableViewModel);
                }

                return _templateProvider;
            }
        }

        ///<summary>
        /// Drag Drop Behavior of the SystemDocument SCT
        ///</summary>
        public IDragDropHandler SystemDocumentSctDragDropHandler { get; private set; }

        ///<inheritdoc/>
        protected override bool EnableDragDrop
        {
            get
            {
                // Drag and drop is on exactly when OnAttached created the drag drop columns.
                return _dragDropColumns != null;
            }
        }

        ///<inheritdoc/>
        protected override IEnumerable<DragDropColumn> DragDropColumns
        {
            get
            {
                // Returns an empty sequence when drag and drop is unsupported, so callers can
                // enumerate without a null check.
                return _dragDropColumns ?? Enumerable.Empty<DragDropColumn>();
            }
        }

        /// <inheritdoc/>
        protected override bool ExtendLastColumnToEdge
        {
            get
            {
                return true;
            }
        }

        private SystemDocumentSctTableGroupViewModel SystemDocumentSctTableGroupViewModel
        {
            get
            {
                // A direct cast, so a group view model of any other type throws
                // InvalidCastException.
                return (SystemDocumentSctTableGroupViewModel)TableGroupViewModel;
            }
        }

        private SystemDocumentSctTableViewModel SystemDocumentSctTableViewModel
        {
            get
            {
                return (SystemDocumentSctTableViewModel)TableViewModel;
            }
        }

        private SystemDocumentSctDataSource SystemDocumentSctDataSource
        {
            get
            {
                return SystemDocumentSctTableViewModel.SystemDocumentSctDataSource;
            }
        }

        ///<inheritdoc/>
        protected override void OnAttached()
        {
            // The columns and handler are set before base.OnAttached, so the overridden drag drop
            // members already return this setup while the base attaches.
            if (SystemDocumentSctTableViewModel.SupportsDragDrop)
            {
                SystemDocumentSctColumnManager columnManager = SystemDocumentSctDataSource.ColumnManager;
                // Only the tree column is draggable.
                _dragDropColumns = new DragDropColumn[] { new DragDropColumn(columnManager.TreeColumn) };
                SystemDocumentSctDragDropHandler = new SystemDocumentSctDragDropHandler(this);
            }

            //call the base last for the toolbar to get updated and 
            //be able to display a preview of the SCT
            base.OnAttached();
        }

        /// <inheritdoc/>
        protected override void BindToGroupViewModel(TableGroupViewModel newViewModel, TableGroupViewModel oldViewModel)
        {
            if (oldViewModel != null)
            {
                // Stops listening to the old rows, so changes to a collection that is no longer
                // shown do not flag a refresh.
                CollectionChangedEventManager.RemoveListener(oldViewModel.Rows, this);
            }

            base.BindToGroupViewModel(newViewModel, oldViewModel);

            if (newViewModel != null)
            {
                // Listens to the new rows after the base has finished binding.
                CollectionChangedEventManager.AddListener(newViewModel.Rows, this);
            }
        }

        ///<inheritdoc/>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // The sender is compared with the current group's Rows, so events from a stale
            // collection are ignored. Events from other managers go straight to the base.
            if (managerType == typeof(CollectionChangedEventManager) && Equals(sender, TableGroupViewModel.Rows))
            {
                // Only flags the change; the work waits for Update.
                _needsToUpdateRowStyleTypes = true;
            }

            return base.ReceiveWeakEvent(managerType, sender, e);
        }

        ///<inheritdoc/>
        public override void Update(PeriodicUpdateCondition condition)
        {
            base.Update(condition);

            // Off the UI thread the flag stays set, and the refresh is retried on a later Update.
            if (_needsToUpdateRowStyleTypes && UIDispatcher.CheckAccess())
            {
                SystemDocumentSctTableGroupViewModel.SetRowStyleTypes();
                // Clears cached virtualized rows so the recomputed style types are used when rows
                // are shown again.
                DataGrid.ClearVirtualizationCache();
                _needsToUpdateRowStyleTypes = false;
            }
        }

        /// <inheritdoc/>
        protected override IDragDropHandler CreateDragDropHandler()
        {
            // Returns null when drag and drop is unsupported, because OnAttached never created the
            // handler.
            return SystemDocumentSctDragDropHandler;
        }

        /// <inheritdoc/>
        public override ICellPopup CreateCellPopup(ITable table, ICell cell)
        {
            // Editable tree column cells get the system document popup, which repositions text for
            // slot children; other cells use the base popup.
            return IsEditableTreeColumnCell(cell) ? new SystemDocumentSctTreeTextBoxPopup(table, cell) : base.CreateCellPopup(table, cell);
        }
    }
}
