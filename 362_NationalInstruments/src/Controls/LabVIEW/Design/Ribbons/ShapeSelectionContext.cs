/*
 * Registers the contextual ribbon tab group for selected shapes, shown with the front-panel
 * editing and appearance aliases. It reports "Control" as its prefix, which
 * LineStylesRibbonContent joins to the shared postfix.
 */
using System.ComponentModel.Composition;
using NationalInstruments.LabVIEW.Design.Contexts;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.LabVIEW.VI.Design;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportContextualRibbonTabGroup("ControlSelectionContext")]
    [WhenActiveContextualRibbonTabGroupAlias("FrontPanelEditingContext")]
    [WhenActiveContextualRibbonTabGroupAlias("AppearanceGroupAlias")]
    public class ShapeSelectionContext : ControlRibbonContext
    {
        public const string ShapePrefix = "Control";

        public override string ControlPrefix
        {
            get
            {
                return ShapePrefix;
            }
        }
    }
}
