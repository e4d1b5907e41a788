namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.Core;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    
    using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
    using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
    
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using Dfir = NationalInstruments.Dfir;
    
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using Constants = NationalInstruments.Restricted.MultirateDiagram.Constants;
using IElement = NationalInstruments.SourceModel.Element;
using DataType = NationalInstruments.DataTypes.PFTypes;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
    /// <summary>
    /// Selects a subset of elements from a fixed-length signal stream.
    /// </summary>
    public class StreamSubset : StreamSubsetBase, IDspNodeDfirGenerator
    {

    #region Declarations

        /// <summary>
        /// One element by default; the same value seeds the "output size" terminal default, so the
        /// property and an unwired terminal start out agreeing.
        /// </summary>
        private const uint DefaultOutputSize = 1u;
        private const string ElementName = "StreamSubset";
        private const string StreamSubsetTerminalId = "stream subset";
        private const string OutputSizeParameterTerminalId = "output size";
        private const string OutputCountPropertyName = "OutputCount";

        /// <summary>Property symbol for ConfiguredLengthOfSubset property.</summary>
        public static readonly PropertySymbol OutputCountPropertySymbol =
            ExposeStaticProperty<StreamSubset>(OutputCountPropertyName,
            obj => obj.ConfiguredLengthOfSubset,
            (obj, value) => obj.ConfiguredLengthOfSubset = (uint)value,
            PropertySerializers.UnsignedIntegerSerializer,
            DefaultOutputSize);

        /// <summary>
        /// Second top slot, because the base class puts "input size" in slot 1
        /// (TopTerminalStartIndex - 1).
        /// </summary>
        private static readonly SMPoint _outputSizeParameterTerminalHotspot =
            // Output size terminal sits on the top of the node, second slot
            TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Default, 2);
        
        /// <summary>
        /// Boxed as int rather than uint because the "output size" terminal is typed Int32.
        /// </summary>
        private static readonly IDictionary<string, object> _parameterTerminalDefaultValues = new Dictionary<string, object>
        {
            { OutputSizeParameterTerminalId, (int)DefaultOutputSize }
        };

        private readonly TransactedProperty<uint> _lengthOfSubset;

    #endregion

    #region Constructors

        /// <summary>
        /// Creates a new instance of StreamSubset.
        /// </summary>
        public StreamSubset()
        {
            OutputSizeParameterTerminal = new NodeTerminal(Direction.Input, DataType.Int32, OutputSizeParameterTerminalId);
            StreamSubsetTerminal = new NodeTerminal(Direction.Output, DataType.Int16, StreamSubsetTerminalId);
            // The initial value goes straight into the property and skips the range check in the
            // ConfiguredLengthOfSubset setter.
            _lengthOfSubset = new TransactedProperty<uint>(this, OutputCountPropertyName, DefaultOutputSize);
        

            
        }

    #endregion

    #region Xml Parse

        /// <summary>Element factory method for StreamSubset.</summary>
        [XmlParserFactoryMethod(ElementName, Constants.DspDiagramDocument.Namespace)]
        public static IElement CreateStreamSubset(IElementCreateInfo elementCreateInfo)
        {
            StreamSubset streamSubset = new StreamSubset();
            streamSubset.Init(elementCreateInfo);
            return streamSubset;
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
                // A new dictionary is built on every read, and ToDictionary throws on a duplicate
                // key, so terminal ids here must never repeat one from the base class.
                return _parameterTerminalDefaultValues.Concat(base.TerminalDefaultValues)
                    .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
            }
        }

    #endregion

    #region Components

        /// <summary>
        /// Gets the constituent elements of this element.
        /// </summary>
        /// <value>The constituent elements of this element.</value>
        public override IEnumerable<IElement> Components
        {
            get
            {
                foreach (IElement component in base.Components)
                {
                    yield return component;
                }

                // Base terminals come first (stream, index, input size), then this node's own two
                // terminals.
                yield return OutputSizeParameterTerminal;
                yield return StreamSubsetTerminal;
            }
        }

    #endregion

    #region StreamSubsetNode Terminals

        NodeTerminal OutputSizeParameterTerminal { get; }

        /// <summary>
        /// The subset of the elements in the stream.
        /// </summary>
        public NodeTerminal StreamSubsetTerminal { get; }

        public override uint ConfiguredInputCount
        {
            get
            {
                return base.ConfiguredInputCount;
            }
            set
            {
                base.ConfiguredInputCount = value;
                // Keeps the subset no longer than the stream. For example, with input 8 and subset
                // 6, setting input to 4 pulls the subset down to 4. It reads back the coerced
                // input count, not the raw value.
                CoerceLengthOfSubset();
            }
        }

        void CoerceLengthOfSubset()
        {
            if (ConfiguredLengthOfSubset > ConfiguredInputCount)
            {
                ConfiguredLengthOfSubset = ConfiguredInputCount;
            }
        }

        /// <summary>
        /// Configured length of the output stream.
        /// </summary>
        public virtual uint ConfiguredLengthOfSubset
        {
            get
            {
                return _lengthOfSubset.Value;
            }
            set
            {
                // Zero, or a length larger than the current input count, is ignored without an
                // error, and the previous length stays.
                if (value > 0 &&
                    value <= ConfiguredInputCount)
                {
                    _lengthOfSubset.Value = value;
                }
            }
        }

    #endregion

    #region BaseNode

        protected override void SetIconViewGeometry()
        {
            base.SetIconViewGeometry();
            // The base call must run first, because ElementTerminalHotspot is computed from the
            // Width that the base call sets.
            StreamSubsetTerminal.Hotspot = ElementTerminalHotspot;

            OutputSizeParameterTerminal.Hotspot = _outputSizeParameterTerminalHotspot;
        }
    #endregion
        
    #region IDspNodeDfirGenerator

        // This method does not cause transactions.
        /// <summary>
        /// Creates a new StreamSubsetNode using the given diagram.
        /// </summary>
        /// <param name="owningDiagram">The Dfir diagram.</param>
        /// <returns>The new StreamSubsetNode.</returns>
        public Dfir.Node CreateDfir(Dfir.Diagram owningDiagram)
        {
            // Builds from the configured lengths, not the effective ones that a wired parameter
            // may supply.
            StreamSubsetNode streamSubsetNode = StreamSubsetNode.Create(owningDiagram, ConfiguredInputCount, ConfiguredLengthOfSubset);
            DspDiagramDfirUtilities.InitializeActorAttributes(streamSubsetNode, this);
            return streamSubsetNode;
        }

        /// <summary>
        /// Returns the number of tokens which pass through the given terminal of
        /// this node.
        /// </summary>
        /// <param name="nodeTerminal">The terminal of this node.</param>
        /// <returns>The number of tokens associated with this node terminal.</returns>
        public override uint TokenCountForTerminal(NodeTerminal nodeTerminal)
        {
            // Only the subset output has its own count; stream, index and input size fall through
            // to the base rules.
            return (nodeTerminal == StreamSubsetTerminal)
                ? EffectiveLengthOfSubset
                : base.TokenCountForTerminal(nodeTerminal);
        }

        /// <summary>
        /// This length of the output stream of the StreamSubsetNode,
        /// which may be determined by upstream parameters.
        /// </summary>
        uint EffectiveLengthOfSubset
        {
            get
            {
                // This can differ from ConfiguredLengthOfSubset when an upstream parameter drives
                // "output size", so token counts use this value.
                return ParameterPort.GetUpstreamParameterDisplayValue(
                    OutputSizeParameterTerminal,
                    ConfiguredLengthOfSubset);
            }
        }

        public override bool IsParameterTerminal(NodeTerminal terminal)
        {
            // Both "output size" and the inherited "input size" count as parameter terminals.
            return terminal == OutputSizeParameterTerminal || base.IsParameterTerminal(terminal);
        }
    #endregion
    }
}
