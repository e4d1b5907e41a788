using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.VireoTarget.JSLibrary.SourceModel
{
    /// <summary>
    /// Caches the results of the parameter type to diagram parameter conversion.
    /// </summary>
    public class JSLibraryDiagramParameterCacheInfo : ExternalLibraryDiagramParameterCacheInfo
    {
        /// <summary>
        /// The element name is qualified with the JSLI namespace in XmlElementName, and the parser
        /// factory is keyed on the same pair.
        /// </summary>
        private const string ElementName = "JavaScriptLibraryDiagramParameterCacheInfo";

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, JSLibraryNamespaceSchema.ParsableNamespaceName);
            }
        }
        /// <summary>
        /// The main factory method that is called by the persistence framework.
        /// </summary>
        /// <param name="elementCreateInfo">The create info object.</param>
        /// <returns>The created element.</returns>
        [XmlParserFactoryMethod(ElementName, JSLibraryNamespaceSchema.ParsableNamespaceName)]
        public static JSLibraryDiagramParameterCacheInfo CreateDataItemCacheInfo(IElementCreateInfo elementCreateInfo)
        {
            // The parser uses the parameterless constructor, so no parameter or terminal is passed
            // on this path.
            JSLibraryDiagramParameterCacheInfo result = new JSLibraryDiagramParameterCacheInfo();
            result.Init(elementCreateInfo);
            return result;
        }
        /// <summary>
        /// Factory method for custom creation parameters.
        /// </summary>
        /// <param name="elementCreateInfo">The create info object.</param>
        /// <param name="parameter">The inherited diagram parameter that we are caching.</param>
        /// <param name="terminal">The connector pane terminal associated with the inherited parameter.</param>
        /// <returns>The created element.</returns>
        public static JSLibraryDiagramParameterCacheInfo CreateDataItemCacheInfo(IElementCreateInfo elementCreateInfo, ExternalLibraryDiagramParameter parameter, ConnectorPaneTerminal terminal)
        {
            // Parameter and terminal go to the base constructor, and Init runs after construction,
            // as in the parser overload.
            JSLibraryDiagramParameterCacheInfo result = new JSLibraryDiagramParameterCacheInfo(parameter, terminal);
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Initializes a new instance of JSLibraryDiagramParameterCacheInfo.
        /// </summary>
        protected JSLibraryDiagramParameterCacheInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of JSLibraryDiagramParameterCacheInfo.
        /// </summary>
        /// <param name="parameter">The inherited diagram parameter that we are caching.</param>
        /// <param name="terminal">The connector pane terminal associated with the inherited parameter.</param>
        protected JSLibraryDiagramParameterCacheInfo(ExternalLibraryDiagramParameter parameter, ConnectorPaneTerminal terminal) : base(parameter, terminal)
        {
        }
    }
}
