using System.Xml.Linq;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    /// <summary>
    /// Stores cached information for <see cref="MatlabDiagramParameter"/> instances. This information is used to persist
    /// section caches.
    /// </summary>
    public class MatlabDiagramParameterCacheInfo : ExternalLibraryDiagramParameterCacheInfo
    {
        /// <summary>
        /// Together with the shared namespace, this names the cache element in files. The parser
        /// factory below is registered under the same constant.
        /// </summary>
        private const string ElementName = "MatlabDiagramParameterCacheInfo";

        /// <summary>
        /// The name of the xml element when serialized.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/Matlab");

        /// <summary>
        /// Creates an instance of <see cref="MatlabDiagramParameterCacheInfo"/> for use by deserializer.
        /// </summary>
        /// <param name="elementCreateInfo">
        /// The <see cref="IElementCreateInfo"/> containing extended information about the creation for this element.
        /// </param>
        /// <returns>An instance of <see cref="MatlabDiagramParameterCacheInfo"/>.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/Matlab")]
        public static MatlabDiagramParameterCacheInfo CreateDataItemCacheInfo(IElementCreateInfo elementCreateInfo)
        {
            // Called by the XML parser through the attribute above. No parameter or terminal is
            // supplied, unlike the overload below. Both constructors are protected, so instances
            // come only from these factories, and each factory calls Init right after
            // construction.
            var element = new MatlabDiagramParameterCacheInfo();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Creates an instance of <see cref="MatlabDiagramParameterCacheInfo"/>.
        /// </summary>
        /// <param name="elementCreateInfo">
        /// The <see cref="IElementCreateInfo"/> containing extended information about the creation for this element.
        /// </param>
        /// <param name="parameter">
        /// The <see cref="ExternalLibraryDiagramParameter"/> used to create this element.
        /// </param>
        /// <param name="terminal">
        /// The <see cref="ConnectorPaneTerminal"/> associated with the <see cref="ExternalLibraryDiagramParameter"/>.
        /// </param>
        /// <returns>An instance of <see cref="MatlabDiagramParameterCacheInfo"/>.</returns>
        public static MatlabDiagramParameterCacheInfo CreateDataItemCacheInfo(IElementCreateInfo elementCreateInfo,
            ExternalLibraryDiagramParameter parameter, ConnectorPaneTerminal terminal)
        {
            // Builds a cache from a live parameter and its terminal. The base constructor receives
            // both before Init runs.
            var element = new MatlabDiagramParameterCacheInfo(parameter, terminal);
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Protected constructor for the <see cref="MatlabDiagramParameterCacheInfo"/> class.
        /// </summary>
        protected MatlabDiagramParameterCacheInfo()
        {
        }

        /// <summary>
        /// Protected constructor for the <see cref="MatlabDiagramParameterCacheInfo"/> class.
        /// </summary>
        /// <param name="parameter">The <see cref="ExternalLibraryDiagramParameter"/> that is represented by this cache.</param>
        /// <param name="terminal">The <see cref="ConnectorPaneTerminal"/> that this cache is created to.</param>
        protected MatlabDiagramParameterCacheInfo(ExternalLibraryDiagramParameter parameter, ConnectorPaneTerminal terminal) : base(parameter, terminal)
        {
        }
    }
}
