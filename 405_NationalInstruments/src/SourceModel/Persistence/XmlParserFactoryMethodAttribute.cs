using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Exports a static factory method that creates the element of an XML element name in an XML namespace, for the model
    /// parser (XmlLocalName and XmlNamespace metadata).
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    [Foundation.Preserve(AllMembers = true)]
    public sealed class XmlParserFactoryMethodAttribute : ExportAttribute
    {
        /// <summary>
        /// Exports the factory for the XML element <paramref name="elementName"/> in <paramref name="namespaceName"/>.
        /// </summary>
        /// <param name="elementName">The local name of the XML element.</param>
        /// <param name="namespaceName">The XML namespace.</param>
        public XmlParserFactoryMethodAttribute(string elementName, string namespaceName)
            : base(XmlParserFactoryMethodContract, typeof(Func<IElementCreateInfo, Element>))
        {
            XmlLocalName = elementName;
            XmlNamespace = namespaceName;
        }

        /// <summary>
        /// The contract name the factory methods are exported under.
        /// </summary>
        public const string XmlParserFactoryMethodContract = "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod";

        /// <summary>
        /// Gets the local name of the XML element.
        /// </summary>
        public string XmlLocalName { get; }

        /// <summary>
        /// Gets the XML namespace.
        /// </summary>
        public string XmlNamespace { get; }
    }
}
