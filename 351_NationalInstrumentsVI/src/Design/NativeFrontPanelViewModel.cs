using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The view model class for <see cref="NativeFrontPanel"/> element.
    /// </summary>
    public class NativeFrontPanelViewModel : FrontPanelViewModel
    {
        #region Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeFrontPanelViewModel"/> class.
        /// </summary>
        /// <param name="model">The model of this view model.</param>
        public NativeFrontPanelViewModel(Element model)
            : base(model)
        {
        }

        #endregion

        #region Overrides of FrontPanelViewModel

        /// <summary>
        /// Sets the property of the given <see cref="PropertySymbol"/> value.
        /// </summary>
        /// <param name="identifier"><see cref="PropertySymbol"/> of the property.</param>
        /// <param name="value">The new value of the property.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // Size limit properties are handled here and not passed to the base SetProperty. Every
            // other property goes to the base.
            switch (identifier.Name)
            {
                case "EnforceMinimumSize":
                case "MinWidth":
                case "MinHeight":
                    // If minimum size has changed, then update minimum size
                    // and possibly size and/or current zoom.
                    UpdateMinimumSize();
                    break;
                case "EnforceMaximumSize":
                case "MaxWidth":
                case "MaxHeight":
                    // A maximum-size change only resizes the view; it does not recompute the
                    // minimum.
                    UpdateViewSize(); // maximum size has changed, so we need to update our size.
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Gives the design canvas the panel's minimum size while the panel enforces one (none else), then sizes the view again.
        /// </summary>
        private void UpdateMinimumSize()
        {
            NativeFrontPanel panel = (NativeFrontPanel)Model;
            DesignTimeFrontPanelCanvas canvas = (DesignTimeFrontPanelCanvas)ProxiedElement;
            canvas.MinWidth = panel.EnforceMinimumSize ? panel.MinWidth : 0;
            canvas.MinHeight = panel.EnforceMinimumSize ? panel.MinHeight : 0;
            UpdateViewSize();
        }

        /// <summary>
        /// Updates the view size of the front panel.
        /// </summary>
        protected override void UpdateViewSize()
        {
            NativeFrontPanel diagramModel = (NativeFrontPanel)Model;
            // This cast result is unused; SetViewSize casts ProxiedElement again.
            DesignTimeFrontPanelCanvas canvas = (DesignTimeFrontPanelCanvas)ProxiedElement;

            // When the maximum is enforced, the view takes MaxWidth and MaxHeight and ignores
            // Width and Height. For example, with a maximum of 800x600 and a model of 1000x700,
            // the view becomes 800x600.
            if (diagramModel.EnforceMaximumSize)
            {
                SetViewSize(diagramModel.MaxWidth, diagramModel.MaxHeight);
            }
            else
            {
                SetViewSize(diagramModel.Width, diagramModel.Height);
            }
        }

        /// <summary>
        /// This sets the design canvas size. For HTML panels it also pushes the new size to the
        /// running panel.
        /// </summary>
        private void SetViewSize(double width, double height)
        {
            DesignTimeFrontPanelCanvas canvas = (DesignTimeFrontPanelCanvas)ProxiedElement;

            canvas.Width = width;
            canvas.Height = height;

            // Only HTML panels need the runtime update; for other panels, sizing the canvas is
            // enough.
            if (FrontPanelModel.IsHtmlPanel)
            {
                // Generate the new width and height JSON.
                var context = new HtmlGenerationContext(HtmlGenerationHints.PanelRuntime,
                    Model.GetRuntimeIdentifierProvider());
                
                // Only the width and height properties are serialized, so the runtime gets a
                // partial update rather than the whole panel.
                var properties = new PropertySymbol[] { VisualModel.WidthSymbol, VisualModel.HeightSymbol };

                // If JSON generation fails, the runtime panel is left as it is while the design
                // canvas has already been resized.
                if (HtmlGenerator.TryGeneratePropertiesJson(Model, properties, context, out var extendedVISnippet))
                {
                    // Refresh the front panel.
                    ConnectionHelper.UpdateProperty(extendedVISnippet);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the element supports skinning.
        /// </summary>
        public override bool SupportsSkinning
        {
            get { return true; }
        }

        #endregion
    }
}
