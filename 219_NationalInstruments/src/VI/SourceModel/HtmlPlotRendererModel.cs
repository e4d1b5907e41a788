using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlControls.SourceModel;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A subtype of <see cref="PlotRendererModel"/> that will be serialized alongside controls
    /// in the APLN_.xml file that supports JavaScript-based interactivity on the Front Panel tab.
    /// </summary>
    public class HtmlPlotRendererModel :
        PlotRendererModel,
        IUpdateFromHtml
    {
        /// <summary>
        /// Gets the name of the <see cref="Extras"/> property when serialized.
        /// </summary>
        public const string ExtrasName = "Extras";

        private Type _propertyType;
        /// <summary>
        /// The factory attribute matches on this name, so renaming it stops saved renderers from
        /// loading as this type.
        /// </summary>
        private const string ModelName = "HtmlPlotRenderer";

        /// <summary>
        /// The XML element name for a <see cref="HtmlPlotRendererModel"/>.
        /// </summary>
        /// <returns>The XML element name for a <see cref="HtmlPlotRendererModel"/>.</returns>
        public override XName XmlElementName => XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// This method is used by the <see cref="HtmlPlotRendererModel"/>'s XML deserializer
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
        /// <returns>A new <see cref="HtmlPlotRendererModel"/>.</returns>
        [XmlParserFactoryMethod(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static HtmlPlotRendererModel Create(IElementCreateInfo info)
        {
            // Init applies the creation info to the new instance. When loading, that info carries
            // the parsed XML element.
            HtmlPlotRendererModel result = new HtmlPlotRendererModel();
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

            _propertyType = null;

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
            // Every attribute goes to the PlotRendererModel handler.
            this.PlotRendererModelUpdateFromHtmlAttribute(name, value);
        }

        /// <inheritdoc />
        public SMRect Bounds { get; set; }

        /// <summary>
        /// This property symbol exposes the Extras property as a first-class entity. This
        /// allows it to be present in our metadata store and enumerated as the name of a
        /// property. This gives better runtime abilities.
        /// </summary>
        /// <seealso cref="NationalInstruments.DynamicProperties.PropertySymbol"/>
        public static readonly PropertySymbol ExtrasSymbol = ExposePropertySymbol<HtmlPlotRendererModel>(ExtrasName, null);
    }
}
