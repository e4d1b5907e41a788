using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlControls.SourceModel;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Json;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Source model for an HTML LayoutPanel (for static controls).
    /// </summary>
    public class HtmlLayoutPanelModel : CanvasModel, IHtmlGeneratorProvider, IUpdateFromHtml
    {
        private Type _propertyType;

        /// <summary>
        /// Shared by XmlElementName and the parser factory registration. Renaming it stops panels
        /// saved under the old element name from loading through Create.
        /// </summary>
        private const string ModelName = "HtmlLayoutPanel";

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Registered under the same name and namespace that XmlElementName writes, so saved panels
        /// are rebuilt here. Init runs only after the default constructor has finished.
        /// </summary>
        [XmlParserFactoryMethod(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static HtmlLayoutPanelModel Create(IElementCreateInfo info)
        {
            HtmlLayoutPanelModel htmlLayoutPanel = new HtmlLayoutPanelModel();
            htmlLayoutPanel.Init(info);
            return htmlLayoutPanel;
        }

        /// <summary>
        /// The symbol to generate this <see cref="HtmlLayoutPanelModel.ExtrasName" /> extra.
        /// </summary>
        public static readonly PropertySymbol ExtrasSymbol = UIModel.ExposePropertySymbol<HtmlLayoutPanelModel>(ExtrasName, null);

        /// <summary>
        /// The name of the extras that are serialized as HTML but not represented within LabVIEW.
        /// </summary>
        public const string ExtrasName = "Extras";

        /// <summary>
        /// This is an explicit implementation, so it is reachable only through
        /// IHtmlGeneratorProvider. Every access builds a fresh generator instance.
        /// </summary>
        HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator
        {
            get
            {
                return new HtmlLayoutPanelModel.HtmlLayoutPanelHtmlGenerator();
            }
        }

        /// <summary>
        /// A semicolon delimited list of key/value pairs that contain extra information that cannot be bound to
        /// but is necessary for generation.
        /// </summary>
        /// <example>width:100px; color:red</example>
        public IDictionary<string, string> Extras
        {
            get
            {
                return ImmediateValueOrDefault<IDictionary<string, string>>(ExtrasSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(ExtrasSymbol, value);
            }
        }

        /// <inheritdoc/>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            // Extras is reported to the property system as a string. Every other name falls
            // through to the base type lookup.
            var name = identifier.Name;

            switch (name)
            {
                case ExtrasName:
                    return typeof(string);
                default:
                    _propertyType = null;
                    break;
            }

            if (_propertyType != null)
            {
                return _propertyType;
            }
            return base.GetPropertyType(identifier);
        }

        /// <inheritdoc/>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get
            {
                return new HtmlXamlHelper();
            }
        }

        /// <inheritdoc/>
        public void UpdateFromHtmlAttribute(string name, string value)
        {
            this.LayoutPanelModelUpdateFromHtmlAttribute(name, value);
        }

        /// <summary>
        /// This runs after the static field initializers, so ExtrasSymbol already exists here.
        /// DefaultPadding must be assigned before OverrideMetadata reads it, or the override would
        /// get the field before it is set. MinFlexibleHeight defaults to 200.
        /// </summary>
        static HtmlLayoutPanelModel()
        {
            DefaultPadding = new SMThickness(3f);
            MinFlexibleHeightSymbol = UIModel.ExposePropertySymbol<HtmlLayoutPanelModel>(MinFlexibleHeightName, 200f);

            VisualModel.PaddingSymbol.OverrideMetadata(new SerializablePropertySymbolMetadata(DefaultPadding), typeof(HtmlLayoutPanelModel));
        }

        /// <summary>
        /// The default padding for a panel control.
        /// </summary>
        public static readonly SMThickness DefaultPadding;

        /// <summary>
        /// Gets or sets the MinFlexibleHeight property.
        /// </summary>
        public float MinFlexibleHeight
        {
            get
            {
                return ImmediateValueOrDefault<float>(MinFlexibleHeightSymbol);
            }
            set
            {
                // It is necessary to round up here because the browser doesn't take
                // all decimal values for pixel sizes, and this ends up creating vertical
                // resizers in places we do not want, which causes even more problems upon
                // parsing. Therefore we keep this whole number to avoid this scenario.
                value = (float)Math.Ceiling(value);

                // After rounding up, 150.2 becomes 151 and -2.5 becomes -2. The store is skipped
                // when the rounded value already matches the current one.
                if (MinFlexibleHeight != value)
                {
                    SetOrReplaceImmediateValue(MinFlexibleHeightSymbol, value);
                }
            }
        }

        /// <summary>
        /// The name of the MinFlexibleHeight property (defines how tall the layout panel can be).
        /// </summary>
        public const string MinFlexibleHeightName = "MinFlexibleHeight";

        /// <summary>
        /// The symbol for the MinFlexibleHeight property (defines how tall the layout panel can be).
        /// </summary>
        public static readonly PropertySymbol MinFlexibleHeightSymbol;

        /// <summary>
        /// HTML layout panel html generator class.
        /// </summary>
        protected class HtmlLayoutPanelHtmlGenerator : PanelLayoutControlHtmlGenerator
        {
            /// <inheritdoc />
            public override string JsonModelKind { get { return "niLayoutPanel"; } }

            /// <inheritdoc />
            public override string HtmlElementName { get { return "ni-layout-panel"; } }

            /// <inheritdoc />
            protected override bool TryGenerateHtmlProperty(string propertyName, PropertyExpression propertyExpression, HtmlPropertyGenerationContext context)
            {
                // The minimum height goes into the inline style as the custom property
                // --ni-min-height rather than into an element attribute. The cast assumes
                // CurrentValue holds a float.
                if (propertyName == MinFlexibleHeightName)
                {
                    context.AttributeLocation = HtmlAttributeLocation.Style;
                    context.AttributeName = "--ni-min-height";
                    context.AttributeValue = JsonModelDataTypeSerializer.SerializePositionString((float)propertyExpression.CurrentValue);
                    return true;
                }
                else
                {
                    return base.TryGenerateHtmlProperty(propertyName, propertyExpression, context);
                }
            }

            /// <inheritdoc />
            protected override bool TryGenerateJsonProperty(string propertyName, PropertyExpression propertyExpression, JsonPropertyGenerationContext context)
            {
                // JSON carries the same serialized string under minHeight, so the markup and the
                // JSON model agree on the value.
                if (propertyName == MinFlexibleHeightName)
                {
                    context.AttributeName = "minHeight";
                    context.AttributeValue = JsonModelDataTypeSerializer.SerializePositionString((float)propertyExpression.CurrentValue);
                    return true;
                }
                else
                {
                    return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
                }
            }
        }
    }
}
