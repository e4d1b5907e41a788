namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.Core;
    using System.Collections.Generic;
    
    using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using IElement = NationalInstruments.SourceModel.Element;
using DataType = NationalInstruments.DataTypes.PFTypes;
    /// <summary>
    /// Selects a subset of elements from the middle of a fixed-length signal stream.
    /// </summary>
    public class StreamSubsetBase : BaseNode, IMultipleRateNode, IAdornerOptions
    {
    #region Declarations

        /// <summary>
        /// One element by default; this is also the token count for every terminal except the
        /// stream input.
        /// </summary>
        private const uint DefaultStreamSize = 1u;


        private const string StreamInputTerminalId = "stream";
        private const string IndexTerminalId = "index";
        private const string InputSizeParameterTerminalId = "input size";
        private const string InputCountPropertyName = "InputCount";

        private const float NodeWidth = 30f;
        private const float NodeHeight = 30f;

        /// <summary>
        /// The minimum input terminal index is 2 for stream subset nodes, because the stream and index terminals
        /// occupy the first two slots.
        /// </summary>
        protected const uint InputTerminalStartIndex = 2u;
        
        /// <summary>
        /// The minimum output terminal index is 1 for stream subset nodes, because the "stream subset" terminal
        /// occupies the first (top) slot.
        /// </summary>
        protected const uint OutputTerminalStartIndex = 1u;

        /// <summary>
        /// The minimum top terminal index is 2 for stream subset nodes, because the "input size" terminal
        /// occupies the first slot.
        /// </summary>
        protected const uint TopTerminalStartIndex = 2u;
        
        /// <summary>Property symbol for InputCount property.</summary>
        public static readonly PropertySymbol InputCountPropertySymbol = ExposeStaticProperty<StreamSubsetBase>(
            InputCountPropertyName,
            obj => obj.ConfiguredInputCount,
            (obj, value) => obj.ConfiguredInputCount = (uint)value,
            PropertySerializers.UnsignedIntegerSerializer,
            DefaultStreamSize);

        /// <summary>
        /// Stream and index use the larger terminal size, in input slots 0 and 1.
        /// </summary>
        static readonly SMPoint _streamInputTerminalHotspot =
            TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Larger, 0);
        static readonly SMPoint _indexTerminalHotspot =
            TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Larger, 1);
        /// <summary>
        /// Evaluates to slot 1; derived nodes place their top terminals from TopTerminalStartIndex
        /// onward.
        /// </summary>
        static readonly SMPoint _inputSizeParameterTerminalHotspot =
            // Input size terminal sits on the top of the node, first slot
            TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Default, TopTerminalStartIndex - 1);

        /// <summary>
        /// Boxed as int because the "input size" terminal is typed Int32.
        /// </summary>
        private static readonly IDictionary<string, object> _terminalDefaultValues = new Dictionary<string, object>
        {
            { InputSizeParameterTerminalId, (int)DefaultStreamSize }
        };
        private readonly TransactedProperty<uint> _inputSize;

    #endregion



    #region Constructors

        /// <summary>
        /// Creates a new instance of StreamSubsetBase.
        /// </summary>
        public StreamSubsetBase()
        {
            StreamInputTerminal = new NodeTerminal(Direction.Input, DataType.Int16, StreamInputTerminalId);
            IndexTerminal = new NodeTerminal(Direction.Input, DataType.UInt32, IndexTerminalId);
            InputSizeParameterTerminal = new NodeTerminal(Direction.Input, DataType.Int32, InputSizeParameterTerminalId);
            // The initial value skips ModelHelpers.CoerceStreamLength.
            _inputSize = new TransactedProperty<uint>(this, InputCountPropertyName, DefaultStreamSize);

       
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
                // The same static instance is returned to every node; derived classes copy it
                // instead of adding to it.
                return _terminalDefaultValues;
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
                // Derived nodes yield these three first and then append their own terminals.
                yield return StreamInputTerminal;
                yield return IndexTerminal;
                yield return InputSizeParameterTerminal;

            }
        }
    #endregion

    #region StreamSubset Terminals/Properties

        /// <summary>
        /// The stream terminal.
        /// </summary>
        public NodeTerminal StreamInputTerminal { get; }

        /// <summary>
        /// The index in the subset
        /// </summary>
        public NodeTerminal IndexTerminal { get; }

        /// <summary>
        /// The size of the input stream.
        /// </summary>
        protected NodeTerminal InputSizeParameterTerminal { get; }
                
        /// <summary>
        /// Configured length of the input stream.
        /// </summary>
        public virtual uint ConfiguredInputCount
        {
            get
            {
                return _inputSize.Value;
            }

            set
            {
                // Every stored length passes through CoerceStreamLength; the StreamSubset override
                // depends on reading back the coerced value.
                _inputSize.Value = ModelHelpers.CoerceStreamLength(value);
            }
        }

    #endregion

    #region BaseNode

        protected override void SetIconViewGeometry()
        {
            // Width must be set here before a derived class asks for ElementTerminalHotspot.
            Width = NodeWidth;
            Height = NodeHeight;

            StreamInputTerminal.Hotspot = _streamInputTerminalHotspot;
            IndexTerminal.Hotspot = _indexTerminalHotspot;
            InputSizeParameterTerminal.Hotspot = _inputSizeParameterTerminalHotspot;
        }

    #endregion

    #region Geometry Helpers
        protected SMPoint ElementTerminalHotspot
        {
            get
            {
                // Unlike the static hotspots, this one is recomputed on each read from the current
                // Width, in output slot 0.
                return TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Larger, Width, 0);
            }
        }
    #endregion

    #region IMultipleRateNode

        /// <summary>
        /// Returns the number of tokens which pass through the given terminal of
        /// this node.
        /// </summary>
        /// <param name="nodeTerminal">The terminal of this node.</param>
        /// <returns>The number of tokens associated with this node terminal.</returns>
        public virtual uint TokenCountForTerminal(NodeTerminal nodeTerminal)
        {
            // The stream input carries EffectiveInputSize tokens and everything else carries one;
            // with input size 8, the stream takes 8 and the index takes 1.
            return (nodeTerminal == StreamInputTerminal)
                ? EffectiveInputSize
                : DefaultStreamSize;
        }

        /// <summary>
        /// This length of the subset stream of the node,
        /// which may be determined by upstream parameters.
        /// </summary>
        protected uint EffectiveInputSize
        {
            get
            {
                return ParameterPort.GetUpstreamParameterDisplayValue(
                    InputSizeParameterTerminal,
                    ConfiguredInputCount);
            }
        }
        public virtual bool IsParameterTerminal(NodeTerminal terminal)
        {
            // Only "input size" is a parameter terminal at this level.
            return terminal == InputSizeParameterTerminal;
        }
    #endregion
    }
}
