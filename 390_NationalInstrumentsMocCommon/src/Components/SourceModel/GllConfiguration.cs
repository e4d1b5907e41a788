using System.Xml.Linq;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Properties specific to a G Library subtype.
    /// </summary>
    internal class GllConfiguration : BuildableComponentSubtypeProperties, IProvideComponentProperties
    {
        #region IPersistable Members

        /// <summary>
        /// Always persisted, so the configuration element is written even when it holds only
        /// defaults.
        /// </summary>
        public bool IsPersisted => true;

        /// <summary>
        /// Private so instances are made only through Create, which runs Initialize.
        /// </summary>
        private GllConfiguration() { }

        /// <summary>
        /// Factory method to create an instance of GllConfiguration.
        /// </summary>
        /// <param name="createInfo">Context for creating the new object.</param>
        /// <returns>The new instance.</returns>
        [XmlParserFactoryMethod(XmlElementNameString, ComponentNamespaceSchema.ParsableNamespaceName)]
        public static GllConfiguration Create(IElementCreateInfo createInfo)
        {
            // The attribute above registers this method as the parser factory for the element name
            // and namespace declared below.
            GllConfiguration props = new GllConfiguration();
            props.Initialize(createInfo);
            return props;
        }

        /// <summary>
        /// Gets the XmlElementName that should be used to describe this element's F1 XSD element name.
        /// </summary>
        public override XName XmlElementName => XName.Get(XmlElementNameString, ComponentNamespaceSchema.ParsableNamespaceName);

        private const string XmlElementNameString = "GllConfiguration";
        #endregion IEnvoyNamePersistable Members
    }
}
