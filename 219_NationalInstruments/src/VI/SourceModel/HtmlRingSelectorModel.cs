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
    /// Model for HtmlRingSelector
    /// </summary>
    public class HtmlRingSelectorModel : NationalInstruments.Controls.SourceModel.RingSelectorModel, IUpdateFromHtml
    {
        private Type _propertyType;

        /// <summary>
        /// Shared by XmlElementName and the parser factory. Changing it breaks loading of rings
        /// saved under the old element name.
        /// </summary>
        private const string ModelName = "HtmlRingSelector";

        /// <summary>
        /// Default Constructor
        /// </summary>
        public HtmlRingSelectorModel()
            : base()
        {
        }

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
        public static HtmlRingSelectorModel Create(IElementCreateInfo info)
        {
            // The registration key matches XmlElementName. Init runs on the model only after the
            // default constructor completes.
            HtmlRingSelectorModel htmlRingSelectorModel = new HtmlRingSelectorModel();
            htmlRingSelectorModel.Init(info);
            return htmlRingSelectorModel;
        }

        /// <summary>
        /// The symbol to generate this <see cref="HtmlRingSelectorModel.ExtrasName" /> extra.
        /// </summary>
        public static readonly PropertySymbol ExtrasSymbol = UIModel.ExposePropertySymbol<HtmlRingSelectorModel>(ExtrasName, null);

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
            // Attribute handling is delegated entirely to the ring selector extension method.
            this.RingSelectorModelUpdateFromHtmlAttribute(name, value);
        }

        /// <inheritdoc/>
        public override string ControlProxyKind
        {
            // Unlike the slider and tank, this kind is built from ValueType rather than
            // RepresentationType.
            get
            {
                // This assumes that the model 'ValueType' is a datatype that has a corresponding ring selector
                // control.
                return string.Format("NationalInstruments.Controls.RingSelector{0}", ValueType);
            }
        }

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get
            {
                // Unlike the other controls here, the XAML helper is given this model. A new
                // helper is built on every access.
                return new HtmlRingSelectorXamlHelper(this);
            }
        }
    }
}
