using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Panel visual for Control Definition.
    /// </summary>
    public class ControlDefinitionPanelViewModel : PanelViewModel
    {
        /// <summary>
        /// Initializes a new ControlDefinitionPanelViewModel instance.
        /// </summary>
        /// <param name="model">The ControlDefinitionPanel for the panel.</param>
        public ControlDefinitionPanelViewModel(Element model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets the ControlDefinitionPanel for the Panel.
        /// </summary>
        public ControlDefinitionPanel ControlPanelModel
        {
            // Null when the model is not a ControlDefinitionPanel, in which case CreateView throws
            // a NullReferenceException.
            get { return Model as ControlDefinitionPanel; }
        }

        /// <inheritdoc />
        public override object CreateView()
        {
            // The canvas starts at the size stored on the model.
            return new ControlDefinitionPanelCanvas
            {
                DefaultWidth = ControlPanelModel.Width,
                DefaultHeight = ControlPanelModel.Height
            };
        }
    }
}
