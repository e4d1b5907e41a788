using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Source Model for the CartesianPlot.
    /// </summary>
    public class CartesianPlotModel : RenderablePlotModel, IHtmlGenerable, IXamlGenerable
    {
        /// <summary>
        /// Name of the XML element used for identification when serializing this model to and from XML code.
        /// </summary>
        public const string PlotName = "Plot";

        /// <summary>
        /// Name used in attributes for the horizontal scale.
        /// </summary>
        public const string HorizontalScaleName = "HorizontalScale";

        /// <summary>
        /// Name used in attributes for the vertical scale.
        /// </summary>
        public const string VerticalScaleName = "VerticalScale";

        /// <summary>
        /// <see cref="PropertySymbol"/> for the <see cref="HorizontalScale"/> property.
        /// </summary>
        public static readonly PropertySymbol HorizontalScaleSymbol = ExposePropertySymbol<CartesianPlotModel>(HorizontalScaleName, null);

        /// <summary>
        /// <see cref="PropertySymbol"/> for the <see cref="VerticalScale"/> property.
        /// </summary>
        public static readonly PropertySymbol VerticalScaleSymbol = ExposePropertySymbol<CartesianPlotModel>(VerticalScaleName, null);

        /// <summary>
        /// Each access returns a new generator, so no generator state is shared between elements or
        /// generations.
        /// </summary>
        HtmlGenerationHelper2 IHtmlGenerable.HtmlGenerationHelper => new CartesianPlotHtmlGenerator();

        /// <summary>
        /// <see cref="XamlGenerationHelper"/> instance for this model.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper => new CartesianPlotXamlHelper();

        /// <summary>
        /// Gets and sets the horizontal <see cref="CartesianAxisModel"/>.
        /// </summary>
        public CartesianAxisModel HorizontalScale
        {
            // Returns the stored axis, or the model's default when none is stored, through the
            // same symbol lookup that SetScale writes to.
            get { return GetScale(SMOrientation.Horizontal); }
            set
            {
                // A reference check, not value equality, so reassigning the same axis instance
                // writes nothing, while a different instance with equal settings is still stored.
                if (!ReferenceEquals(HorizontalScale, value))
                {
                    SetScale(SMOrientation.Horizontal, value);
                }
            }
        }

        /// <summary>
        /// Gets and sets the vertical <see cref="CartesianAxisModel"/>.
        /// </summary>
        public CartesianAxisModel VerticalScale
        {
            get { return GetScale(SMOrientation.Vertical); }
            set
            {
                if (!ReferenceEquals(VerticalScale, value))
                {
                    SetScale(SMOrientation.Vertical, value);
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="CartesianAxisModel"/> for a given <see cref="SMOrientation"/>.
        /// </summary>
        /// <param name="orientation">
        /// Orientation of the axis.
        /// </param>
        /// <returns>
        /// The <see cref="CartesianAxisModel"/> mapped to that orientation.
        /// </returns>
        public CartesianAxisModel GetScale(SMOrientation orientation)
        {
            // Any orientation other than Horizontal maps to the vertical scale, so GetScale and
            // SetScale never fail on an unexpected orientation value.
            var symbol = orientation == SMOrientation.Horizontal ?
                HorizontalScaleSymbol : VerticalScaleSymbol;
            return ModelValueOrDefault<CartesianAxisModel>(symbol);
        }

        /// <summary>
        /// Sets the <see cref="CartesianAxisModel"/> for a particular orientation.
        /// </summary>
        /// <param name="orientation">
        /// Orientation of the axis.
        /// </param>
        /// <param name="scaleModel">
        /// The <see cref="CartesianAxisModel"/> instance to set for the specified orientation,  or null to set the
        /// default value.
        /// </param>
        public void SetScale(SMOrientation orientation, CartesianAxisModel scaleModel)
        {
            var symbol = orientation == SMOrientation.Horizontal ?
                HorizontalScaleSymbol : VerticalScaleSymbol;
            // A null scaleModel is stored as given and reads back as the default through GetScale.
            SetModelValue(symbol, scaleModel);
        }

        /// <summary>
        /// Get the .NET type for a property.
        /// </summary>
        /// <param name="identifier">
        /// The identifier whose value to query.
        /// </param>
        /// <returns>
        /// The type of the property specified.
        /// </returns>
        public override System.Type? GetPropertyType(PropertySymbol identifier)
        {
            var id = identifier.Name;

            // Both scale properties are typed as CartesianAxisModel here; every other name falls
            // through to the base class, which has no knowledge of these two symbols.
            if (id == HorizontalScaleName || id == VerticalScaleName)
            {
                return typeof(CartesianAxisModel);
            }

            return base.GetPropertyType(identifier);
        }

        /// <summary>
        /// Overrides the XML Element name for CartesianPlotModel.
        /// </summary>
        public override XName XmlElementName => XName.Get(PlotName, "http://www.ni.com/Controls.LabVIEW.Design");

        /// <summary>
        /// Return a new instance of a CartesianPlotModel, initialized to its default value.
        /// </summary>
        /// <param name="info">
        /// The <see cref="NationalInstruments.SourceModel.IElementCreateInfo"/> whose values to use when initializing
        /// the model.
        /// </param>
        /// <returns>
        /// A new instance of CartesianPlotModel, initialized to it default value.
        /// </returns>
        [XmlParserFactoryMethod(PlotName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static CartesianPlotModel Create(IElementCreateInfo info)
        {
            var model = new CartesianPlotModel();
            // The model is initialized from info both when it is parsed and when it is newly
            // created; no default axes are added here, unlike ChartModel.Create.
            model.Init(info);
            return model;
        }

        /// <summary>
        /// HTML generation helper for the plot.
        /// </summary>
        protected class CartesianPlotHtmlGenerator : UIComponentHtmlGenerationHelper
        {
            /// <inheritdoc/>
            public override string JsonModelKind => "niCartesianPlot";

            /// <inheritdoc/>
            public override string HtmlElementName => "ni-cartesian-plot";

            /// <inheritdoc/>
            public override bool TryGenerateHtmlProperty(string propertyName, PropertyExpression propertyExpression, HtmlPropertyGenerationContext context)
            {
                switch (propertyName)
                {
                    case HorizontalScaleName:
                        // In both HTML and JSON output the horizontal scale is written as a
                        // reference to axis content named "xaxis" and the vertical scale as
                        // "yaxis". The two switches must stay in step so both outputs refer to the
                        // same axes.
                        return context.GenerateContentIdentifier("xaxis", propertyExpression);
                    case VerticalScaleName:
                        return context.GenerateContentIdentifier("yaxis", propertyExpression);
                    default:
                        return base.TryGenerateHtmlProperty(propertyName, propertyExpression, context);
                }
            }

            /// <inheritdoc/>
            public override bool TryGenerateJsonProperty(string propertyName, PropertyExpression propertyExpression, JsonPropertyGenerationContext context)
            {
                switch (propertyName)
                {
                    case HorizontalScaleName:
                        return context.GenerateContentIdentifier("xaxis", propertyExpression);
                    case VerticalScaleName:
                        return context.GenerateContentIdentifier("yaxis", propertyExpression);
                    default:
                        return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
                }
            }
        }

        /// <summary>
        /// XAML generation helper for the plot.
        /// </summary>
        protected class CartesianPlotXamlHelper : RenderablePlotXamlHelper
        {
            /// <inheritdoc/>
            public override System.Type ControlType => typeof(Plot);

            /// <inheritdoc/>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                var id = propertyName.Name;
                if (id == HorizontalScaleName || id == VerticalScaleName)
                {
                    // Scale attributes keep their default attribute name instead of any renaming
                    // the base helper applies, so the resource reference written in VisitProperty
                    // lands on the plot's own scale properties.
                    return DefaultAttributeName(propertyName);
                }

                return base.AttributeName(model, propertyName);
            }

            /// <inheritdoc/>
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                var id = propertySymbol.Name;
                if (id == HorizontalScaleName || id == VerticalScaleName)
                {
                    var attributeName = AttributeName(model, propertySymbol);
                    var axis = (CartesianAxisModel)propertyValue.CurrentValue;
                    // The scale is written as a static resource reference built from "axis" plus
                    // the axis Identifier. For example, an axis with Identifier 3 becomes
                    // "{wpf:StaticResource axis3}", which assumes the axis is emitted elsewhere as
                    // a resource with that key. This assumes a non-null axis value, because the
                    // cast result is used without a check.
                    uiElement.AttributePropertyValues.Add(attributeName, "{wpf:StaticResource axis" + axis.Identifier + "}");
                    return;
                }

                base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
            }
        }
    }
}
