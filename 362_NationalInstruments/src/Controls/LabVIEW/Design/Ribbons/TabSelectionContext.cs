/*
 * Registers a contextual ribbon tab group under the name "ControlSelectionContext", tied to the
 * two aliases below. It adds nothing to its base class except supplying the text "Control" as its
 * control prefix.
 */
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// ControlSelectionContext for LVTabControl
    /// </summary>
    [ExportContextualRibbonTabGroup("ControlSelectionContext")]
    [WhenActiveContextualRibbonTabGroupAlias("AppearanceGroupAlias")]
    [WhenActiveContextualRibbonTabGroupAlias("FrontPanelEditingContext")]
    public class TabSelectionContext : ControlRibbonContext
    {
        /// <summary>
        /// Prefix for Tabs
        /// </summary>
        public const string TabPrefix = "Control";

        /// <summary>
        /// Prefix
        /// </summary>
        public override string ControlPrefix
        {
            get { return TabPrefix; }
        }
    }
}
