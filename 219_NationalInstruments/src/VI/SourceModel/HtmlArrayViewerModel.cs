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
    /// The array of an HTML panel (the HTML panel's control factory creates it): the array viewer model with the
    /// HTML control's extra attributes, updated from its element's attributes.
    /// </summary>
    public class HtmlArrayViewerModel : ArrayViewerModel, IUpdateFromHtml, IHtmlGeneratorProvider
    {
        /// <summary>Name of the extra HTML attributes property.</summary>
        public const string ExtrasName = "Extras";

        /// <summary>The extra HTML attributes property.</summary>
        public static readonly PropertySymbol ExtrasSymbol = ExposePropertySymbol<HtmlArrayViewerModel>(ExtrasName, null);

        private const string ModelName = "HtmlArrayViewer";

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ModelName, FrontPanelNamespaceSchema.ParsableNamespaceName);

        /// <summary>Creates the model.</summary>
        /// <param name="info">How it is created.</param>
        /// <returns>The model.</returns>
        [XmlParserFactoryMethod(ModelName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static new HtmlArrayViewerModel Create(IElementCreateInfo info)
        {
            var model = new HtmlArrayViewerModel();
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
        HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator => new HtmlArrayViewerHtmlGenerator();

        /// <inheritdoc />
        public void UpdateFromHtmlAttribute(string name, string value)
        {
            this.ArrayViewerModelUpdateFromHtmlAttribute(name, value);
        }

        // The array's HTML element and JSON model kind, named after the model as the panel's other generators are; its
        // properties are written through their symbols' generators.
        private sealed class HtmlArrayViewerHtmlGenerator : PanelControlHtmlGenerator
        {
            public override string JsonModelKind => "niArrayViewer";

            public override string HtmlElementName => "ni-array-viewer";
        }
    }
}
