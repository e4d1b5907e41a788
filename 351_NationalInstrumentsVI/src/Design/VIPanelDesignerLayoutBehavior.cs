using NationalInstruments.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Designer layout behavior used by the VI panel editor.
    /// </summary>
    internal class VIPanelDesignerLayoutBehavior : FrontPanelDesignerLayoutBehavior
    {
        /// <inheritdoc/>
        protected override IDesignerPlacementBehavior CreateDesignerPlacementBehavior() => new VIDesignerPlacementBehavior();
    }
}
