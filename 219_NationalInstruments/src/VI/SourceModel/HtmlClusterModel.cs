using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlControls.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Provides a model for an HTML Cluster.
    /// </summary>
    public class HtmlClusterModel : ClusterModel, IUpdateFromHtml
    {
        /// <summary>
        /// Unique string identifying the extras symbol.
        /// </summary>
        public const string ExtrasName = "Extras";

        /// <summary>
        /// Instance of the extras symbol.
        /// </summary>
        public static readonly PropertySymbol ExtrasSymbol = UIModel.ExposePropertySymbol<HtmlClusterModel>(ExtrasName);

        /// <summary>
        /// The type of control.
        /// </summary>
        private Type _propertyType;

        /// <summary>
        /// Html control model name string.
        /// </summary>
        private const string ModelName = "HtmlCluster";

        /// <summary>
        /// Constructor.
        /// </summary>
        private HtmlClusterModel()
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ModelName, "http://www.ni.com/Controls.LabVIEW.Design");

        /// <summary>
        /// The XmlParserFactoryMethodAttribute is used by the parser to instantiate a new model of this type.
        /// </summary>
        /// <param name="info">The model information</param>
        /// <returns>The new model</returns>
        [XmlParserFactoryMethod(ModelName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static HtmlClusterModel Create(IElementCreateInfo info)
        {
            // The constructor is private, so this factory is the only way to create the model.
            // Init runs before the model is returned.
            var htmlCluster = new HtmlClusterModel();
            htmlCluster.Init(info);
            return htmlCluster;
        }

        /// <inheritdoc />
        public override string ControlProxyKind { get; } = "NationalInstruments.Controls.Cluster";

        /// <summary>
        /// Extra attributes (name/value) to include in HTML.
        /// </summary>
        public IDictionary<string, string> Extras
        {
            get
            {
                // When Extras has never been set, the symbol's default is returned.
                return ImmediateValueOrDefault<IDictionary<string, string>>(ExtrasSymbol);
            }

            set
            {
                SetOrReplaceImmediateValue(ExtrasSymbol, value);
            }
        }

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            var name = identifier.Name;
            // Extras is stored as a dictionary but reported as string for its property type. All
            // other names go to ClusterModel.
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

        /// <summary>
        /// Update from HTML attribute
        /// </summary>
        /// <param name="name">The name of the attribute</param>
        /// <param name="value">The value of the attribute</param>
        public void UpdateFromHtmlAttribute(string name, string value)
        {
            // Attribute handling is delegated to the cluster extension. No attribute is handled
            // here.
            this.ClusterModelUpdateFromHtmlAttribute(name, value);
        }

        /// <inheritdoc />
        public override PanelCommon.SourceModel.ILabelModelFactory LabelModelFactory => new HtmlLabelModelFactory();

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper => new HtmlClusterXamlHelper();
    }
}
