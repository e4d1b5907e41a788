using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Control definition panel view model class.
    /// </summary>
    public class ControlDefinitionPanelViewModel : VisualDefinitionPanelViewModel
    {
        /// <summary>
        /// Initializes a new instance of the ControlDefinitionPanelViewModel class.
        /// </summary>
        /// <param name="model">Model.</param>
        public ControlDefinitionPanelViewModel(Element model)
            : base(model)
        {
        }
    }
}
