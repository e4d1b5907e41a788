using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>
    /// A DSP disaggregate model element.
    /// </summary>
    public class Disaggregate : BaseNode, IDspNodeDfirGenerator, IMultipleRateNode, IAdornerOptions
    {
        private const string ElementName = "Disaggregate";
        private const string XTerminalId = "x";
        private const string OutputTerminalId = "stream";
        private const string OutputChunksParameterTerminalId = "output chunks";
        private static readonly SMPoint _xTerminalHotspot = TerminalHotspots.CreateInputTerminalHotspot();
        /// <summary>
        /// The output hotspot sits on the right edge at NodeWidth, and the parameter terminal
        /// hotspot is on the top edge.
        /// </summary>
        private static readonly SMPoint _outputTerminalHotspot = TerminalHotspots.CreateOutputTerminalHotspot(default(TerminalSize), NodeWidth, 0);

        private static readonly SMPoint _outputChunksParameterTerminalHotspot = TerminalHotspots.CreateTopTerminalHotspot(default(TerminalSize), 1);

        /// <summary>
        /// The default number of output elements produced by a Disaggregate node.
        /// </summary>
        private const uint DefaultOutputChunks = 2;

        private const string OutputChunksPropertyName = "OutputChunks";

        /// <summary>
        /// This is the default shown on the parameter terminal, and it should stay equal to
        /// DefaultOutputChunks (2). It is boxed as int to match the Int32 terminal type, not uint.
        /// </summary>
        private static readonly IDictionary<string, object> _terminalDefaultValues = new Dictionary<string, object>
        {
            { OutputChunksParameterTerminalId, 2 }
        };

        /// <summary>
        /// The configured number of output chunks.
        /// </summary>
        public static readonly PropertySymbol OutputChunksPropertySymbol = ExposeStaticProperty<Disaggregate>(
            OutputChunksPropertyName,
            obj => obj.ConfiguredOutputChunks, // getter
            (obj, value) => obj.ConfiguredOutputChunks = (uint)value, // setter
            PropertySerializers.UnsignedIntegerSerializer, // persister
            DefaultOutputChunks); // default value

        private readonly TransactedProperty<uint> _outputChunks;
        const float NodeWidth = 25;
        const float NodeHeight = 20;

        //! [DiagramElement]
        /// <summary>
        /// Parameterless construction is necessary for serialization
        /// and for many framework APIs
        /// </summary>
        protected Disaggregate()
        {
            XTerminal = new NodeTerminal(Direction.Input, PFTypes.Factory.MakeFixedPoint(true, 32, 0), XTerminalId);
            OutputTerminal = new NodeTerminal(Direction.Output, PFTypes.Factory.MakeFixedPoint(true, 16, 0), OutputTerminalId);
            // The parameter terminal is Int32, while ConfiguredOutputChunks is uint.
            OutputChunksParameterTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, OutputChunksParameterTerminalId);
            _outputChunks = new TransactedProperty<uint>(this, OutputChunksPropertyName, DefaultOutputChunks);
        }
        //! [DiagramElement]
        //! [Components]
        /// <summary>
        /// Get all the components (e.g. terminals) contained by this node.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                yield return XTerminal;
                yield return OutputChunksParameterTerminal;
                yield return OutputTerminal;
            }
        }
        //! [Components]

        /// <summary>
        /// Creates a new Disaggregate element based on the input parameter.
        /// This factory method is used by the document model persistence layer to deserialize
        /// XML into an actual element instance.
        /// </summary>
        /// <param name="elementCreateInfo">The element create information.</param>
        /// <returns>
        /// A new Disaggregate element.
        /// </returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.DspDiagram")]
        public static Disaggregate Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new Disaggregate();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// xml element name, same as what is specified in the schema.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.DspDiagram"); }
        }

        /// <inheritdoc />
        protected override IDictionary<string, object> TerminalDefaultValues
        {
            get { return _terminalDefaultValues; }
        }

        /// <summary>
        /// Gets or sets the configured number of output chunks.  This may be unused if the
        /// terminal is connected or the value may be overridden at edit/run-time.
        /// Use OutputChunks to get the actual value. 
        /// </summary>
        public uint ConfiguredOutputChunks
        {
            get { return _outputChunks.Value; }
            set
            {
                // Going through the transacted property makes the change part of the current
                // transaction.
                _outputChunks.Value = value;
            }
        }

        /// <summary>
        /// Gets the terminal of the data passing through this node.
        /// </summary>
        public NodeTerminal XTerminal
        {
            get;
        }

        /// <summary>
        /// Gets the terminal on this node from which the chunk elements are typically received.
        /// </summary>
        public NodeTerminal OutputTerminal
        {
            get;
        }

        /// <summary>
        /// Gets the terminal on this node which is the data type parameter, output chunks
        /// </summary>
        public NodeTerminal OutputChunksParameterTerminal { get; }

        /// <summary>
        /// Terminals are created without hotspots and get them here, together with the 25 by 20
        /// icon size.
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            Width = NodeWidth;
            Height = NodeHeight;
            XTerminal.Hotspot = _xTerminalHotspot;
            OutputTerminal.Hotspot = _outputTerminalHotspot;
            OutputChunksParameterTerminal.Hotspot = _outputChunksParameterTerminalHotspot;
        }
        /// <inheritdoc />
        public NationalInstruments.Dfir.Node CreateDfir(NationalInstruments.Dfir.Diagram owningDiagram)
        {
            // The DFIR node is created with the effective count, and OutputChunks is then set to
            // the configured count, so it receives both values.
            DisaggregateNode node = DisaggregateNode.Create(owningDiagram, EffectiveOutputChunks);
            node.OutputChunks = ConfiguredOutputChunks;
            DspDiagramDfirUtilities.InitializeActorAttributes(node, this);
            return node;
        }

        /// <inheritdoc />
        public UInt32 TokenCountForTerminal(NodeTerminal nodeTerminal)
        {
            //! [XferInfo]
            if (nodeTerminal.Direction == Direction.Input)
            {
                // Every input takes one token per firing, and that includes the output chunks
                // parameter. The stream output produces EffectiveOutputChunks tokens. Example:
                // with 3 chunks, each input token yields 3 output tokens.
                return 1;
            }
            // EffectiveOutputChunks asks ParameterPort for the upstream value on the parameter
            // terminal, passing ConfiguredOutputChunks as the fallback.
            return EffectiveOutputChunks;
            //! [XferInfo]
        }
        /// <summary>
        /// Gets the number of output chunks based on whether the OutputChunksParameterTerminal
        /// is connected or not.
        /// </summary>
        private uint EffectiveOutputChunks => ParameterPort.GetUpstreamParameterDisplayValue(OutputChunksParameterTerminal, ConfiguredOutputChunks);

        /// <inheritdoc />
        public bool IsParameterTerminal(NodeTerminal terminal)
        {
            // Only the output chunks terminal counts as a parameter. The x terminal carries data.
            return terminal == OutputChunksParameterTerminal;
        }
    }
}
