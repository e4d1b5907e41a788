/*
 * Registers the contextual ribbon tab group for selected list boxes, shown with the front-panel
 * editing and appearance aliases. It reports "Control" as its prefix, which LVListBoxRibbonContent
 * joins to the shared postfix.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.LabVIEW.Design.Contexts;
using NationalInstruments.LabVIEW.VI.Design;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportContextualRibbonTabGroup("ControlSelectionContext")]
    [WhenActiveContextualRibbonTabGroupAlias("FrontPanelEditingContext")]
    [WhenActiveContextualRibbonTabGroupAlias("AppearanceGroupAlias")]
    public class ListBoxSelectionContext : ControlRibbonContext
    {
        public const string ListBoxPrefix = "Control";

        public override string ControlPrefix
        {
            get
            {
                return ListBoxPrefix;
            }
        }
    }
}
