/*
 * Defines the waveform addition node: two analog-waveform operands, a waveform result, and an
 * error in/error out pair, all built by the base class. The XML parser calls Create for the
 * WaveformAdd element, which runs the protected constructor (terminals first, then icon layout)
 * and then Initialize. The node reports its own terminal kinds for the operands and the sum, and
 * BuildDfirNode supplies a separate compiler-side node.
 */
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Compiler;
using Terminal = NationalInstruments.SourceModel.Terminal;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Waveform Add is NI:WaveformAdd
    /// </summary>
    [ExportOverloadInformation("NI:Add")]
    public class WaveformAdd : WaveformBinaryArithmeticOperation, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Identifiers for the two operand terminals and the result; TerminalSpecificKind and the
        /// base class's documentation lookup both compare terminal identifiers against these exact
        /// strings.
        /// </summary>
        private const string XTerminalIdentifier = "c0t0v";
        private const string YTerminalIdentifier = "c1t0v";
        private const string OutputTerminalIdentifier = "o";
        private const string ElementName = "WaveformAdd";

        /// <summary>
        /// Registered as the parser entry for the WaveformAdd element; the constructor builds the
        /// terminals before Initialize runs on them.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static WaveformAdd Create(IElementCreateInfo elementCreateInfo)
        {
            var ret = new WaveformAdd();
            ret.Initialize(elementCreateInfo);
            return ret;
        }

        /// <summary>
        /// ctor
        /// </summary>
        protected WaveformAdd()
            : base(ElementName)
        {
            // Must come before SetIconViewGeometry, which places hotspots on the terminal list
            // that this call creates.
            InitializeTerminal(XTerminalIdentifier, YTerminalIdentifier, OutputTerminalIdentifier);
            SetIconViewGeometry();
        }

        /// <summary>
        /// Builds Dfir node for waveform add.
        /// </summary>
        /// <param name="terminalInfo">Mapping from terminals to their terminal info</param>
        /// <param name="helper">Helper object for Dfir node builder</param>>
        /// <returns>Dfir node for the WFAdd primitive</returns>
        public virtual NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Produces the compiler-side node through WaveformAddNode.Create with a null argument.
            return WaveformAddNode.Create(null);
        }

        /// <inheritdoc />
        public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            Terminal terminal2 = terminal;
            // Input operands, identified as c0t0v or c1t0v, yield SpecificKind plus ".input"; the
            // output o yields SpecificKind plus ".sum"; any other terminal, such as error in or
            // error out, falls through to the base implementation.
            if (terminal.Direction == Direction.Input)
            {
                if (terminal2 != null && (terminal2.TerminalIdentifier == XTerminalIdentifier || terminal2.TerminalIdentifier == YTerminalIdentifier))
                {
                    return SpecificKind + ".input";
                }
            }
            else if (terminal.Direction == Direction.Output && terminal2 != null && terminal2.TerminalIdentifier == OutputTerminalIdentifier)
            {
                return SpecificKind + ".sum";
            }

            return base.TerminalSpecificKind(terminal);
        }

        /// <summary>
        /// Symbol that gives access to the Node Terminals Property.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<WaveformAdd>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
