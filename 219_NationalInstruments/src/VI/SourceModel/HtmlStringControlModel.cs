/*
 * Adapts the shared string control model to an HTML front panel: the XML parser factory builds and
 * initializes it, Extras holds HTML-only key/value data, and HTML attribute updates go to a shared
 * extension method. SpecificKind gives controls and indicators separate kinds, so each has its own
 * identity.
 */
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
    /// Model for HtmlStringControl
    /// </summary>
    public class HtmlStringControlModel : NationalInstruments.Controls.SourceModel.StringControlModel, IUpdateFromHtml
    {
        private Type _propertyType;

        /// <summary>
        /// Shared by XmlElementName and the parser factory attribute, so saved elements parse back
        /// into this type.
        /// </summary>
        private const string ModelName = "HtmlStringControl";

        /// <inheritdoc />
        public override string ControlProxyKind { get; } = "NationalInstruments.Controls.StringControl";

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
        public static HtmlStringControlModel Create(IElementCreateInfo info)
        {
            HtmlStringControlModel htmlStringControlModel = new HtmlStringControlModel();
            // Parsed info is applied after construction, on top of the defaults.
            htmlStringControlModel.Init(info);
            return htmlStringControlModel;
        }

        /// <summary>
        /// The symbol to generate this <see cref="HtmlStringControlModel.ExtrasName" /> extra.
        /// </summary>
        public static readonly PropertySymbol ExtrasSymbol = UIModel.ExposePropertySymbol<HtmlStringControlModel>(ExtrasName, null);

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
                // Falls back to the null default registered with ExtrasSymbol when nothing has
                // been set.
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
            var name = identifier.Name;

            switch (name)
            {
                case ExtrasName:
                    // Extras is reported as string even though it is stored as a dictionary; every
                    // other name ends in the base lookup.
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

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get
            {
                // A new helper is created on each read, so no helper state is kept between reads.
                return new HtmlXamlHelper();
            }
        }

        /// <inheritdoc/>
        public void UpdateFromHtmlAttribute(string name, string value)
        {
            this.StringControlModelUpdateFromHtmlAttribute(name, value);
        }

        /// <inheritdoc/>
        public override string SpecificKind
        {
            get
            {
                // A control yields the domain name followed by ":HtmlStringControl", an indicator
                // yields ":HtmlStringIndicator", and any other directionality keeps the base kind.
                switch (Directionality)
                {
                    case Directionality.Control:
                        return DomainName + ":HtmlStringControl";
                    case Directionality.Indicator:
                        return DomainName + ":HtmlStringIndicator";
                    default:
                        return base.SpecificKind;
                }
            }
        }
    }
}
