using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Represents progress bar ribbon context.
    /// </summary>
    [ExportContextualRibbonTabGroup("ControlSelectionContext")]
    [WhenActiveContextualRibbonTabGroupAlias("FrontPanelEditingContext")]
    [WhenActiveContextualRibbonTabGroupAlias("AppearanceGroupAlias")]
    public class ProgressBarSelectionContext : ControlRibbonContext
    {
        /// <summary>
        /// Progress bar ribbon tab prefix string.
        /// </summary>
        public const string ProgressBarPrefix = "Control";

        /// <summary>
        /// Returns prefix for ribbon.
        /// </summary>
        public override string ControlPrefix
        {
            get
            {
                // The same "Control" prefix as the media viewer context, so tab naming does not
                // tell the two apart.
                return ProgressBarPrefix;
            }
        }
    }
}
