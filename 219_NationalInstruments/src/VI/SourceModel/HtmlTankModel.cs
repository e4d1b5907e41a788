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
    /// Model for HtmlTank
    /// </summary>
    public class HtmlTankModel : NationalInstruments.Controls.SourceModel.TankModel, IUpdateFromHtml
    {
        private Type _propertyType;

        /// <summary>
        /// Shared by XmlElementName and the parser factory. Changing it breaks loading of tanks
        /// saved under the old element name.
        /// </summary>
        private const string ModelName = "HtmlTank";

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
        public static HtmlTankModel Create(IElementCreateInfo info)
        {
            // The registration key matches XmlElementName, so saved tanks are rebuilt here before
            // Init applies the element info.
            HtmlTankModel htmlTankModel = new HtmlTankModel();
            htmlTankModel.Init(info);
            return htmlTankModel;
        }

        /// <summary>
        /// The symbol to generate this <see cref="HtmlTankModel.ExtrasName" /> extra.
        /// </summary>
        public static readonly PropertySymbol ExtrasSymbol = UIModel.ExposePropertySymbol<HtmlTankModel>(ExtrasName, null);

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

        /// <inheritdoc />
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
            // Attribute handling is delegated entirely to the tank extension method.
            this.TankModelUpdateFromHtmlAttribute(name, value);
        }

        /// <inheritdoc />
        public override bool CanShowRadix
        {
            // Radix display is offered even though fixed-point types are not supported.
            get { return true; }
        }

        /// <inheritdoc />
        public override bool SupportsFixedPoint
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override string ControlProxyKind
        {
            get
            {
                // The kind is built from RepresentationType, not ValueType. The resulting name
                // must match a Tank class for that representation.
                return string.Format("NationalInstruments.Controls.Tank{0}", RepresentationType);
            }
        }

        /// <inheritdoc />
        protected override string DefaultFormat
        {
            // Overrides the base default format. HtmlSliderModel returns the same string.
            get { return "LV:G2"; }
        }
    }
}
