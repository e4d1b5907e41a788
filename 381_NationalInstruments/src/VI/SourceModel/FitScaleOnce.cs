using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;

using XmlParser = NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary> 
    /// VI.FitScaleOnceOfInvokeNode XNode
    /// </summary>
    [ExportOverloadInformation(OverloadGroup)]
    public class FitScaleOnce :
        ControlDotNetInvokeNode
    {
        #region XML Constants

        /// <summary>
        /// Element name for this node.
        /// </summary>
        private const string ElementName = "FitScaleOnce";

        #endregion

        #region Constants

        /// <summary>
        /// Overload group of this node.
        /// </summary>
        private const string OverloadGroup = "NI:FitScaleOnceNode";

        /// <summary>
        /// Name of the terminal in the SubVI.
        /// </summary>
        private const string FitTypeTerminalIdentifier = "fit type";
        /// <summary>
        /// Built once per type load and shared by all instances; it converts the axis proxy .NET
        /// type to an ValriTor using the cartesian axis resolver.
        /// </summary>
        private static readonly ValriTor _axisProxyType = NationalInstruments.DataTypes.DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(typeof(NationalInstruments.PanelRuntime.AxisProxy), null, new NationalInstruments.Controls.SourceModel.CartesianAxisProxyTypeResolver());
        #endregion

        #region Element Properties

        /// <summary>
        /// Gets the node overload group for this instance.
        /// </summary>
        public override string NodeOverloadGroup { get { return OverloadGroup; } }

        /// <summary>
        /// Gets the XML element name.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }
        #endregion
        #region Factory

        /// <summary>
        /// Creates a View object from XML when reading a .vi or subVI.
        /// </summary>
        /// <param name="elementCreateInfo">The element info.</param>
        /// <returns>The new object.</returns>
        [XmlParser(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static FitScaleOnce Create(IElementCreateInfo elementCreateInfo)
        {
            FitScaleOnce element = new FitScaleOnce();
            element.Init(elementCreateInfo);
            return element;
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Don't call this constructor. Use the factory method <see cref="Create"/>.
        /// </summary>
        protected FitScaleOnce()
        {
        }
        #endregion

        #region Dfir Creation

        /// <summary>
        /// Creates the dfir node.
        /// </summary>
        /// <param name="terminalInfo">The terminal info.</param>
        /// <param name="helper">The helper.</param>
        /// <returns>Fit Scale Once node.</returns>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler node uses the axis proxy type, while the terminal info below uses the
            // control reference proxy type, so the two are set up from different types.
            return VI.Dfir.FitScaleOnceNode.Create(null, _axisProxyType);
        }

        /// <summary>
        /// Gets the terminal info.
        /// </summary>
        /// <returns>The terminal info</returns>
        protected override CommonPluginNodeInfo GetTerminalInfo()
        {
            return VI.Dfir.FitScaleOnceNode.CreateTerminalInfo(ControlReferenceProxyType);
        }
        #endregion

        #region Overrides

        /// <see cref="NationalInstruments.SourceModel.Node.GetDefaultValueForTerminal"/>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // An unwired fit type terminal gets the compiler node's default, so the editor and
            // compiled code agree on the value; matching is by the exact identifier string.
            if (terminal.TerminalIdentifier == FitTypeTerminalIdentifier)
            {
                return VI.Dfir.FitScaleOnceNode.DefaultFitType;
            }

            return base.GetDefaultValueForTerminal(terminal);
        }
        #endregion

        /// <summary>
        /// Gets the node fit type terminal.
        /// </summary>
        /// <value>The fit type terminal.</value>
        public NodeTerminal FitTypeTerminal
        {
            // Index four assumes the terminal info places fit type after the two reference and two
            // error terminals.
            get { return NodeTerminals.ElementAt(4); }
        }
    }
}
