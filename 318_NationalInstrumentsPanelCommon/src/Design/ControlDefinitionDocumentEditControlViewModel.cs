using NationalInstruments.Controls;
using NationalInstruments.Logging;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// The view model for <see cref="ControlDefinitionDocumentEditControl"/>.
    /// </summary>
    public class ControlDefinitionDocumentEditControlViewModel : VisualDefinitionDocumentEditControlViewModel
    {
        /// <summary>
        /// Initializes a new instance of the ControlDefinitionDocumentEditControlViewModel class.
        /// </summary>
        public ControlDefinitionDocumentEditControlViewModel()
            : base()
        {
        }
    }
}
