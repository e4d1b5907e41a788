using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Base <see cref="DocumentEditControlViewModel"/> for <see cref="VisualDefinitionDocumentEditControl"/>
    /// </summary>
    public abstract class VisualDefinitionDocumentEditControlViewModel : PanelDocumentEditControlViewModel
    {
        /// <inheritdoc />
        protected override IDesignerLayoutBehavior CreateDesignerLayoutBehavior() => new VisualDefinitionDesignerLayoutBehavior();
    }
}
