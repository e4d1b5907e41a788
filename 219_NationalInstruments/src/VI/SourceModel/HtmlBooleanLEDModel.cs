using System;
using System.Collections.Generic;
using System.Xml.Linq;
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
    /// The boolean LED of an HTML panel (the control factories create it, also as an error cluster's status):
    /// the LED model with the HTML control's extra attributes, updated from its element's attributes.
    /// </summary>
    public class HtmlBooleanLEDModel : BooleanLEDModel, IUpdateFromHtml, IHtmlGeneratorProvider
    {
        /// <summary>Name of the extra HTML attributes property.</summary>
        public const string ExtrasName = "Extras";

        /// <summary>The extra HTML attributes property.</summary>
        public static readonly PropertySymbol ExtrasSymbol = ExposePropertySymbol<HtmlBooleanLEDModel>(ExtrasName, null);

        private const string ModelName = "HtmlLED";

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ModelName, FrontPanelNamespaceSchema.ParsableNamespaceName);

        /// <summary>Creates the model.</summary>
        /// <param name="info">How it is created.</param>
        /// <returns>The model.</returns>
        [XmlParserFactoryMethod(ModelName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static new HtmlBooleanLEDModel Create(IElementCreateInfo info)
        {
            var model = new HtmlBooleanLEDModel();
            model.Init(info);
            return model;
        }

        /// <summary>Gets or sets the extra HTML attributes (unset: null).</summary>
        public IDictionary<string, string> Extras
        {
            get { return ImmediateValueOrDefault<IDictionary<string, string>>(ExtrasSymbol); }
            set { SetOrReplaceImmediateValue(ExtrasSymbol, value); }
        }

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            // Extras is stored as a dictionary and edited as one HTML input box.
            return identifier.Name == ExtrasName ? typeof(string) : base.GetPropertyType(identifier);
        }

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper => new HtmlXamlHelper();

        /// <inheritdoc />
        HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator => new HtmlBooleanLEDHtmlGenerator();

        /// <inheritdoc />
        public void UpdateFromHtmlAttribute(string name, string value)
        {
            this.BooleanLEDModelUpdateFromHtmlAttribute(name, value);
        }

        // The LED's HTML element and JSON model kind, named after the model as the panel's other generators are; its
        // properties are written through their symbols' generators.
        private sealed class HtmlBooleanLEDHtmlGenerator : PanelControlHtmlGenerator
        {
            public override string JsonModelKind => "niBooleanLED";

            public override string HtmlElementName => "ni-boolean-led";
        }
    }
}
