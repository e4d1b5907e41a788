using System;
using System.Collections.Generic;

using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;

using Node = NationalInstruments.SourceModel.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>
    /// Gathers several input samples into one output sample. Per firing the input terminal takes
    /// EffectiveInputChunks tokens, while the parameter and output terminals take one each.
    /// </summary>
    public class Aggregate : BaseNode, IDspNodeDfirGenerator, IMultipleRateNode, IAdornerOptions
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Aggregate()
        {
            // The input starts as signed 16-bit fixed point and the output as signed 32-bit fixed
            // point.
            InputTerminal = new NodeTerminal(Direction.Input, PFTypes.Factory.MakeFixedPoint(true, 16, 0), InputTerminalId);
            OutputTerminal = new NodeTerminal(Direction.Output, PFTypes.Factory.MakeFixedPoint(true, 32, 0), OutputTerminalId);
            InputChunksParameterTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, InputChunksParameterTerminalId);
            // DefaultInputChunks is 2, the same value _terminalDefaultValues gives the parameter
            // terminal, so an unwired terminal and a new node agree. The dictionary stores an int
            // 2, while this property is a uint.
            _inputChunks = new TransactedProperty<uint>(this, InputChunksPropertyName, DefaultInputChunks);
        }

        #region Serialization

        /// <summary>
        /// Element Name.
        /// </summary>
        private const string ElementName = "Aggregate";

        /// <summary>
        /// Accesses the parser factory method.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, Constants.DspDiagramDocument.Namespace)]
        public static Aggregate Create(IElementCreateInfo elementCreateInfo)
        {
            Aggregate aggregate = elementCreateInfo.Host.CreateInstance<Aggregate>();
            // Init reads the stored settings into the instance that the host created.
            aggregate.Init(elementCreateInfo);
            return aggregate;
        }

        /// <summary>
        /// Gets the XmlElementName for this element.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(Aggregate.ElementName, Constants.DspDiagramDocument.Namespace);
            }
        }
        #endregion
        #region Node Methods
        /// <summary>
        /// Gets a collection of child elements of this element
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                // Order is input, parameter, then output.
                yield return InputTerminal;
                yield return InputChunksParameterTerminal;
                yield return OutputTerminal;
            }
        }
   
        /// <summary>
        /// Gets or sets the default value for the parameter terminals defined by the specific Node type
        /// </summary>
        protected override IDictionary<string, object> TerminalDefaultValues { get { return _terminalDefaultValues; } }

        /// <summary>
        /// Sets the geometry of the layout displayed when the owning
        /// Node is zoomed out
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            // Keep these equal to NodeWidth and NodeHeight. The output hotspot is computed from
            // NodeWidth, so changing only one of them misplaces the output terminal.
            Width = 25;
            Height = 20;

            InputTerminal.Hotspot = _inputTerminalHotspot;
            OutputTerminal.Hotspot = _outputTerminalHotspot;
            InputChunksParameterTerminal.Hotspot = _inputChunksParameterTerminalHotspot;
        }
        #endregion
        #region Dfir Generation

        /// <summary>
        /// Creates the right node for the term
        /// </summary>
        /// <param name="owningDiagram">The owning diagram which will own the node</param>
        public NationalInstruments.Dfir.Node CreateDfir(NationalInstruments.Dfir.Diagram owningDiagram)
        {
            // The compiler node gets ConfiguredInputChunks, not the upstream-derived
            // EffectiveInputChunks that TokenCountForTerminal reports.
            AggregateNode aggregateNode = AggregateNode.Create(owningDiagram, ConfiguredInputChunks);
            DspDiagramDfirUtilities.InitializeActorAttributes(aggregateNode, this);
            return aggregateNode;
        }

        /// <summary>
        /// Gets token counts for given terminal.
        /// </summary>
        /// <param name="nodeTerminal">Terminal.</param>
        /// <returns>Token count</returns>
        public UInt32 TokenCountForTerminal(NodeTerminal nodeTerminal)
        {
            // Only the data input consumes more than one token. For example, with 2 input chunks,
            // two input samples produce one output sample. Every other terminal, including the
            // parameter terminal, reports 1.
            return nodeTerminal == InputTerminal ? EffectiveInputChunks : 1;
        }
        #endregion
        #region Terminals


        /// <summary>
        /// The number of input chunks as configured on the diagram.
        /// </summary>
        private uint EffectiveInputChunks
        {
            // Takes the display value from whatever is wired upstream of the parameter terminal,
            // with ConfiguredInputChunks supplied as the second argument. The result can therefore
            // differ from the configured value.
            get
            {
                //Note: No need to handle warning for variable assignment in multi-rate diagram because dataflow is analyzed a compile time. 
                return ParameterPort.GetUpstreamParameterDisplayValue(InputChunksParameterTerminal, ConfiguredInputChunks);
            }
        }

        /// <summary>
        /// Returns true if the given terminal is a parameter terminal.
        /// </summary>
        /// <param name="terminal">The terminal to check whether it is a parameter terminal.</param>
        public bool IsParameterTerminal(NodeTerminal terminal)
        {
            // The input-chunks terminal is the only parameter terminal on this node.
            return terminal == InputChunksParameterTerminal;
        }
        #endregion
        #region Properties


        /// <summary>
        /// Gets or configures the input chunks to aggregate.
        /// </summary>
        public uint ConfiguredInputChunks
        {
            get
            {
                return _inputChunks.Value;
            }
            set
            {
                // There is no range check here, so 0 is accepted. Values set through
                // InputChunksPropertySymbol are cast to uint before they arrive.
                _inputChunks.Value = value;
            }
        }

        #endregion

        /// <summary>
        /// The output hotspot below uses this width. It must match the Width set in
        /// SetIconViewGeometry.
        /// </summary>
        const float NodeWidth = 25;
        const float NodeHeight = 20;
        #region Hotpoint setup

        /// <summary>
        /// Hot spot location of the input terminal
        /// </summary>
        readonly static SMPoint _inputTerminalHotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Regular, 0);

        /// <summary>
        /// Hot spot location of the output terminal
        /// </summary>
        readonly static SMPoint _outputTerminalHotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Regular, NodeWidth, 0);

        /// <summary>
        /// Hot spot location of the input chunks parameter input terminal
        /// </summary>
        readonly static SMPoint _inputChunksParameterTerminalHotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Regular, 1);
        #endregion
        #region Terminal identifiers

        /// <summary>
        /// Input terminal identifier.
        /// </summary>
        private const string InputTerminalId = "stream";

        /// <summary>
        /// Output terminal identifier.
        /// </summary>
        private const string OutputTerminalId = "x";

        /// <summary>
        /// Input chunks parameter terminal identifier.
        /// </summary>
        private const string InputChunksParameterTerminalId = "input chunks";

        /// <summary>
        /// Default values of the parameter terminals.
        /// </summary>
        private static readonly IDictionary<string, object> _terminalDefaultValues = new Dictionary<string, object>
        {
            { InputChunksParameterTerminalId, 2 }
        };
        #endregion
        #region Term Index Terminal Properties

        /// <summary>
        /// Gets the input terminal
        /// </summary>
        public NodeTerminal InputTerminal { get; }

        /// <summary>
        /// Gets the input chunk terminal
        /// </summary>
        public NodeTerminal InputChunksParameterTerminal { get; }

        /// <summary>
        /// Gets the output terminal
        /// </summary>
        public NodeTerminal OutputTerminal { get; }

        #endregion
        #region Input Chunks

        /// <summary>
        /// Defines the input chunks parameter terminal mapping/binding
        /// to a PropertySymbol.
        /// </summary>
        public static readonly PropertySymbol InputChunksPropertySymbol =
           ExposeStaticProperty<Aggregate>(InputChunksPropertyName,
               obj => obj.ConfiguredInputChunks,
               (obj, value) => obj.ConfiguredInputChunks = (uint)value,
               PropertySerializers.UnsignedIntegerSerializer,
               DefaultInputChunks);

        /// <summary>
        /// Property name of the input chunks property.
        /// </summary>
        private const string InputChunksPropertyName = "InputChunks";

        /// <summary>
        /// Default value for input chunks.
        /// </summary>
        private const uint DefaultInputChunks = 2;

        /// <summary>
        /// Value of the input chunks parameter terminal.
        /// </summary>
        private readonly TransactedProperty<uint> _inputChunks;
        #endregion
    }
}
