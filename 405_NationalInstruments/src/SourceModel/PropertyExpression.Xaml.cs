using System.Linq;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    // Written new: a property's value written to a generated element under a given attribute (362's cursors, plot
    // renderers and divisions), a gradient brush as a property element (range limits), and a model reference read
    // from a saved identifier that is resolved once the whole tree is parsed (362's ModelListPropertySerializer).
    public abstract partial class PropertyExpression
    {
        /// <summary>
        /// Writes the expression's current value to an element under an attribute: a gradient brush as a property
        /// element (an attribute can't hold one), any other value as the attribute's value. A null value is not written.
        /// </summary>
        /// <param name="model">The model the value is generated for.</param>
        /// <param name="propertySymbol">The property.</param>
        /// <param name="uiElement">The element.</param>
        /// <param name="attributeName">The attribute the value is written to.</param>
        /// <param name="context">The generation context.</param>
        public virtual void GenerateXaml(UIModel model, PropertySymbol propertySymbol, TypelessXamlElement uiElement, NameWithNamespace attributeName, XamlGenerationContext context)
        {
            var value = CurrentValue;
            if (value is ISMGradientBrush gradient)
            {
                uiElement.ElementPropertyValues[attributeName] = ValueExpression.GenerateISMGradientBrush(gradient);
            }
            else if (value != null)
            {
                uiElement.AttributePropertyValues[attributeName] = value;
            }
        }
    }

    public partial class ValueExpression
    {
        /// <summary>
        /// The runtime's group of value formatters (NationalInstruments.Controls.ValueFormatterGroup): a label presenter
        /// that formats values with its default formatter and takes a padding.
        /// </summary>
        private static readonly NameWithNamespace ValueFormatterGroupName = new NameWithNamespace(
            "ValueFormatterGroup", "clr-namespace:NationalInstruments.Controls;assembly=NationalInstruments.Controls");

        /// <summary>
        /// Creates the XAML of a label presenter that formats a model's values with a formatter given in its string form
        /// (such as "LV:G6"), which the runtime's value formatter converter reads.
        /// </summary>
        /// <param name="model">The model whose values are formatted.</param>
        /// <param name="format">The formatter's string form.</param>
        /// <returns>The presenter's element.</returns>
        public static TypelessXamlElement GenerateValueFormatter(UIModel model, string format)
        {
            var element = new TypelessXamlElement(ValueFormatterGroupName);
            element.AttributePropertyValues.Add(new NameWithNamespace("DefaultFormatter", string.Empty), format);
            return element;
        }

        /// <summary>
        /// Creates the XAML of a gradient brush: a LinearGradientBrush (start and end points) or a RadialGradientBrush
        /// (center, origin and radii) holding a GradientStop (color, offset) for each of its stops.
        /// </summary>
        /// <param name="brush">The brush.</param>
        /// <returns>The brush's element.</returns>
        public static TypelessXamlElement GenerateISMGradientBrush(ISMGradientBrush brush)
        {
            var element = XamlGenerationHelper.CreateTypelessElementForType(brush is SMRadialGradientBrush ? typeof(RadialGradientBrush) : typeof(LinearGradientBrush));
            switch (brush)
            {
                case SMLinearGradientBrush linear:
                    element.AttributePropertyValues.Add(new NameWithNamespace("StartPoint", string.Empty), linear.StartPoint);
                    element.AttributePropertyValues.Add(new NameWithNamespace("EndPoint", string.Empty), linear.EndPoint);
                    break;
                case SMRadialGradientBrush radial:
                    element.AttributePropertyValues.Add(new NameWithNamespace("Center", string.Empty), radial.Center);
                    element.AttributePropertyValues.Add(new NameWithNamespace("GradientOrigin", string.Empty), radial.GradientOrigin);
                    element.AttributePropertyValues.Add(new NameWithNamespace("RadiusX", string.Empty), radial.RadiusX);
                    element.AttributePropertyValues.Add(new NameWithNamespace("RadiusY", string.Empty), radial.RadiusY);
                    break;
            }
            foreach (var stop in brush.GradientStops ?? Enumerable.Empty<SMGradientStop>())
            {
                var stopElement = XamlGenerationHelper.CreateTypelessElementForType(typeof(GradientStop));
                stopElement.AttributePropertyValues.Add(new NameWithNamespace("Color", string.Empty), stop.Color);
                stopElement.AttributePropertyValues.Add(new NameWithNamespace("Offset", string.Empty), stop.Offset);
                element.ContentObjects.Add(stopElement);
            }
            return element;
        }
    }

    public partial class ModelExpression
    {
        /// <summary>
        /// Creates an expression that refers to a model by its saved identifier, until the model is resolved.
        /// </summary>
        /// <param name="modelIdentifier">The identifier of the model referred to.</param>
        public ModelExpression(ContentId modelIdentifier)
        {
            ModelIdentifierContainer = new IdContainer(modelIdentifier);
        }

        /// <summary>
        /// Gets the holder of the saved identifier (a parser remaps it when the content's identifiers change), or null
        /// when the expression was made from a model.
        /// </summary>
        public IdContainer ModelIdentifierContainer { get; }

        /// <summary>Gets the identifier of the model referred to.</summary>
        public ContentId ModelIdentifier => ModelIdentifierContainer != null ? ModelIdentifierContainer.Identifier : Model.Identifier;
    }
}
