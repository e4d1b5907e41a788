using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A PlaceholderMultiFrameStructureEditor
    /// </summary>
    public class PlaceholderMultiFrameStructureEditor : SequenceStructureViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="PlaceholderMultiFrameStructureEditor" /> class.</summary>
        /// <param name="model">The model this instance will manage.</param>
        public PlaceholderMultiFrameStructureEditor(PlaceholderMultiFrameStructure model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets the model of this editor.
        /// </summary>
        public PlaceholderMultiFrameStructure PlaceholderMultiFrameStructure => (PlaceholderMultiFrameStructure)Element;

        /// <summary>
        /// Gets or sets the selected diagram in the multiframe structure.
        /// </summary>
        public new PlaceholderFrame SelectedDiagram
        {
            get
            {
                // Null when the base selection is not a placeholder frame.
                return base.SelectedDiagram as PlaceholderFrame;
            }

            set
            {
                base.SelectedDiagram = value;
            }
        }

        /// <inheritdoc/>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // The base runs first, so the removed frame is already gone from Components when the
            // replacement is searched for.
            base.ComponentRemoved(owner, oldComponent, transactionItem);

            // Update the selected diagram if the selected diagram is deleted.
            if (oldComponent == SelectedDiagram && transactionItem is OwnerComponentTransactionItem ownerComponentTransactionItem)
            {
                PlaceholderFrame? frame = null;
                var i = 0;
                // Walks up to the removed frame's old index and keeps going until a frame is
                // found; for example, removing index 2 of [A,B,C,D] leaves [A,B,D] and selects D.
                // Removing the last frame selects the frame before it, and with no frame left the
                // selection becomes null.
                while ((i <= ownerComponentTransactionItem.OldComponentIndex || frame is null) && i < PlaceholderMultiFrameStructure.Components.Count())
                {
                    frame = PlaceholderMultiFrameStructure.Components.ElementAt(i) as PlaceholderFrame;
                    i++;
                }

                SelectedDiagram = frame;
            }
        }

        /// <inheritdoc/>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            return new SequenceStructureControl();
        }
    }
}
