/*
 * Declares the "ControlSelectionContext" contextual tab group. Its "Control" prefix is joined with
 * "SelectionContext" by CheckBoxConfigRibbonContent to name its editing context.
 */
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportContextualRibbonTabGroup("ControlSelectionContext")]
    [WhenActiveContextualRibbonTabGroupAlias("FrontPanelEditingContext")]
    [WhenActiveContextualRibbonTabGroupAlias("AppearanceGroupAlias")]
    public class CheckBoxSelectionContext : ControlRibbonContext
    {
        public const string CheckBoxPrefix = "Control";

        public override string ControlPrefix
        {
            get { return CheckBoxPrefix; }
        }
    }
}
