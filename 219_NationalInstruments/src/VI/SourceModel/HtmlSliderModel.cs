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
    /// Model for HtmlSlider
    /// </summary>
    public class HtmlSliderModel : NationalInstruments.Controls.SourceModel.SliderModel, IUpdateFromHtml
    {
        private Type _propertyType;

        /// <summary>
        /// Shared by XmlElementName and the parser factory. Changing it breaks loading of sliders
        /// saved under the old element name.
        /// </summary>
        private const string ModelName = "HtmlSlider";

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
        public static HtmlSliderModel Create(IElementCreateInfo info)
        {
            // The registration key matches XmlElementName, so saved sliders are rebuilt here
            // before Init applies the element info.
            HtmlSliderModel htmlSliderModel = new HtmlSliderModel();
            htmlSliderModel.Init(info);
            return htmlSliderModel;
        }

        /// <summary>
        /// The symbol to generate this <see cref="HtmlSliderModel.ExtrasName" /> extra.
        /// </summary>
        public static readonly PropertySymbol ExtrasSymbol = UIModel.ExposePropertySymbol<HtmlSliderModel>(ExtrasName, null);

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
            // Attribute handling is delegated entirely to the slider extension method.
            this.SliderModelUpdateFromHtmlAttribute(name, value);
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
        public override bool IsSet(PropertySymbol symbol)
        {
            //Need to serailize Width/Height in case editor is computing a size
            if (symbol.Name == "Width" || symbol.Name == "Height")
            {
                // Any IsSet caller sees Width and Height as explicitly set, even when they were
                // never assigned.
                return true;
            }
            return base.IsSet(symbol);
        }

        /// <inheritdoc />
        public override string ControlProxyKind
        {
            get
            {
                // The kind is built from RepresentationType, not ValueType. The resulting name
                // must match a Slider class for that representation.
                return string.Format("NationalInstruments.Controls.Slider{0}", RepresentationType);
            }
        }

        /// <inheritdoc />
        protected override string DefaultFormat
        {
            // Overrides the base default format. HtmlTankModel returns the same string.
            get { return "LV:G2"; }
        }
    }
}
