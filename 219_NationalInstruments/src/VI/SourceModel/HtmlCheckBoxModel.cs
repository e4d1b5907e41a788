using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Web = System.Web;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using LVControl = NationalInstruments.Controls.SourceModel.LVCheckBoxModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.HtmlControls.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Provides a model for an HTML Check Box.
    /// </summary>
    public class HtmlCheckBoxModel : LVControl, IHtmlGeneratorProvider, IUpdateFromHtml, IHtmlTextComponentHolder
    {
        /// <summary>
        /// Unique string identifying the extras symbol.
        /// </summary>
        public const string ExtrasName = "Extras";

        /// <summary>
        /// Instance of the extras symbol.
        /// </summary>
        public static readonly PropertySymbol ExtrasSymbol = UIModel.ExposePropertySymbol<HtmlCheckBoxModel>(ExtrasName);

        /// <summary>
        /// The type of control.
        /// </summary>
        private Type _propertyType;

        /// <summary>
        /// Html control model name string.
        /// </summary>
        private const string ModelName = "HtmlCheckBox";

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ModelName, "http://www.ni.com/Controls.LabVIEW.Design");

        /// <summary>
        /// The XmlParserFactoryMethodAttribute is used by the parser to instantiate a new model of this type.
        /// </summary>
        /// <param name="info">The model information</param>
        /// <returns>The new model</returns>
        [XmlParserFactoryMethod(ModelName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static HtmlCheckBoxModel Create(IElementCreateInfo info)
        {
            // Called by the parser for the element named by ModelName in the design namespace.
            // This must stay in step with XmlElementName, or saved check boxes will not load back
            // as this type. Init runs before the model is returned so it starts from the create
            // info.
            var htmlCheckBox = new HtmlCheckBoxModel();
            htmlCheckBox.Init(info);
            return htmlCheckBox;
        }

        /// <inheritdoc />
        public override string ControlProxyKind { get; } = "NationalInstruments.Controls.LVCheckBox";

        /// <inheritdoc />
        HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator => new HtmlCheckBoxModelHtmlGenerator();

        /// <summary>
        /// Extra attributes (name/value) to include in HTML.
        /// </summary>
        public IDictionary<string, string> Extras
        {
            get
            {
                // When Extras has never been set, the symbol's default is returned. Callers should
                // not assume they get a dictionary.
                return ImmediateValueOrDefault<IDictionary<string, string>>(ExtrasSymbol);
            }

            set
            {
                // Replaces the whole dictionary. Entries are not merged with a previous value.
                SetOrReplaceImmediateValue(ExtrasSymbol, value);
            }
        }

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            var name = identifier.Name;
            // Extras is stored as a dictionary but reported as string for its property type. Any
            // other name falls through to the base class.
            if (name == ExtrasName)
            {
                return typeof(string);
            }

            _propertyType = null;

            if (_propertyType != null)
            {
                return _propertyType;
            }

            return base.GetPropertyType(identifier);
        }

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get => new HtmlXamlHelper();
        }

        /// <summary>
        /// Update from HTML attribute
        /// </summary>
        /// <param name="name">The name of the attribute</param>
        /// <param name="value">The value of the attribute</param>
        public void UpdateFromHtmlAttribute(string name, string value)
        {
            // All attribute handling is delegated to the check box extension. This class adds no
            // attributes of its own.
            this.CheckBoxModelUpdateFromHtmlAttribute(name, value);
        }

        /// <summary>
        /// Determines style for text display.
        /// </summary>
        private string GetTextDisplayStyle()
        {
            // Any visibility other than Visible hides the text through the ni-hidden class. The
            // span is still emitted, so the text can be shown again without regenerating the
            // markup.
            if (ContentVisibility != System.Windows.Visibility.Visible)
            {
                return "ni-hidden";
            }

            return string.Empty;
        }

        /// <inheritdoc />
        public Dictionary<string, string> GetTextComponents
        {
            get
            {
                Dictionary<string, string> textComponents = new Dictionary<string, string>();
                // Content is HTML-encoded, so a caption such as "A<b" becomes "A&lt;b" and renders
                // as text. The cast to string throws if Content holds another type. The dictionary
                // always has exactly one entry, keyed by ContentName.
                textComponents.Add(ContentName, $"<span class='ni-text {GetTextDisplayStyle()}'>{System.Web.HttpUtility.HtmlEncode((string)Content)}</span>");
                return textComponents;
            }
        }

        /// <inheritdoc />
        protected override bool ViewAutoSize => false;

        /// <summary>
        /// A generator for a LVCheckBox.
        /// </summary>
        private class HtmlCheckBoxModelHtmlGenerator : LVControl.LVCheckBoxModelHtmlGenerator
        {
            /// <inheritdoc />
            protected override bool TryGenerateJsonProperty(string propertyName, PropertyExpression propertyExpression, JsonPropertyGenerationContext context)
            {
                if (propertyName == ContentName || propertyName == ContentVisibilityName)
                {
                    // Content and ContentVisibility both shape the same text span, so both go
                    // through the text component holder. The cast assumes the context's control
                    // model is a BooleanControlModel. All other properties use the base generator.
                    return HtmlControlsGenerationHelpers.TryGenerateHtmlTextComponentHolder((BooleanControlModel)context.ControlModel, context);
                }

                return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
            }
        }
    }
}
