using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlControls.SourceModel;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Json;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Model for the HtmlRadioButtonGroup
    /// </summary>
    public class HtmlRadioButtonGroupModel : NationalInstruments.Controls.SourceModel.RadioButtonGroupModel, IUpdateFromHtml
    {
        private Type _propertyType;

        /// <summary>
        /// Shared by XmlElementName and the parser factory. Changing it breaks loading of groups
        /// saved under the old element name.
        /// </summary>
        private const string ModelName = "HtmlRadioButtonGroup";

        /// <summary>
        /// Default Contructor
        /// </summary>
        public HtmlRadioButtonGroupModel() : base()
        {
        }

        /// <inheritdoc />
        public override string ControlProxyKind { get; } = "NationalInstruments.Controls.RadioButtonGroup";

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Parser factory method
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        [XmlParserFactoryMethodAttribute(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static HtmlRadioButtonGroupModel Create(IElementCreateInfo info)
        {
            // The registration key matches XmlElementName, so saved radio groups are rebuilt here
            // before Init applies the element info.
            HtmlRadioButtonGroupModel htmlRadioButtonGroupModel = new HtmlRadioButtonGroupModel();
            htmlRadioButtonGroupModel.Init(info);
            return htmlRadioButtonGroupModel;
        }
        
        /// <summary>
        /// The symbol to generate this <see cref="HtmlRadioButtonGroupModel.ExtrasName" /> extra.
        /// </summary>
        public static readonly PropertySymbol ExtrasSymbol = UIModel.ExposePropertySymbol<HtmlRadioButtonGroupModel>(ExtrasName, null);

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
            // Attribute handling is delegated entirely to the radio button group extension method.
            this.RadioButtonGroupModelUpdateFromHtmlAttribute(name, value);
        }

        /// <inheritdoc />
        public override bool IsSet(PropertySymbol symbol)
        {
            // Width / Height are always treated as explicitly set
            if (symbol.Name.Equals("Height") || symbol.Name.Equals("Width"))
            {
                // String.Equals here is ordinal and case-sensitive, so only the exact names
                // "Height" and "Width" are forced. Every other symbol keeps the base answer.
                return true;
            }
            return base.IsSet(symbol);
        }

        /// <inheritdoc/>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get
            {
                // Uses the same selector helper as the enum selector, built fresh on every access.
                return new HtmlSelectorXamlHelper();
            }
        }
    }
}
