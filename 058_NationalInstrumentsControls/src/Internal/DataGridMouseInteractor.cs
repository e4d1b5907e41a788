using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Primitives.Tables;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Starts the edit of a <see cref="DataGrid"/> cell on a click, or a double click, in the grid's inner TabularView.
    /// </summary>
    internal sealed class DataGridMouseInteractor
    {
        private readonly IDataGridInteractionTarget _target;
        private TabularView _tabularView;

        public DataGridMouseInteractor(IDataGridInteractionTarget owner)
        {
            _target = owner;
        }

        public TabularView TargetTabularView
        {
            get { return _tabularView; }
            set
            {
                if (_tabularView != null)
                {
                    _tabularView.PreviewMouseLeftButtonDown -= OnPreviewMouseClick;
                    _tabularView.PreviewMouseDoubleClick -= OnPreviewMouseClick;
                }
                _tabularView = value;
                if (_tabularView != null)
                {
                    _tabularView.PreviewMouseLeftButtonDown += OnPreviewMouseClick;
                    _tabularView.PreviewMouseDoubleClick += OnPreviewMouseClick;
                }
            }
        }

        private void OnPreviewMouseClick(object sender, MouseButtonEventArgs e)
        {
            var index = _target.GetTableIndex(e.GetPosition(TargetTabularView));
            var cell = TargetTabularView.GetFocusedLogicalCell() as DataGridCell;

            // Only a click inside the viewport counts; content elements are walked up to their visual first.
            var originalSource = e.OriginalSource as DependencyObject;
            while (originalSource != null && !(originalSource is Visual))
            {
                originalSource = LogicalTreeHelper.GetParent(originalSource);
            }
            var sourceVisual = originalSource as Visual;
            if (sourceVisual != null && !sourceVisual.IsDescendantOf(TargetTabularView.Viewport))
            {
                return;
            }

            // Negative indices are the headers.
            if (index.RowIndex > -1 && index.ColumnIndex > -1 && cell != null)
            {
                HandleClick(index, cell, e.ClickCount, e);
            }
        }

        /// <summary>
        /// Queues an edit of the clicked cell when the click count is the cell's (one for a single-click-to-edit cell, else
        /// two) and the cell is not already the current interaction's; an open edit elsewhere is committed first.
        /// </summary>
        internal void HandleClick(TableIndex index, DataGridCell cell, int clickCount, MouseButtonEventArgs e)
        {
            if (cell == null
                || (_target.CurrentInteraction != null && _target.CurrentInteraction.TargetCellInfo.Index == index))
            {
                return;
            }

            int desiredClicks = cell.IsSingleClickToEdit ? 1 : 2;
            if (clickCount != desiredClicks)
            {
                return;
            }

            if (_target.IsCurrentlyEditing)
            {
                _target.EndEdit(false);
            }

            var interaction = new DataGridInteraction(
                _target,
                new DataGridCellInfo(_target.GetColumn(index.ColumnIndex), _target.GetItem(index.RowIndex), index),
                cell,
                DataGridInteraction.InteractionKinds.Edit,
                e);
            _target.EnqueueInteraction(interaction);
        }
    }
}
