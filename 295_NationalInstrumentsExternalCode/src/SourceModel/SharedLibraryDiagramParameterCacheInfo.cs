using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Cache info for shared library diagram parameters. 
    /// </summary>
    internal class SharedLibraryDiagramParameterCacheInfo : ExternalLibraryDiagramParameterCacheInfo
    {
        #region Private Data Members

        /// <summary>
        /// This is the XML element name, and the parser factory attribute registers the same name,
        /// so writing and parsing stay in step.
        /// </summary>
        private const string ElementName = "SharedLibraryDiagramParameterCacheInfo";
        #endregion

        #region Properties

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, ExternalCodeNamespaceSchema.ParsableNamespaceName);
            }
        }

        #endregion

        #region Parser

        /// <summary>
        /// Creates an instance of the <see cref="SharedLibraryDiagramParameterCacheInfo"/> 
        /// class and deserializes Shared Library parameter cache info.
        /// </summary>
        /// <param name="elementCreateInfo">Contains the needed creation information for a new 
        /// <see cref="SharedLibraryDiagramParameterCacheInfo"/>.</param>
        /// <returns>The newly created <see cref="SharedLibraryDiagramParameterCacheInfo"/>.</returns>
        [XmlParserFactoryMethod(ElementName, ExternalCodeNamespaceSchema.ParsableNamespaceName)]
        public static SharedLibraryDiagramParameterCacheInfo CreateDataItemCacheInfo(IElementCreateInfo elementCreateInfo)
        {
            // This overload is used by the parser, and the owning parameter and terminal are
            // filled in from XML.
            SharedLibraryDiagramParameterCacheInfo parameter = new SharedLibraryDiagramParameterCacheInfo();
            parameter.Initialize(elementCreateInfo);
            return parameter;
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Standard parser and deserializer constructor.
        /// </summary>
        protected SharedLibraryDiagramParameterCacheInfo()
            : base()
        {
        }

        /// <summary>
        /// Creates an instance of the <see cref="SharedLibraryDiagramParameterCacheInfo"/> class and initializes it with the provided 
        /// arguments.
        /// </summary>
        /// <param name="parameter">The owner of this SharedLibraryDiagramParameterCacheInfo.</param>
        /// <param name="terminal">The terminal associated with the owner/parameter.</param>
        protected SharedLibraryDiagramParameterCacheInfo(SharedLibraryDiagramParameter parameter, ConnectorPaneTerminal terminal)
        : base((ExternalLibraryDiagramParameter)parameter, terminal)
        {

        }

        /// <summary>
        /// Creates cache info for a <see cref="SharedLibraryDiagramParameter"/>.
        /// </summary>
        /// <param name="elementCreateInfo">Standard creation info for the new cache info instance.</param>
        /// <param name="parameter">The parameter associated with the cache info.</param>
        /// <param name="terminal">The terminal associated with the given parameter.</param>
        /// <returns>The new SharedLibraryDiagramParameterCacheInfo instance.</returns>
        public static SharedLibraryDiagramParameterCacheInfo CreateDataItemCacheInfo(IElementCreateInfo elementCreateInfo, SharedLibraryDiagramParameter parameter, ConnectorPaneTerminal terminal)
        {
            // The cast to the base parameter type happens in the constructor chain, and Initialize
            // runs after construction.
            SharedLibraryDiagramParameterCacheInfo dataItemCacheInfo = new SharedLibraryDiagramParameterCacheInfo(parameter, terminal);
            dataItemCacheInfo.Initialize(elementCreateInfo);
            return dataItemCacheInfo;
        }

        #endregion
    }
}
