namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.Core;
    using System.Collections.Generic;
    using System.Xml.Linq;
    
    using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
    using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
    using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using Dfir = NationalInstruments.Dfir;
using NationalInstruments.MocCommon.SourceModel;

    using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using Constants = NationalInstruments.Restricted.MultirateDiagram.Constants;
using IElement = NationalInstruments.SourceModel.Element;
using DataType = NationalInstruments.DataTypes.PFTypes;
    /// <summary>
    /// Reverses the order of elements in a fixed-length signal stream.
    /// </summary>
    public class ReverseStream : BaseNode, IDspNodeDfirGenerator, IMultipleRateNode, IAdornerOptions
    {
    #region Declarations
        
        /// <summary>
        /// Two elements by default; OnParseComplete compares against this value to decide whether a
        /// literal is needed.
        /// </summary>
        private const uint DefaultStreamLength = 2u;

        private const string ElementName = "ReverseStream";

        private const string StreamTerminalId = "stream";
        private const string StreamLengthParameterTerminalId = "stream length";
        private const string ReverseStreamTerminalId = "reversed stream";

        private const string StreamLengthPropertyName = "StreamLength";

        private const float NodeWidth = 30f;
        private const float NodeHeight = 20f;

        static readonly SMPoint _streamTerminalHotspot =
            TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Default, 0);
        /// <summary>
        /// Top slot 1; this node has only one top terminal.
        /// </summary>
        static readonly SMPoint _streamLengthParameterTerminalHotspot =
            // Param terminal sits on the top of the node
            TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Default, 1);
        /// <summary>
        /// Built from the NodeWidth constant, so it lines up only while SetIconViewGeometry keeps
        /// Width equal to NodeWidth.
        /// </summary>
        static readonly SMPoint _reverseStreamTerminalHotspot =
            TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Default, NodeWidth, 0);

        /// <summary>Property symbol for StreamLength property.</summary>
        public static readonly PropertySymbol DeprecatedStreamLengthPropertySymbol = ExposeStaticProperty<ReverseStream>(
            StreamLengthPropertyName,
            obj => obj.ConfiguredStreamLength,
            (obj, value) => obj.ConfiguredStreamLength = (uint)value,
            PropertySerializers.UnsignedIntegerSerializer,
            DefaultStreamLength);
        
        /// <summary>
        /// Boxed as int because the "stream length" terminal is typed Int32.
        /// </summary>
        private static readonly IDictionary<string, object> _terminalDefaultValues = new Dictionary<string, object>
        {
            { StreamLengthParameterTerminalId, (int)DefaultStreamLength }
        };
