using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Primitives.Tables;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Handles mouse interactions on a DataViewer's inner TabularView
    /// </summary>
    internal sealed class DataViewerMouseInteractor
    {
        #region Fields

        private readonly IDataViewerInteractionTarget _target;
        private TabularView _tabularView;

        #endregion Fields

        #region Constructors

        public DataViewerMouseInteractor(IDataViewerInteractionTarget owner)
        {
            _target = owner;
        }

        #endregion Constructors

        #region Properties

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

        #endregion Properties

        #region Methods

        private void OnPreviewMouseClick(object sender, MouseButtonEventArgs e)
        {
            // The position is mapped to a table index before the source check; an index outside
            // the data can be negative.
            var targetInfo = _target.GetTableIndex(e.GetPosition(TargetTabularView));
            var cell = TargetTabularView.GetFocusedLogicalCell() as DataViewerCell;
            int clicks = e.ClickCount;

            // Verify click is on a cell, not just anywhere in the TabularView
            // Hit test returns the Grid not the cell itself or its probably-not-visible content
            DependencyObject originalSource = e.OriginalSource as DependencyObject;
            // Content elements such as Run are not Visuals, so the walk climbs the logical tree
            // until IsDescendantOf can be used.
            while ((originalSource != null) && !(originalSource is Visual))
            {
                originalSource = LogicalTreeHelper.GetParent(originalSource);
            }
            var sourceVisual = originalSource as Visual;
            // A source that resolves to no Visual still goes on to the index checks.
            if ((sourceVisual != null) && !sourceVisual.IsDescendantOf(TargetTabularView.Viewport))
            {
                return;
            }

            // Negative indices indicate the header or frozen cells but Extensions chokes on those.
            if (targetInfo.RowIndex > -1 && targetInfo.ColumnIndex > -1 && cell != null)
            {
                HandleClick(targetInfo, cell, clicks, e);
            }
        }

        /// <remarks>
        /// This method was extracted to support unit testing.
        /// <see cref="OnPreviewMouseClick"/> must run all validations first since it is attached to an event.
        /// </remarks>
        internal void HandleClick(TableIndex index, DataViewerCell cell, int clickCount, MouseButtonEventArgs e)
        {
            // Clicking the cell that already has the current interaction does nothing, so its
            // editor stays open.
            if (cell == null // no element found under mouse
                || (_target.CurrentInteraction != null && _target.CurrentInteraction.TargetCellInfo.Index == index))
            {
                return; // thing was clicked on is already an active interaction
            }

            // A press with the wrong count, such as the first click of a double-click cell, is
            // ignored.
            int desiredClicks = cell.IsSingleClickToEdit ? 1 : 2;
            if (clickCount != desiredClicks) return;

            // Any open edit is committed (not cancelled) before an editor opens on another cell.
            if (_target.IsCurrentlyEditing)
            {
                _target.EndEdit(false);
            }

            DataViewerInteraction newInteraction = new DataViewerInteraction(
                _target,
                new DataViewerCellInfo(
                    _target.GetColumn(index.ColumnIndex),
                    _target.GetItem(index.RowIndex),
                    index),
                cell,
                DataViewerInteraction.InteractionKinds.Edit,
                e);

            _target.EnqueueInteraction(newInteraction);
        }

        #endregion Methods
    }
}
