using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using XmlParser = NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary> 
    /// Represents a VI Control .GetImage Node
    /// </summary> 
    public class GetImage : ControlDotNetInvokeNode
    {
        #region Constants

        /// <summary>
        /// Name of the terminal in the SubVI.
        /// </summary>
        private const string BackgroundColorTerminalIdentifier = "background color";
        #endregion

        #region XML Constants

        /// <summary>
        /// Element name for this node.
        /// </summary>
        private const string ElementName = "GetImage";

        #endregion

        #region Element Properties

        /// <summary>
        /// Gets the XML element name.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }
        #endregion

        #region Factory

        /// <summary>
        /// Creates a View object from XML when reading a .vi or subVI.
        /// </summary>
        /// <param name="elementCreateInfo">The element into.</param>
        /// <returns>The new object.</returns>
        [XmlParser(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static GetImage Create(IElementCreateInfo elementCreateInfo)
        {
            GetImage element = new GetImage();
            element.Init(elementCreateInfo);
            return element;
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Don't call this constructor. Use the factory method <see cref="Create"/>.
        /// </summary>
        protected GetImage()
        {
        }
        #endregion

        #region Dfir Creation

        /// <summary>
        /// Creates the dfir node.
        /// </summary>
        /// <param name="terminalInfo">The terminal info.</param>
        /// <param name="helper">The helper.</param>
        /// <returns>Get Image node.</returns>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Both terminal info and the control reference proxy type are passed, unlike
            // GetMenuItemInfo, which passes only the type.
            return VI.Dfir.GetImageNode.Create(null, terminalInfo, ControlReferenceProxyType);
        }

        /// <summary>
        /// Gets the terminal info.
        /// </summary>
        /// <returns>The terminal info</returns>
        protected override CommonPluginNodeInfo GetTerminalInfo()
        {
            return VI.Dfir.GetImageNode.CreateTerminalInfo(ControlReferenceProxyType);
        }
        #endregion

        #region Overrides
        /// <see cref="NationalInstruments.SourceModel.Node.GetDefaultValueForTerminal"/>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // An unwired background color terminal takes the compiler node's default; a terminal
            // whose identifier differs in any character falls through to the base default.
            if (terminal.TerminalIdentifier == BackgroundColorTerminalIdentifier)
            {
                return VI.Dfir.GetImageNode.DefaultBackgroundColor;
            }

            return base.GetDefaultValueForTerminal(terminal);
        }
        #endregion

        /// <summary>
        /// Gets the image data terminal.
        /// </summary>
        /// <value>
        /// The image data terminal.
        /// </value>
        public NodeTerminal ImageDataTerminal
        {
            // Position five depends on the terminal order from GetTerminalInfo; reordering there
            // silently points this at another terminal.
            get { return NodeTerminals.ElementAt(5); }
        }
    }
}
