using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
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
    /// A subtype of <see cref="BooleanButtonModel"/> that will be serialized alongside controls
    /// in the APLN_.xml file that supports JavaScript-based interactivity on the Front Panel tab.
    /// </summary>
    public class HtmlBooleanButtonModel :
        BooleanButtonModel,
        IHtmlGeneratorProvider,
        IUpdateFromHtml,
        IHtmlTextComponentHolder
    {
        /// <summary>
        /// Gets the name of the <see cref="Extras"/> property when serialized.
        /// </summary>
        public const string ExtrasName = "Extras";

        private Type _propertyType;
        private const string ModelName = "HtmlButton";

        /// <summary>
        /// The XML element name for a <see cref="HtmlBooleanButtonModel"/>.
        /// </summary>
        /// <returns>The XML element name for a <see cref="HtmlBooleanButtonModel"/>.</returns>
        public override XName XmlElementName => XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// This method is used by the <see cref="HtmlBooleanButtonModel"/>'s XML deserializer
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
        /// <returns>A new <see cref="HtmlBooleanButtonModel"/>.</returns>
        [XmlParserFactoryMethod(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static HtmlBooleanButtonModel Create(IElementCreateInfo info)
        {
            HtmlBooleanButtonModel result = new HtmlBooleanButtonModel();
            result.Init(info);
            return result;
        }

        /// <summary>
        /// The <see cref="HtmlGenerator"/> to be used by the <see cref="HtmlResourceBuilder"/>
        /// during the generation of the HTML controls file.
        /// </summary>
        HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator => new HtmlBooleanButtonModelHtmlGenerator();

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
            // An unset Extras reads back as null, the default given to ExtrasSymbol, not as an
            // empty dictionary.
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
            // offers a single HTML input box for it.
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
            // Every attribute goes to the BooleanButtonModel handler. This type adds no attribute
            // names of its own.
            this.BooleanButtonModelUpdateFromHtmlAttribute(name, value);
        }

        /// <summary>
        /// Gets a value indicating the glyph ordinal base on the Webdings font.
        /// </summary>
        /// <value>
        /// The Unicode code ordinal for the glyph.
        /// </value>
        public int Glyph
        {
            // Zero is the symbol default and means no glyph. GetGlyphDisplayStyle then hides the
            // element and EncodeGlyph yields an empty string.
            get { return ImmediateValueOrDefault<int>(GlyphSymbol); }
            set { SetOrReplaceImmediateValue(GlyphSymbol, value); }
        }

        /// <summary>
        /// The glyph element is hidden when there is no glyph or when the content is hidden.
        /// Otherwise no extra class is added.
        /// </summary>
        private string GetGlyphDisplayStyle()
        {
            if (Glyph == 0)
            {
                return "ni-hidden";
            }

            // Hidden content visibility hides the glyph as well as the text.
            if (ContentVisibility == System.Windows.Visibility.Hidden)
            {
                return "ni-hidden";
            }

            return string.Empty;
        }

        /// <summary>
        /// Turns the code point stored in Glyph into its string form for the glyph div.
        /// </summary>
        private string EncodeGlyph()
        {
            if (Glyph == 0)
            {
                return string.Empty;
            }

            // GetBytes gives the int's four bytes in machine order. On little-endian hardware that
            // matches the little-endian UTF-32 read by Encoding.UTF32. For example, Glyph 65 gives
            // bytes 41 00 00 00 and the string "A". Values that are not valid code points decode
            // to the replacement character.
            return System.Text.Encoding.UTF32.GetString(BitConverter.GetBytes(Glyph));
        }

        /// <summary>
        /// The text span depends only on ContentVisibility, so an empty Content still produces an
        /// empty span.
        /// </summary>
        private string GetTextDisplayStyle()
        {
            if (ContentVisibility == System.Windows.Visibility.Hidden)
            {
                return "ni-hidden";
            }

            return string.Empty;
        }

        /// <inheritdoc />
        public Dictionary<string, string> GetTextComponents =>
            new Dictionary<string, string>
            {
                {
                    GlyphName,
                    $"<div class='ni-glyph {GetGlyphDisplayStyle()}'>{EncodeGlyph()}</div>"
                },
                {
                    nameof(Content),
                    $"<span class='ni-text {GetTextDisplayStyle()}'>{HttpUtility.HtmlEncode(Content)}</span>"
                }
            };

        /// <inheritdoc />
        public override string ControlProxyKind { get; } = "NationalInstruments.Controls.BooleanButton";

        /// <summary>
        /// This property symbol exposes the Extras property as a first-class entity. This
        /// allows it to be present in our metadata store and enumerated as the name of a
        /// property. This gives better runtime abilities.
        /// </summary>
        /// <seealso cref="NationalInstruments.DynamicProperties.PropertySymbol"/>
        public static readonly PropertySymbol ExtrasSymbol = ExposePropertySymbol<HtmlBooleanButtonModel>(ExtrasName, null);

        /// <summary>
        /// Gets the name of the <see cref="Glyph"/> property when serialized.
        /// </summary>
        public const string GlyphName = "Glyph";

        /// <summary>
        /// This property symbol exposes the Glyph property as a first-class entity. This
        /// allows it to be present in our metadata store and enumerated as the name of a
        /// property. This gives better runtime abilities.
        /// </summary>
        /// <seealso cref="NationalInstruments.DynamicProperties.PropertySymbol"/>
        public static readonly PropertySymbol GlyphSymbol = ExposePropertySymbol<HtmlBooleanButtonModel>(GlyphName, 0);

        /// <summary>
        /// Glyph, Content and ContentVisibility all feed the same text-component markup, so a
        /// change to any one of them regenerates the whole set through one helper.
        /// </summary>
        private class HtmlBooleanButtonModelHtmlGenerator :
            BooleanButtonModelHtmlGenerator
        {
            protected override bool TryGenerateJsonProperty(
                string propertyName,
                PropertyExpression propertyExpression,
                JsonPropertyGenerationContext context)
            {
                switch (propertyName)
                {
                    case GlyphName:
                    case nameof(Content):
                    case nameof(ContentVisibility):
                        // The cast assumes the context's control model is a BooleanControlModel.
                        // Any other type throws InvalidCastException here.
                        return HtmlControlsGenerationHelpers
                            .TryGenerateHtmlTextComponentHolder((BooleanControlModel)context.ControlModel, context);
                    default:
                        // All other properties keep the base button generation.
                        return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
                }
            }
        }
    }
}
