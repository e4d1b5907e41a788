namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Dfir;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
    using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
    using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
    using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
    using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;
    using Diagram = NationalInstruments.Dfir.Diagram;
    using Direction = NationalInstruments.SourceModel.Direction;
    using Node = NationalInstruments.Dfir.Node;

    /// <summary>
    /// StreamMaxAndMin node returns the maximum and minimum element in an input stream.
    /// </summary>
    public class StreamMaxAndMin : BaseNode, IMultipleRateNode, IDspNodeDfirGenerator
    {
        /// <summary>
        /// The name of the StreamMaxAndMin XML element.
        /// </summary>
        private const string ElementName = @"StreamMaxAndMin";

        /// <summary>
        /// The name of the stream terminal.
        /// </summary>
        private const string StreamTerminalId = @"stream";

        /// <summary>
        /// The name of the max value terminal.
        /// </summary>
        private const string MaxTerminalId = @"max value";

        /// <summary>
        /// The name of the min value terminal.
        /// </summary>
        private const string MinTerminalId = @"min value";

        /// <summary>
        /// The name of the max index terminal.
        /// </summary>
        private const string MaxIndexTerminalId = @"max index";

        /// <summary>
        /// The name of the min index terminal.
        /// </summary>
        private const string MinIndexTerminalId = @"min index";

        /// <summary>
        /// The name of the InputSampleCount property.
        /// </summary>
        private const string InputSampleCountPropertyName = @"InputSampleCount";

        /// <summary>
        /// The default stream length.
        /// </summary>
        public const uint DefaultInputSampleCount = 2;

        /// <summary>
        /// The static InputSampleCount symbol.
        /// </summary>
        public static readonly PropertySymbol InputSampleCountPropertySymbol = ExposeStaticProperty<StreamMaxAndMin>(InputSampleCountPropertyName, obj => obj.InputSampleCount, (obj, value) => obj.InputSampleCount = (uint)value, PropertySerializers.UnsignedIntegerSerializer, DefaultInputSampleCount);

        /// <summary>
        /// The max and min actor's input terminal.
        /// </summary>
        private readonly NodeTerminal _streamTerminal;

        /// <summary>
        /// The max and min actor's max output terminal.
        /// </summary>
        private readonly NodeTerminal _maxTerminal;

        /// <summary>
        /// The max and min actor's min output terminal.
        /// </summary>
        private readonly NodeTerminal _minTerminal;

        /// <summary>
        /// The max and min actor's max index output terminal.
        /// </summary>
        private readonly NodeTerminal _maxIndexTerminal;

        /// <summary>
        /// The max and min actor's min index output terminal.
        /// </summary>
        private readonly NodeTerminal _minIndexTerminal;

        /// <summary>
        /// The max and min actor's input sample count property.
        /// </summary>
        private readonly TransactedProperty<uint> _inputSampleCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamMaxAndMin"/> class.
        /// </summary>
        public StreamMaxAndMin()
        {
            // Values are Double and indices are UInt32. The stream and the two value outputs share
            // the element type.
            _streamTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, StreamTerminalId);
            _maxTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, MaxTerminalId);
            _minTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, MinTerminalId);
            _maxIndexTerminal = new NodeTerminal(Direction.Output, PFTypes.UInt32, MaxIndexTerminalId);
            _minIndexTerminal = new NodeTerminal(Direction.Output, PFTypes.UInt32, MinIndexTerminalId);

            // Starts at 2, the same default the property symbol reports.
            _inputSampleCount = new TransactedProperty<uint>(
                this,
                InputSampleCountPropertyName,
                DefaultInputSampleCount);
        }

        /// <summary>
        /// Gets the name of the xml element.
        /// </summary>
        /// <value>
        /// Name of the xml element.
        /// </value>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, NationalInstruments.Restricted.MultirateDiagram.Constants.DspDiagramDocument.Namespace); }
        }

        /// <summary>
        /// Creates a new instance; to be called by the PersistUtilParser.
        /// </summary>
        /// <param name="elementCreateInfo">All info for creating the class. Note: For new elements, pass <see cref="ElementCreateInfo.ForNew" />.</param>
        /// <returns>a new instance of the <see cref="StreamMaxAndMin"/> class.</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.Restricted.MultirateDiagram.Constants.DspDiagramDocument.Namespace)]
        public static StreamMaxAndMin Create(IElementCreateInfo elementCreateInfo)
        {
            var result = new StreamMaxAndMin();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Gets all the children of this node.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                // The stream input comes first, then the four outputs in this order.
                yield return _streamTerminal;
                yield return _maxTerminal;
                yield return _minTerminal;
                yield return _maxIndexTerminal;
                yield return _minIndexTerminal;
            }
        }

        /// <summary>
        /// Gets or sets the input sample count.
        /// </summary>
        public uint InputSampleCount
        {
            get { return _inputSampleCount.Value; }
            // The property symbol's setter also goes through here, so loaded values are coerced
            // the same way as edits.
            set { _inputSampleCount.Value = ModelHelpers.CoerceStreamLength(value); }
        }

        /// <summary>
        /// Gets the width of the icon.
        /// </summary>
        protected override float IconViewWidth
        {
            // The icon is a fixed 40 by 40.
            get { return 40; }
        }

        /// <summary>
        /// Gets the height of the icon.
        /// </summary>
        protected override float IconViewHeight
        {
            get { return 40; }
        }

        /// <summary>
        /// Creates a DFIR node for source actor.
        /// </summary>
        /// <param name="owningDiagram">The diagram in which the node is going to be created.</param>
        /// <returns>Reference to the created node.</returns>
        public Node CreateDfir(Diagram owningDiagram)
        {
            // The same sample count configures the DFIR node and both token counts passed to its
            // actor attributes.
            var node = StreamMaxAndMinNode.Create(owningDiagram, InputSampleCount);
            node.InitializeActorAttributes(this, (int)InputSampleCount, (int)InputSampleCount);
            return node;
        }

        /// <summary>
        /// Returns the token count of the referenced terminal with this data initializer connected to it.
        /// </summary>
        /// <param name="nodeTerminal">Terminal of the node this data initializer is connected to.</param>
        /// <returns>The token count of the referenced terminal.</returns>
        public uint TokenCountForTerminal(NodeTerminal nodeTerminal)
        {
            // The stream input takes InputSampleCount tokens, and each of the four outputs gives
            // one. For example, a count of 8 means 8 samples in and one max, min, max index and
            // min index out.
            if (nodeTerminal.Direction == Direction.Input)
            {
                return InputSampleCount;
            }
            else
            {
                return 1;
            }
        }
    }
}
