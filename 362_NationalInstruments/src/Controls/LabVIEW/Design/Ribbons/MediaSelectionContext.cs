using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Represents media viewer ribbon context.
    /// </summary>
    [ExportContextualRibbonTabGroup("ControlSelectionContext")]
    [WhenActiveContextualRibbonTabGroupAlias("AppearanceGroupAlias")]
    [WhenActiveContextualRibbonTabGroupAlias("FrontPanelEditingContext")]
    public class MediaSelectionContext : ControlRibbonContext
    {
        /// <summary>
        /// Media ribbon tab prefix string.
        /// </summary>
        public const string MediaPrefix = "Control";

        /// <summary>
        /// Returns prefix for ribbon.
        /// </summary>
        public override string ControlPrefix
        {
            get
            {
                // Both this context and the progress bar context return the same "Control" prefix,
                // so their ribbon tabs are named alike.
                return MediaPrefix;
            }
        }
    }
}
