using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlControls.SourceModel;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Model for HtmlEnumSelector
    /// </summary>
    public class HtmlEnumSelectorModel : NationalInstruments.Controls.SourceModel.EnumSelectorModel, IUpdateFromHtml
    {
        private Type _propertyType;

        /// <summary>
        /// Shared by XmlElementName and the parser factory. Changing it breaks loading of selectors
        /// saved under the old element name.
        /// </summary>
        private const string ModelName = "HtmlEnumSelector";

        /// <summary>
        /// Default Constructor
        /// </summary>
        public HtmlEnumSelectorModel()
            : base()
        {
            // Set EnumSelector minimum width due to glitches in rendering when set to the default minimum value of 0
            MinWidth = 24f;
        }

        /// <inheritdoc />
        public override string ControlProxyKind { get; } = "NationalInstruments.Controls.LVSelector";

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                // This element name must match the factory registration below for saved selectors
                // to load.
                return XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Parser factory method
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        [XmlParserFactoryMethodAttribute(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static HtmlEnumSelectorModel Create(IElementCreateInfo info)
        {
            // Construction runs before Init, so the 24 minimum width is already in place before
            // anything Init applies.
            HtmlEnumSelectorModel htmlEnumSelectorModel = new HtmlEnumSelectorModel();
            htmlEnumSelectorModel.Init(info);
            return htmlEnumSelectorModel;
        }

        /// <summary>
        /// The symbol to generate this <see cref="HtmlEnumSelectorModel.ExtrasName" /> extra.
        /// </summary>
        public static readonly PropertySymbol ExtrasSymbol = UIModel.ExposePropertySymbol<HtmlEnumSelectorModel>(ExtrasName, null);

        /// <summary>
        /// The name of the extras that are serialized as HTML but not represented within LabVIEW.
        /// </summary>
        public const string ExtrasName = "Extras";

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
            // Extras is reported as a string. Every other name goes to the base type lookup.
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
        public void UpdateFromHtmlAttribute(string name, string value)
        {
            // Attribute handling is delegated entirely to the enum selector extension method.
            this.EnumSelectorModelUpdateFromHtmlAttribute(name, value);
        }

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get
            {
                // Shares the selector XAML helper with the radio button group. A new instance is
                // built on every access.
                return new HtmlSelectorXamlHelper();
            }
        }
    }
}
