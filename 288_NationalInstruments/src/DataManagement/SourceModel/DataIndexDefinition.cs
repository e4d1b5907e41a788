using System.Collections.Generic;

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Definition within data.xml containing disk and data depot configuration.
    /// </summary>
    public sealed class DataIndexDefinition : Definition
    {
        /// <summary>
        /// The name of the definition type for the data index definition.
        /// </summary>
        public const string ModelDefinitionTypeLocalName = "DataIndexDefinition";
        /// <summary>
        /// The XML element name is the same string as the model definition type, so the factory
        /// attributes and XmlElementName stay in step with the binding keyword.
        /// </summary>
        const string ElementName = ModelDefinitionTypeLocalName;

        /// <summary>
        /// The binding keyword for the data index definition.
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(ModelDefinitionTypeLocalName, "http://www.ni.com/Data");

        /// <inheritdoc />
        public override BindingKeyword ModelDefinitionType => ModelDefinitionTypeKeyword;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/Data");

        /// <summary>
        /// Create method used by the parsing framework.
        /// </summary>
        [ExportDefinitionFactory(ElementName, "http://www.ni.com/Data")]
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/Data")]
        public static DataIndexDefinition Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction is split from Initialize so the parsing framework can supply the
            // element's create info after the instance exists.
            var newItem = new DataIndexDefinition();
            newItem.Initialize(elementCreateInfo);
            return newItem;
        }

        /// <summary>
        /// In the context of an envoy that is located within our folder,
        /// this computes the data scope that contains that envoy.
        /// </summary>
        public Envoy DataScope => EnvoyManager.FindEmbeddedEnvoyManagerScope(File);

        /// <summary>
        /// Contains names of data.xml of Express projects that are currently enumerating items to be logged.
        /// Important to prevent running into stack overflow when collecting in-progress project items during enumeration of the group or root model.
        /// NOTE: This should be only used by TDMS related code. Do not use elsewhere.
        /// </summary>
        public IList<string> InProgressCaptureNames { get; } = new List<string>();
    }
}
