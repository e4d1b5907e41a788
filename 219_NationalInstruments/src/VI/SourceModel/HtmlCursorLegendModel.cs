using System;
using System.Linq;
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
    /// Represents an HtmlCursorLegend model element in the source model.
    /// </summary>
    public class HtmlCursorLegendModel : GraphLegendModel, IHtmlGenerable, IUpdateFromHtml, ICursorLegendModel
    {
        /// <summary>
        /// Identifies the <see cref="Extras"/> property.
        /// </summary>
        public static readonly PropertySymbol ExtrasSymbol = ExposePropertySymbol<HtmlCursorLegendModel>(ExtrasName);

        /// <summary>
        /// DataMember Name for the <see cref="Extras"/> property.
        /// </summary>
        public const string ExtrasName = @"Extras";

        private Type _propertyType;
        private const string ModelName = "HtmlCursorLegend";
        
        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName);
        
        /// <summary>
        /// XML deserialization instantiation of the model.
        /// </summary>
        /// <param name="info">Element creation info.</param>
        /// <returns>Model element.</returns>
        [XmlParserFactoryMethod(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public new static HtmlCursorLegendModel Create(IElementCreateInfo info)
        {
            // The element name the factory method is registered under must match XmlElementName,
            // or saved cursor legends will not load back.
            var element = new HtmlCursorLegendModel();
            // Init applies the creation info, including the label setting below, before the
            // element is returned.
            element.Init(info);
            return element;
        }

        /// <inheritdoc />
        HtmlGenerationHelper2 IHtmlGenerable.HtmlGenerationHelper => new HtmlCursorLegendHtmlGenerator();
        
        /// <summary>
        /// Gets/sets the ExtraAttributes.
        /// </summary>
        public System.Collections.Generic.IDictionary<string, string> Extras
        {
            // Reads the immediate value only, falling back to the symbol's default.
            get => ImmediateValueOrDefault<System.Collections.Generic.IDictionary<string, string>>(ExtrasSymbol);
            set => SetOrReplaceImmediateValue(ExtrasSymbol, value);
        }

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            string name = identifier.Name;
            if (name == ExtrasName)
            {
                // Extras is reported as a string-typed property.
                return typeof(string);
            }

            _propertyType = null;
            if (_propertyType != null)
            {
                return _propertyType;
            }
            // Every other symbol takes its type from the base legend model.
            return base.GetPropertyType(identifier);
        }

        /// <summary>
        /// A helper class for customizing xaml generation.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            // A new helper is created on each read.
            get { return new HtmlXamlHelper(); }
        }

        /// <inheritdoc />
        public void UpdateFromHtmlAttribute(string name, string value)
        {
           // Attribute handling lives in the shared CursorLegendModelUpdateFromHtmlAttribute
           // extension.
           this.CursorLegendModelUpdateFromHtmlAttribute(name, value);
        }

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // Cursor legends are set to get no panel label. This runs after base.Init so the
            // setting applies to the initialized element.
            PanelCommon.SourceModel.PanelLabel.SetShouldGetLabel(this, false);
        }

        /// <inheritdoc />
        public override System.Collections.Generic.IEnumerable<PartInformation> ControlDesignParts => System.Linq.Enumerable.Empty<PartInformation>();

        /// <inheritdoc />
        public override bool IsSet(PropertySymbol symbol)
        {
            // Force the Width property symbols to flattenx so that the FP editor can access the properties
            // as model properties through a pin. Height was already forced to flatten due to the UIModel metadata
            if (symbol.Name == WidthPropertyName)
            {
                // Only Width is forced here, and it counts as set even when never assigned. Height
                // is left to the base model.
                return true;
            }
            // Every other symbol reports the base legend's answer.
            return base.IsSet(symbol);
        }

        /// <inheritdoc />
        public override string ControlProxyKind { get; } = "NationalInstruments.Controls.CursorLegend";

        /// <summary>
        /// HTML Generator class for HtmlCursorLegendModel.
        /// </summary>
        protected class HtmlCursorLegendHtmlGenerator : GraphFollowerModel.GraphFollowerHtmlGenerator
        {
            /// <inheritdoc />
            public override string JsonModelKind => "niCursorLegend";

            /// <inheritdoc />
            public override string HtmlElementName => "ni-cursor-legend";
        }
    }
}
