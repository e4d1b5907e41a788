using NationalInstruments.SourceModel.Shell;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Collections.Generic;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideRibbonContent(typeof(XamlElement), typeof(NationalInstruments.Controls.LVPasswordBox))]
    public class PasswordBoxConfigureRibbonContent : IProvideRibbonContent
    {
        /// <summary>
        /// Returns null rather than an empty sequence, so callers must tolerate a null result.
        /// </summary>
        public IEnumerable<Control> CreateRibbonContent(IEnumerable<IDesignerItem> selection)
        {
            // LV XDesign doesn't have any password specific ribbon items at this time.
            return null;
        }

        /// <summary>
        /// The returned name must match the ExportContextualRibbonTabGroup name on
        /// PasswordBoxSelectionContext.
        /// </summary>
        public IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> selection)
        {
            // This just says to show the ribbon content when the object is selected.
            return new string[] { "ControlSelectionContext" };
        }
    }
}