#endregion

    #region Constructors

        /// <summary>
        /// Creates a new instance of ReverseStream.
        /// </summary>
        public ReverseStream()
        {
            StreamTerminal = new NodeTerminal(Direction.Input, DataType.Double, StreamTerminalId);
            StreamLengthParameterTerminal = new NodeTerminal(Direction.Input, DataType.Int32, StreamLengthParameterTerminalId);
            ReverseStreamTerminal = new NodeTerminal(Direction.Output, DataType.Double, ReverseStreamTerminalId);

            // ConfiguredStreamLength is a plain auto-property, neither transacted nor coerced, so
            // any uint, including 0, is stored as given.
            ConfiguredStreamLength = DefaultStreamLength;
        }

        /// <summary>
        /// Gets the constituent elements of this element.
        /// </summary>
        /// <value>The constituent elements of this element.</value>
        public override IEnumerable<IElement> Components
        {
            get
            {
                // The yield order here is stream, parameter, then output.
                yield return StreamTerminal;
                yield return StreamLengthParameterTerminal;
                yield return ReverseStreamTerminal;
            }
        }

        #endregion

        #region BaseNode

        protected override void SetIconViewGeometry()
        {
            Width = NodeWidth;
            Height = NodeHeight;

            StreamTerminal.Hotspot = _streamTerminalHotspot;
            StreamLengthParameterTerminal.Hotspot = _streamLengthParameterTerminalHotspot;
            ReverseStreamTerminal.Hotspot = _reverseStreamTerminalHotspot;
        }
    #endregion

    #region ReverseStreamNode Terminals/Properties

        protected NodeTerminal StreamLengthParameterTerminal { get; }

        /// <summary>
        /// The incoming terminal for the stream to reverse.
        /// </summary>
        public NodeTerminal StreamTerminal { get; }

        /// <summary>
        /// The reversed stream.
        /// </summary>
        public NodeTerminal ReverseStreamTerminal { get; }
        #endregion

    #region Xml Parse

        /// <summary>Element factory method for ReverseStream.</summary>
        [XmlParserFactoryMethod(ElementName, Constants.DspDiagramDocument.Namespace)]
        public static ReverseStream Create(IElementCreateInfo elementCreateInfo)
        {
            ReverseStream reverseStream = new ReverseStream();
            reverseStream.Init(elementCreateInfo);
            return reverseStream;
        }

        #endregion

        #region Parse Fixup
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // The fixup is registered only when parsing; nodes created in the editor rely on the
            // terminal default alone.
            if (info.ForParse)
            {
                // Runs after the whole document is parsed, once the diagram and its wires exist.
                info.FixupRegistrar.RegisterParseCompleteFixup(this,
                    (element, services) => OnParseComplete(this));
            }
        }

        static void OnParseComplete(ReverseStream node)
        {
            // Skipped if the terminal is already wired, so the wired value wins. It is also
            // skipped at the default, since the terminal default already supplies 2.
            if (node.StreamLengthParameterTerminal.ConnectedTerminal == null
                && node.ConfiguredStreamLength != DefaultStreamLength)
            {
                // Create constant for parameter terminal to transfer value from attribute
                var builder = LiteralBuilder.GetLiteralBuilder(node.Host);
                // The literal takes the terminal's Int32 type and the saved length, converted to
                // int, as its value.
                CreateLiteralContext context = new CreateLiteralContext(node.StreamLengthParameterTerminal.DataType, (int)node.ConfiguredStreamLength);
                Literal literal = builder.CreateLiteral(context);
                // The literal is placed in the node's diagram before wiring, because WireWithin
                // connects terminals within that diagram.
                literal.ReparentUnder(node.Diagram);
                node.Diagram.WireWithin(literal.OutputTerminal, node.StreamLengthParameterTerminal);
            }
        }
    #endregion

    #region IElement

        /// <summary>
        /// Gets the XName of the IElement element to be serialized.
        /// </summary>
        /// <value>The XName of the element to be serialized.</value>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, Constants.DspDiagramDocument.Namespace);
            }
        }

    #endregion

    #region DataNode

        /// <summary>
        /// Gets a dictionary that associates a default value with each terminal id.
        /// </summary>
        /// <value>The dictionary that associates a default value with each terminal id.</value>
        protected override IDictionary<string, object> TerminalDefaultValues
        {
            get
            {
                return _terminalDefaultValues;
            }
        }

    #endregion

    #region ReverseStreamNode Properties

        /// <summary>
        /// The configured length of the stream to reverse.
        /// </summary>
        public uint ConfiguredStreamLength { get; set; }

        /// <summary>
        /// This length of the stream to reverse, which may be determined by upstream parameters.
        /// </summary>
        public uint EffectiveStreamLength
        {
            get
            {
                return ParameterPort.GetUpstreamParameterDisplayValue(
                    StreamLengthParameterTerminal,
                    ConfiguredStreamLength);
            }
        }

    #endregion

    #region IDspNodeDfirGenerator

        // This method does not cause transactions.
        /// <summary>
        /// Creates a new ReverseStreamNode using the given diagram.
        /// </summary>
        /// <param name="owningDiagram">The Dfir diagram.</param>
        /// <returns>The new ReverseStreamNode.</returns>
        public Dfir.Node CreateDfir(Dfir.Diagram owningDiagram)
        {
            // Uses ConfiguredStreamLength, not EffectiveStreamLength.
            ReverseStreamNode reverseStreamNode = ReverseStreamNode.Create(owningDiagram, ConfiguredStreamLength);
            DspDiagramDfirUtilities.InitializeActorAttributes(reverseStreamNode, this);
            return reverseStreamNode;
        }

        #endregion

        #region IMultipleRateNode

        /// <summary>
        /// Returns the number of tokens which pass through the given terminal of
        /// this node.
        /// </summary>
        /// <param name="nodeTerminal">The terminal of this node.</param>
        /// <returns>The number of tokens associated with this node terminal.</returns>
        public uint TokenCountForTerminal(NodeTerminal nodeTerminal)
        {
            // The length parameter carries one token; the stream in and the reversed stream out
            // both carry EffectiveStreamLength, so a length of 5 gives 5 in and 5 out.
            return (nodeTerminal == StreamLengthParameterTerminal)
                ? 1u
                : EffectiveStreamLength;
        }

        public bool IsParameterTerminal(NodeTerminal terminal)
        {
            return terminal == StreamLengthParameterTerminal;
        }
        #endregion

    }
}
