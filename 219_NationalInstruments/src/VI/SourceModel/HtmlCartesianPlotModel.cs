using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlControls.SourceModel;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A subtype of <see cref="CartesianPlotModel"/> that will be serialized alongside controls
    /// in the APLN_.xml file that supports JavaScript-based interactivity on the Front Panel tab.
    /// </summary>
    public class HtmlCartesianPlotModel :
        CartesianPlotModel,
        IUpdateFromHtml,
        IHtmlComponentsHolder
    {
        /// <summary>
        /// Gets the name of the <see cref="Extras"/> property when serialized.
        /// </summary>
        public const string ExtrasName = "Extras";

        private Type _propertyType;
        /// <summary>
        /// The factory attribute matches on this name, so renaming it stops saved plots from
        /// loading as this type.
        /// </summary>
        private const string ModelName = "HtmlPlot";

        /// <summary>
        /// Gets the name of the <see cref="EnableHover"/> property when serialized.
        /// </summary>
        public const string EnableHoverName = "EnableHover";

        /// <summary>
        /// Gets the name of the <see cref="HoverFormat"/> property when serialized.
        /// </summary>
        public const string HoverFormatName = "HoverFormat";

        /// <summary>
        /// The XML element name for an <see cref="HtmlCartesianPlotModel"/>.
        /// </summary>
        /// <returns>The XML element name for an <see cref="HtmlCartesianPlotModel"/>.</returns>
        public override XName XmlElementName => XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// This method is used by the <see cref="HtmlCartesianPlotModel"/>'s XML deserializer
        /// and is not intended for general use.
        /// </summary>
        /// <remarks>
        /// Because this is an explicitly scoped instance, it is not triggered for
        /// descendent types. Instead, <see cref="UI">NationalInstruments.Controls.UI</see>'s
        /// default parser facotry handles instantiating instances of this type during
        /// loading.
        /// </remarks>
        /// <param name="info">Information relevant to the object being deserialized, typically the
        /// XElement to be parsed.</param>
        /// <returns>A new <see cref="HtmlCartesianPlotModel"/>.</returns>
        [XmlParserFactoryMethod(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static HtmlCartesianPlotModel Create(IElementCreateInfo info)
        {
            // Init applies the creation info to the new instance. When loading, that info carries
            // the parsed XML element.
            HtmlCartesianPlotModel result = new HtmlCartesianPlotModel();
            result.Init(info);
            return result;
        }

        /// <summary>
        /// The extra properties (HTML attributes) input by the user that will be
        /// applied when the associated <see cref="ProxyBase">control is rendered</see>.
        /// </summary>
        /// <remarks>
        /// The logic within this property's setter handles converting between input modes
        /// and conveying the mode to the <see cref="CanvasLayoutModel"/>.
        /// </remarks>
        /// <see cref="IExtrasInputModel.InputMode"/>
        public IDictionary<string, string> Extras
        {
            // An unset Extras reads back as null, the default given to ExtrasSymbol.
            get { return ImmediateValueOrDefault<IDictionary<string, string>>(ExtrasSymbol); }
            set { SetOrReplaceImmediateValue(ExtrasSymbol, value); }
        }

        /// <summary>
        /// This sets _propertyType only for the hover properties. For any other name it leaves the
        /// field untouched, which is why the caller clears it first.
        /// </summary>
        private void GetPropertyTypeEx(PropertySymbol identifier)
        {
            string name = identifier.Name;
            switch (name)
            {
                // When adding a new UI definition, the new case must be added here
                // so that the UI Property Control knows how to manipulate the property.
                case EnableHoverName:
                    _propertyType = typeof(bool);
                    break;
                case HoverFormatName:
                    _propertyType = typeof(string);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the given type of the properties.
        /// </summary>
        /// <remarks>
        /// The type of the <see cref="Extras"/> property is explicitly declared in
        /// order to provide the property control with additional guidance.
        /// The property ownership and input edit controls require a type for the
        /// main property dialog (which is what Invoke Node and Property Node use for their
        /// type-specialization).
        /// </remarks>
        /// <param name="identifier">
        /// The <see cref="PropertySymbol"/> of the property.
        /// </param>
        /// <returns>The type of the property.</returns>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            string name = identifier.Name;
            // Extras is stored as a dictionary but reported as string, so the property editor
            // shows an HTML input box.
            switch (name)
            {
                case ExtrasName:
                    // HTML Input Box
                    return typeof(string);
            }

            // The field is cleared before each lookup, so a type left by an earlier call is not
            // returned for an unrelated name.
            _propertyType = null;
            GetPropertyTypeEx(identifier);
            // Null here means the name is not a hover property, and the base type decides.
            if (_propertyType != null)
            {
                return _propertyType;
            }

            return base.GetPropertyType(identifier);
        }

        /// <summary>
        /// Gets an instance of the <see cref="XamlGenerationHelper"/> class.
        /// </summary>
        /// <value>
        /// The Xaml generation helper.
        /// </value>
        public override XamlGenerationHelper XamlGenerationHelper => new HtmlXamlHelper();

        /// <summary>
        /// Sets the property value from it's xaml attribute.  Routes the
        /// request to the appropriate factory method for this type.
        /// </summary>
        /// <param name="name">Name of the attribute.</param>
        /// <param name="value">The value in string form.</param>
        public void UpdateFromHtmlAttribute(string name, string value)
        {
            // Every attribute goes to the CartesianPlotModel handler.
            this.CartesianPlotModelUpdateFromHtmlAttribute(name, value);
        }

        /// <summary>
        /// This property symbol exposes the Extras property as a first-class entity. This
        /// allows it to be present in our metadata store and enumerated as the name of a
        /// property. This gives better runtime abilities.
        /// </summary>
        /// <seealso cref="NationalInstruments.DynamicProperties.PropertySymbol"/>
        public static readonly PropertySymbol ExtrasSymbol = ExposePropertySymbol<HtmlCartesianPlotModel>(ExtrasName, null);

        /// <summary>
        /// This property symbol exposes the EnableHover property as a first-class entity. This
        /// allows it to be present in our metadata store and enumerated as the name of a
        /// property. This gives better runtime abilities.
        /// </summary>
        /// <seealso cref="NationalInstruments.DynamicProperties.PropertySymbol"/>
        public static readonly PropertySymbol EnableHoverSymbol =
            ExposePropertySymbol<CartesianPlotModel>(EnableHoverName, false)
            .WithService<HtmlCartesianPlotModel>(new HtmlPropertyGenerator("enable-hover", HtmlPropertySerializers.BooleanSerializer))
            .WithService<HtmlCartesianPlotModel>(new JsonPropertyGenerator("enableHover", JsonPropertySerializers.BooleanSerializer));

        /// <summary>
        /// Gets and sets a value indicating whether to show mouse hover pop up on plots.
        /// </summary>
        /// <value>
        /// Default is false.
        /// </value>
        public bool EnableHover
        {
            // Reads false until a value is set, matching the default on EnableHoverSymbol.
            get { return ImmediateValueOrDefault<bool>(EnableHoverSymbol); }
            set { SetOrReplaceImmediateValue(EnableHoverSymbol, value); }
        }

        /// <summary>
        /// This property symbol exposes the HoverFormat property as a first-class entity. This
        /// allows it to be present in our metadata store and enumerated as the name of a
        /// property. This gives better runtime abilities.
        /// </summary>
        /// <seealso cref="NationalInstruments.DynamicProperties.PropertySymbol"/>
        public static readonly PropertySymbol HoverFormatSymbol =
            ExposePropertySymbol<CartesianPlotModel>(HoverFormatName, "{0}, {1}")
            .WithService<HtmlCartesianPlotModel>(new HtmlPropertyGenerator("hover-format", HtmlPropertySerializers.StringSerializer))
            .WithService<HtmlCartesianPlotModel>(new JsonPropertyGenerator("hoverFormat", JsonPropertySerializers.StringSerializer));

        /// <summary>
        /// Gets and sets a string value specifying what content to display when the mouse hovers on the plot.
        /// </summary>
        /// <value>
        /// Default is "{0}, {1}".
        /// </value>
        public string HoverFormat
        {
            // Reads "{0}, {1}" until a value is set, matching the default on HoverFormatSymbol.
            get { return ImmediateValueOrDefault<string>(HoverFormatSymbol); }
            set { SetOrReplaceImmediateValue(HoverFormatSymbol, value); }
        }

        /// <inheritdoc />
        public override object DefaultValue(PropertySymbol identifier)
        {
            // Keep these values equal to the defaults passed to EnableHoverSymbol and
            // HoverFormatSymbol.
            string name = identifier.Name;
            switch (name)
            {
                case EnableHoverName:
                    return false;
                case HoverFormatName:
                    return "{0}, {1}";
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <inheritdoc />
        public SMRect Bounds { get; set; }

        /// <summary>
        /// Creates an <see cref="HtmlPlotRendererModel"/>.
        /// </summary>
        /// <returns>An <see cref="HtmlPlotRendererModel"/>.</returns>
        protected override PlotRendererModel CreatePlotRendererModel()
        {
            // Every renderer this plot creates is the Html subtype, and GetChildComponents reports
            // it.
            return new HtmlPlotRendererModel();
        }

        /// <inheritdoc />
        public string RendererId { get; set; }

        /// <inheritdoc />
        public IEnumerable<Element> GetChildComponents
        {
            get
            {
                // The result is empty when no renderer is set. Otherwise it holds exactly one
                // element, the renderer.
                IEnumerable<Element> childComponents = Enumerable.Empty<Element>();
                if (HasRendererSet())
                {
                    childComponents = Enumerable.Repeat(Renderer, 1);
                }
                return childComponents;
            }
        }
    }
}
