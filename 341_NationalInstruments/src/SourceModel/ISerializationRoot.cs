using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Provides serialization support for system model content.
    /// </summary>
    internal interface ISerializationRoot
    {
        /// <summary>
        /// Gets the escaped identifier of the specified content.
        /// </summary>
        string GetEscapedContentIdentifier(Content content);

        /// <summary>
        /// Creates the envoys for the specified element.
        /// </summary>
        void CreateEnvoys(Element element, IElementServices elementServices);

        /// <summary>
        /// Gets the namespaces needed to serialize the specified content.
        /// </summary>
        IEnumerable<string> GetNamespacesForSerialization(ISystemModelContent content);

        /// <summary>
        /// Returns true if the derivative chain should not be set up for the specified content.
        /// </summary>
        bool DoNotSetupDerivativeChain(ISystemModelContent content);

        /// <summary>
        /// Gets the path of the specified content from the catalog root.
        /// </summary>
        string PathFromCatalogRoot(ISystemModelContent content);

        /// <summary>
        /// Returns true if the specified catalog item can be recomposed.
        /// </summary>
        bool IsRecomposable(XName catalogItemName);
    }
}
