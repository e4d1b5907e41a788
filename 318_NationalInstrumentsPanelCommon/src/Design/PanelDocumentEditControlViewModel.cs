using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    ///  The viewmodel for the edit control
    /// </summary>
    public class PanelDocumentEditControlViewModel : DocumentEditControlViewModel
    {
        /// <summary>
        /// Create the child layout behavior.
        /// </summary>
        /// <returns>DesignerLayoutBehavior.</returns>
        protected override IDesignerLayoutBehavior CreateDesignerLayoutBehavior()
        {
            // Supplies the panel layout behavior in place of the default one for child layout.
            return new PanelDesignerLayoutBehavior();
        }
    }
}
