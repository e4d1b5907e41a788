using System.Xml.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.MocCommon.Components.SourceModel;
using HTMLVISourceModelConstants = NationalInstruments.HtmlVI.SourceModel.HtmlVINamespaceSchema;

namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// Encapsulates the state for the output type of the web application HTML panel component type.
    /// </summary>
    internal class WebApplicationComponentSubtypeProperties : BuildableComponentSubtypeProperties, IProvideComponentProperties
    {
        /// <summary>
        /// Shared by XmlElementName and the parser factory attribute. Changing it breaks loading of
        /// saved projects.
        /// </summary>
        private const string XmlElementNameString = "WebApplicationOutputTypeProperties";

        /// <summary>
        /// The private constructor forces creation through Create, so Init always runs.
        /// </summary>
        private WebApplicationComponentSubtypeProperties() { }

        /// <summary>
        /// Determines if the element is a user generated definition.
        /// </summary>
        public bool IsPersisted => true;

        /// <summary>
        /// Defines the top level XML element name for web application output type properties.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(XmlElementNameString, HTMLVISourceModelConstants.ParsableNamespaceName); } }

        /// <summary>
        /// Instantiate a component subtype properties from XML
        /// </summary>
        [XmlParserFactoryMethod(XmlElementNameString, HTMLVISourceModelConstants.ParsableNamespaceName)]
        public static WebApplicationComponentSubtypeProperties Create(IElementCreateInfo createInfo)
        {
            var webApplicationComponentSubtypeProperties = new WebApplicationComponentSubtypeProperties();
            // Init must run before the object is used. New elements pass ElementCreateInfo.ForNew,
            // and the XML parser passes its own create info.
            webApplicationComponentSubtypeProperties.Init(createInfo);
            return webApplicationComponentSubtypeProperties;
        }
    }
}
