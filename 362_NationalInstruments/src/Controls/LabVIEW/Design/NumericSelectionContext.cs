/*
 * Exports the contextual ribbon tab group for the "ControlSelectionContext" editing context, which
 * NumericConfigureRibbonContent returns when any selected element is accepted, and gives the base
 * ribbon context its "Control" prefix.
 */
using NationalInstruments.Controls.LabVIEW.Design.Ribbons;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// Contextual tab for numeric controls.
    /// </summary>
    [ExportContextualRibbonTabGroup("ControlSelectionContext")]
    [WhenActiveContextualRibbonTabGroupAlias("FrontPanelEditingContext")]
    [WhenActiveContextualRibbonTabGroupAlias("AppearanceGroupAlias")]
    public class NumericSelectionContext : ControlRibbonContext
    {
        /// <summary>
        /// Internal so other code in this assembly can use the same prefix string that
        /// ControlPrefix returns.
        /// </summary>
        internal const string Prefix = "Control";

        /// <summary>
        /// Control prefix
        /// </summary>
        public override string ControlPrefix
        {
            get { return Prefix; }
        }
    }
}
