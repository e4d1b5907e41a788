/*
 * Edits a placeholder multi-frame structure, reusing the sequence structure's view model and
 * control. When the selected frame is removed, ComponentRemoved picks a neighbouring frame to
 * select and sets a flag. AtomicAnimationComplete reads that flag and refreshes the selection
 * adorners once the animation finishes.
 */
using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    public class PlaceholderMultiFrameStructureEditor : SequenceStructureViewModel
    {
        #region Fields

        /// <summary>
        /// Set by ComponentRemoved after it reselects a frame, and read when an animation
        /// completes.
        /// </summary>
        private bool _refreshAdorners;

        #endregion

        public PlaceholderMultiFrameStructureEditor(PlaceholderMultiFrameStructure model) : base(model) { }

        #region Public Properties

        /// <summary>
        /// Returns the model associated with this object
        /// </summary>
        public new PlaceholderMultiFrameStructure PlaceholderMultiFrameStructure
        {
            get { return (PlaceholderMultiFrameStructure) Element; }
        }

        /// <summary>
        /// The selected frame in the model
        /// Used to auto manage selected index
        /// </summary>
        public new PlaceholderFrame SelectedDiagram
        {
            get { return base.SelectedDiagram as PlaceholderFrame; }
            set { base.SelectedDiagram = value; }
        }

        #endregion

        #region Methods

        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);

            var transaction = transactionItem as OwnerComponentTransactionItem;
            if (ReferenceEquals(oldComponent, SelectedDiagram) && transaction != null)
            {
                PlaceholderFrame nextDiagramToSelect = null;
                // Walks the remaining frames from index 0, continuing while still at or before the
                // removed index or while nothing has been found, and keeps the last one seen. For
                // example, removing B (index 1) from A,B,C leaves A,C: i=0 gives A, i=1 gives C,
                // and the loop stops, so C is selected. Removing C (index 2) leaves A,B, and the
                // count stops the loop at B. If no frame remains, null is selected.
                for (int i = 0;
                    (i <= transaction.OldComponentIndex || nextDiagramToSelect == null) && i < PlaceholderMultiFrameStructure.Components.Count();
                    ++i)
                {
                    nextDiagramToSelect = PlaceholderMultiFrameStructure.Components.ElementAt(i) as PlaceholderFrame;
                }
                SelectedDiagram = nextDiagramToSelect;
                _refreshAdorners = true;
            }
        }


        protected override void AtomicAnimationComplete(object sender, EventArgs e)
        {
            base.AtomicAnimationComplete(sender, e);
            // A View is needed because the adorners are refreshed on it.
            if (_refreshAdorners && View != null)
            {
                SelectionToolViewModel.RefreshAdorners(View);
            }
        }

        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            // Uses the sequence structure's control rather than a placeholder-specific one.
            return new SequenceStructureControl();
        }

        #endregion
    }
}
