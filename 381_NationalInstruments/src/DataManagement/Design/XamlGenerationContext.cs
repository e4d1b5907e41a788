using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Controls.SourceModel;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Tailors front-panel XAML for probe viewers by overriding how position and size properties
    /// are written.
    /// </summary>
    class XamlGenerationContext : FrontPanelXamlGenerationContext
    {
        public XamlGenerationContext(XamlGeneratingHints hints) : base(hints)
        {
        }

        public XamlGenerationContext(XamlGeneratingHints hints, XamlHelperFactory helperFactory) : base(hints, helperFactory)
        {
        }

        public XamlGenerationContext(XamlGeneratingHints hints, XamlHelperFactory helperFactory, XamlResourceHelper resourceHelper, ITargetTypeSerializer typeSerializer) : base(hints, helperFactory, resourceHelper, typeSerializer)
        {
        }

        public override bool VisitProperty(UIModel model, PropertySymbol propertyName, PropertyExpression propertyValue, TypelessXamlElement xaml, NationalInstruments.SourceModel.XamlGenerationContext context)
        {
            switch (propertyName.Name)
            {
                // Left and Top are never generated here. Only the returned flag depends on whether
                // the owner is a cluster.
                case "Left":
                    return !(model.Owner is ClusterModel);
                case "Top":
                    return !(model.Owner is ClusterModel);
                case "Width":
                {
                    // We handle width and height to set a specific width on the generated xaml instead of
                    // delegating to the base implementation which sets the width and height to auto.
                    // Setting the actual size in the xaml prevents the control from being resized when the view's size is adjusted.
                    if ((model is LVDataGridColumnModel) || (model is ArrayViewerModel) || (model is CartesianGraphModel))
                    {
                        // Clearing the width property for these controls prevents dynamically added columns (shown in variable explorer and "New" table column) 
                        // from resizing the scaled array or table control itself.
                        return false;
                    }
                    propertyValue.GenerateXaml(model, propertyName, xaml, "Width", context);
                    return true;
                }
                // Height follows the same rule as Width, except that grid columns are not
                // excluded, so their height is still written.
                case "Height":
                {
                    if ((model is ArrayViewerModel) || (model is CartesianGraphModel))
                    {
                        // Clearing the height property for these controls prevents dynamically added columns (shown in variable explorer and "New" table column) 
                        // from resizing the scaled array or table control itself.
                        return false;
                    }
                    // Writing the explicit height keeps the control from stretching with the
                    // viewer, as Width does above.
                    propertyValue.GenerateXaml(model, propertyName, xaml, "Height", context);
                    return true;
                }
                default:
                    // All other properties follow the normal front-panel generation.
                    return base.VisitProperty(model, propertyName, propertyValue, xaml, context);
            }
        }
    }
}
