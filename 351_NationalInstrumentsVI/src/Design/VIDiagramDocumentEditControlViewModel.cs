using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Handles the View Model for the diagram portion of <see cref="VIDocument"/>
    /// </summary>
    internal class VIDiagramDocumentEditControlViewModel : DiagramDocumentEditControlViewModel
    {
        /// <inheritdoc />
        protected override IDesignerLayoutBehavior CreateDesignerLayoutBehavior()
        {
            // Diagram documents get the VI layout behavior, which supplies
            // VIDesignerPlacementBehavior for placing unplaced items.
            return new VIDiagramDesignerLayoutBehavior();
        }
    }
}
