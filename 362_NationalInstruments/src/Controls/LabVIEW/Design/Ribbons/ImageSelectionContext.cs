/*
 * Registers the contextual ribbon tab group for selected image controls, active alongside the
 * appearance and front-panel editing aliases. It supplies "Control" as the prefix that ribbon
 * content joins to ControlSelectionContextPostfix to name the editing context.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.LabVIEW.Design.Contexts;
using NationalInstruments.LabVIEW.VI.Design;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportContextualRibbonTabGroup("ControlSelectionContext")]
    [WhenActiveContextualRibbonTabGroupAlias("AppearanceGroupAlias")]
    [WhenActiveContextualRibbonTabGroupAlias("FrontPanelEditingContext")]
    public class ImageSelectionContext : ControlRibbonContext
    {
        /// <summary>
        /// The same value is read by LVImageConfigureRibbonContent.GetEditingContexts, so its
        /// context string and this context stay in step.
        /// </summary>
        public const string ImagePrefix = "Control";

        public override string ControlPrefix
        {
            get
            {
                return ImagePrefix;
            }
        }
    }
}
