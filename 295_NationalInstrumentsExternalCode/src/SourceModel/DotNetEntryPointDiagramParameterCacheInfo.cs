using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// This class stores the information about the output of a diagram parameter.
    /// the diagram parameter cache infor also stores the terminal direction and terminal pattern.
    /// </summary>
    internal class DotNetEntryPointDiagramParameterCacheInfo : ExternalLibraryDiagramParameterCacheInfo
    {
        /// <summary>
        /// This name must stay identical to the one in the XmlParserFactoryMethod attribute below,
        /// or saved files holding this element will no longer parse.
        /// </summary>
        private const string ElementName = "DotNetEntryPointDiagramParameterCacheInfo";

        /// <summary>
        /// Gets the Xml element name for this instance. If the specific instance has a corresponding factory
        /// method registered with <see cref="T:NationalInstruments.SourceModel.ParserFactoryMethodRuntimeRegistry"/>, the name
        /// returned from this property must match the name defined in the attribute on the factory method.
        /// </summary>
        public override XName XmlElementName
        {
            // The namespace string is repeated in the factory attribute; the two must match
            // exactly for the parser to route the element to CreateDataItemCacheInfo.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.NativeBackEndCompiler"); }
        }

        /// <summary>
        /// Creates an instance of DotNetEntryPointDiagramParameterCacheInfo using ElementCreateInfo.
        /// </summary>
        /// <param name="elementCreateInfo">Object containing information used to initialize the
        /// DotNetEntryPointDiagramParameterCacheInfo.</param>
        /// <returns>DotNetEntryPointDiagramParameterCacheInfo instance.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.NativeBackEndCompiler")]
        public static DotNetEntryPointDiagramParameterCacheInfo CreateDataItemCacheInfo(IElementCreateInfo elementCreateInfo)
        {
            // Parser entry point: the parameterless constructor leaves the base fields empty, and
            // Initialize fills them from the serialized element data.
            var ret = new DotNetEntryPointDiagramParameterCacheInfo();
            ret.Initialize(elementCreateInfo);
            return ret;
        }

        /// <summary>
        /// Creates an instance of DotNetEntryPointDiagramParameterCacheInfo using ElementCreateInfo.
        /// </summary>
        /// <param name="elementCreateInfo">The information used to initialize the DotNetEntryPointDiagramParameterCacheInfo.</param>
        /// <param name="parameter">The diagram parameter for the DotNetEntryPointDiagramParameterCacheInfo.</param>
        /// <param name="terminal">The connector pane terminal for the DotNetEntryPointDiagramParameterCacheInfo</param>
        /// <returns>An instance of DotNetEntryPointDiagramParameterCacheInfo.</returns>
        public static DotNetEntryPointDiagramParameterCacheInfo CreateDataItemCacheInfo(IElementCreateInfo elementCreateInfo, ExternalLibraryDiagramParameter parameter, ConnectorPaneTerminal terminal)
        {
            // Used when building a cache from a live model, so the parameter and terminal are
            // captured by the base constructor before Initialize runs.
            var ret = new DotNetEntryPointDiagramParameterCacheInfo(parameter, terminal);
            ret.Initialize(elementCreateInfo);
            return ret;
        }

        /// <summary>
        /// Constructor for DotNetEntryPointDiagramParameterCacheInfo.
        /// </summary>
        protected DotNetEntryPointDiagramParameterCacheInfo()
        {
        }

        /// <summary>
        /// Constructor for DotNetEntryPointDiagramParameterCacheInfo.
        /// </summary>
        /// <param name="parameter">The diagrame parameter for the orginial node.</param> 
        /// <param name="terminal">The connector pane terminal for the original node.</param>
        protected DotNetEntryPointDiagramParameterCacheInfo(ExternalLibraryDiagramParameter parameter, ConnectorPaneTerminal terminal) : base(parameter, terminal)
        {
        }
    }
}
