using NationalInstruments.Restricted.Visa.SystemDesigner.SystemDiagram;
using NationalInstruments.Shell;

namespace NationalInstruments.Visa.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Shows the identify-instrument dialogs for the identification commands, modally over the
    /// edit site's window (no owner without a site).
    /// </summary>
    internal class VisaIdentifyInstrumentDialogStrategy
    {
        public virtual void ShowIdentifyGpibInstrumentDialog(VisaIdentifyGpibInstrumentViewModel model, string title, DocumentEditSite site)
        {
            new VisaIdentifyGpibInstrumentDialog(model) { Title = title }.ShowModal(site?.RootVisual.Window);
        }

        public virtual void ShowIdentifySerialInstrumentDialog(VisaIdentifySerialInstrumentViewModel model, string title, DocumentEditSite site)
        {
            new VisaIdentifySerialInstrumentDialog(model) { Title = title }.ShowModal(site?.RootVisual.Window);
        }
    }
}
