using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Base class for any panel type that uses VisualDefinitionPanel as its view. Uses
    /// <see cref="VisualDefinitionPanelCanvas"/> as the <see cref="PanelCanvas"/>
    /// </summary>
    public abstract class VisualDefinitionPanelViewModel : PanelViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VisualDefinitionPanelViewModel" /> class.
        /// </summary>
        /// <param name="model">The model.</param>
        protected VisualDefinitionPanelViewModel(Element model)
            : base(model)
        {
        }

        /// <summary>
        /// The control panel model
        /// </summary>
        protected ControlPanelModel ControlPanelModel => Model as ControlPanelModel;

        /// <inheritdoc />
        public override object CreateView()
        {
            // The view is created fresh on each call; nothing is cached.
            var panel = new VisualDefinitionPanelCanvas();

            // The two values need to be set to have the right dimension selected in source.
            panel.DefaultWidth = ControlPanelModel.Width;
            // This assumes the model is a ControlPanelModel. With any other model, the 'as' cast
            // gives null and this throws.
            panel.DefaultHeight = ControlPanelModel.Height;
            return panel;
        }
    }
}
