/*
 * Declares a waveform overload of the Multiply node and connects it to the XML parser through
 * Create and to the compiler through BuildDfirNode. Its terminals are handled by identifier. The
 * protected constructor passes the element name to WaveformBinaryArithmeticOperation, registers
 * the two input identifiers and the output identifier with InitializeTerminal, and then applies
 * the icon layout. TerminalSpecificKind later matches on the same identifiers to tag each
 * terminal's kind, so these constants must stay identical to what InitializeTerminal receives.
 */
namespace NationalInstruments.VI.SourceModel
{
    #region Using Directives

    using System.Xml.Linq; // for XName

    using NationalInstruments.CommonModel; // for Direction enum
    using NationalInstruments.DynamicProperties; // for DynamicTypeDescriptor
    using NationalInstruments.VI.Dfir; // for custom node DFIR types
    using NationalInstruments.SourceModel; // for Node
    using NationalInstruments.SourceModel.Persistence; // for XmlParserFactoryMethod
	using NationalInstruments.Compiler; // for IDfirBuilderNodeProvider
    using NationalInstruments.Dfir.Plugin; // for PluginNodeTerminalInfo

    #endregion

    [ExportOverloadInformation ("NI:Multiply")]
    public class WaveformMultiply : WaveformBinaryArithmeticOperation, IDfirBuilderNodeProvider
    {
        #region Constants

        /// <summary>
        /// Identifier of the first input. Both this and YTerminalIdentifier map to the .input kind.
        /// </summary>
        private const string XTerminalIdentifier = "c0t0v";

        private const string YTerminalIdentifier = "c1t0v";

        /// <summary>
        /// Identifier of the output, which TerminalSpecificKind maps to the .product kind.
        /// </summary>
        private const string OutputTerminalIdentifier = "o";

        #endregion
        #region Constants

        /// <summary>
        /// Used as the factory key and passed to the base constructor.
        /// </summary>
        private const string ElementName = "WaveformMultiply";

        #endregion

        #region Constructors

        [XmlParserFactoryMethod (ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveformMultiply Create (IElementCreateInfo elementCreateInfo)
        {
            var element = new WaveformMultiply();
            // Runs after the constructor has registered the terminals and applied the icon layout.
            element.Initialize (elementCreateInfo);

           return element;
        }

        protected WaveformMultiply() : base(ElementName)
        {			
            // Registers the three identifiers that TerminalSpecificKind matches on.
            InitializeTerminal(XTerminalIdentifier, YTerminalIdentifier, OutputTerminalIdentifier);
            
            SetIconViewGeometry();
        }

	    #endregion

        #region IDfirBuilderNodeProvider implementation

        public virtual NationalInstruments.Dfir.Node BuildDfirNode (PluginNodeTerminalInfo terminalInfo,
            NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The terminal info and helper are not used, and the compiler node is created from
            // null alone.
            return WaveformMultiplyNode.Create(null);
        }

        #endregion

        #region DynamicType implementation

        /// <summary>
        /// Exposes the node terminals as a fixed property of WaveformMultiply, serialized with the
        /// connected fixed reference serializer.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<WaveformMultiply>(
            NationalInstruments.SourceModel.Persistence.PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        #endregion

        #region WaveformMultiply.TerminalSpecificKind 

        /// <summary>
        /// Example: an input with identifier c1t0v yields SpecificKind followed by .input, and an
        /// output with identifier o yields SpecificKind followed by .product. An input with any
        /// other identifier, or any output other than o, falls through to the base.
        /// </summary>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            var nt = terminal;
            if (terminal.Direction == Direction.Input && nt != null &&
                (nt.TerminalIdentifier == XTerminalIdentifier || nt.TerminalIdentifier == YTerminalIdentifier))
            {
                return SpecificKind + ".input";
            }
            else if (terminal.Direction == Direction.Output && nt != null && nt.TerminalIdentifier == OutputTerminalIdentifier)
            {
                return SpecificKind + ".product";
            }

            // Terminals not matched above keep the inherited kind.
            return base.TerminalSpecificKind(terminal);
        }

        #endregion
    }
}
