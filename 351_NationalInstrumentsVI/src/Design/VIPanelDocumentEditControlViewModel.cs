using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// DocumentEditControlViewModel used by the panel view editor
    /// </summary>
    internal class VIPanelDocumentEditControlViewModel : PanelDocumentEditControlViewModel
    {
        /// <inheritdoc/>
        protected override IDesignerLayoutBehavior CreateDesignerLayoutBehavior() => new VIPanelDesignerLayoutBehavior();
    }
}
