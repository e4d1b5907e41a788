using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using static NationalInstruments.SourceModel.Element;
using static NationalInstruments.SourceModel.Persistence.PropertySerializers;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// TimestampSubtract class.
    /// </summary>
    [ExportOverloadInformation("NI:Subtract")]
    public sealed class TimestampSubtract : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        private readonly IReadOnlyList<NodeTerminal> _terminals;
        private const string XTerminalId = "x";
        private const string YTerminalId = "y";
        private const string ResultTerminalId = "x-y";
        private const string ElementName = "TimestampSubtract";

        /// <inheritdoc /> 
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static TimestampSubtract Create(IElementCreateInfo elementCreateInfo)
        {
            var primitive = new TimestampSubtract();
            primitive.Initialize(elementCreateInfo);
            return primitive;
        }
        /// <summary>
        /// TimestampSubtract constructor.
        /// </summary>
        private TimestampSubtract()
        {
            var yTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.Double, YTerminalId);
            var xTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.Timestamp, XTerminalId);
            var resultTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, SolvaNia.Timestamp, ResultTerminalId);
            // The array order is the contract: index 0 is the output, 1 is y and 2 is x.
            // OutputTerminal, YTerminal, XTerminal and the hotspot code all read by position, so
            // reordering this array silently swaps operands.
            _terminals = System.Array.AsReadOnly(new[] { resultTerminal, yTerminal, xTerminal });
            SetIconViewGeometry();
        }
        /// <summary>
        /// SetIconViewGeometry
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Left and Top are kept so that re-laying out the icon resizes the node without moving
            // it.
            Bounds = new SMRect(Left, Top, 30, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Output sits on the right edge at half height (30 of 30 wide, 15 of 30 tall). Inputs
            // sit on the left edge, with x above y, matching the x-y reading order.
            terminals[0].Hotspot = new SMPoint(30, 15);
            terminals[1].Hotspot = new SMPoint(0, 20);
            terminals[2].Hotspot = new SMPoint(0, 5);
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Terminal representing the <c>out</c> operand of <c>x-y</c> equation.
        /// </summary>
        public NodeTerminal OutputTerminal => _terminals[0];

        /// <summary>
        /// Terminal representing the <c>y</c> operand of <c>x-y</c> equation.
        /// </summary>
        public NodeTerminal YTerminal => _terminals[1];

        /// <summary>
        /// Terminal representing the <c>x</c> operand of <c>x-y</c> equation.
        /// </summary>
        public NodeTerminal XTerminal => _terminals[2];

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            // The terminals are built in the constructor, before the node has creation info. Each
            // one is announced here after base initialization so the node's host sees them as
            // inserted components.
            foreach (var terminal in Components)
            {
                OnComponentInserted(terminal);
            }
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change re-lays out the whole node for the chosen view. A bounds change
            // only re-aligns the outputs to the new right edge.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.None)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                TerminalHotspots.ArrangeOutputsOnRight(this);
            }
        }

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler node is the same for every instance, because this node has no
            // configurable state that would need to flow into it.
            return TimestampSubtractPrimitive.Create(null);
        }

        /// <summary>
        /// Symbol which identifies the property of this Element that enables other entities (ex: Compliance rule,
        /// Editor action, Search rule et cetera.) to determine if this Element is TimestampSubtract.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = NationalInstruments.SourceModel.Node.ExposeFixedNodeTerminalsProperty<TimestampSubtract>(NodeTerminalsConnectedFixedReferenceSerializer);

    }

    /// <summary>
    /// Represents a set of terminals that display the date and time as a cluster to the block diagram
    /// from the timestamp in the TIMESTAMP IN.
    /// </summary>
    public class TimestampToDateAndTime : Primitive
    {
        /// <summary>
        /// ElementName
        /// </summary>
        private const string ElementName = "TimestampToDateAndTime";
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private TimestampToDateAndTime()
        {
            // The output is typed as Void, so its data type is not fixed by this constructor.
            var dateTimeOutTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.SolvaNia.Void, "date time rec");
            var utcTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.SolvaNia.Boolean, "to UTC (F)");  
            var timestampInTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.SolvaNia.Timestamp, "time stamp");
            // The order here is output, "to UTC", then timestamp. The three properties below and
            // the hotspots read by index 0, 1 and 2 in that order.
            _terminals = System.Array.AsReadOnly(new[] { dateTimeOutTerminal, utcTerminal, timestampInTerminal });
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets terminal which is labelled as 'date time rec' on the block diagram. Has an outgoing direction.
        /// </summary>
        public NodeTerminal DateTimeClusterOutTerminal => _terminals[0];

        /// <summary>
        /// Gets terminal which is labelled as 'to UTC' on the block diagram.  Has an incoming direction.
        /// </summary>
        public NodeTerminal UseUtcTerminal => _terminals[1];

        /// <summary>
        /// Gets the terminal labelled 'time stamp' on the block diagram and is used to specify what Timestamp the conversion will occur on.
        /// Has an incoming direction.
        /// </summary>
        public NodeTerminal TimestampInTerminal => _terminals[2];

        /// <summary>
        /// Gets components that make up this Node. Each component represents some aspect of the Node.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Gets the XML element name associated with any instance of this Node.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Factory method to create a new TimestampToDateAndTime instance.
        /// </summary>
        /// <param name="elementCreateInfo">Element creation info.</param>
        /// <returns>The new TimestampToDateAndTime instance.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static TimestampToDateAndTime Create(IElementCreateInfo elementCreateInfo)
        {
            var primitive = new TimestampToDateAndTime();
            primitive.Initialize(elementCreateInfo);
            return primitive;
        }

        /// <summary>
        /// acceptVisitor
        /// </summary>
        /// <param name="visitor">visitor</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that know this node type get a dedicated callback. Any other visitor falls
            // back to the generic element handling.
            if (visitor is IVirtualInstrumentVisitor viVisitor)
            {
                viVisitor.VisitTimestampToDateAndTime(this);
                return;
            }
            base.AcceptVisitor(visitor);
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.None)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // This icon is 35 wide, so the output hotspot uses x = 35 to stay on the right edge.
            Bounds = new SMRect(Left, Top, 35, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output is placed near the top (y = 5), level with the timestamp input, not at
            // mid-height.
            terminals[0].Hotspot = new SMPoint(35, 5);
            terminals[1].Hotspot = new SMPoint(0, 20);
            terminals[2].Hotspot = new SMPoint(0, 5);
        }
    }

    /// <summary>
    /// TimestampToDoublePrecisionFloat class.
    /// </summary>
    [ExportOverloadInformation("NI:ToDoublePrecisionFloat")]
    public sealed class TimestampToDoublePrecisionFloat : TimestampToNumericOperation, IDfirBuilderNodeProvider
    {
        private const string ElementName = "TimestampToDoublePrecisionFloat";

        private TimestampToDoublePrecisionFloat()
            : base(ElementName, SolvaNia.Double, "double precision float")
        {
        }

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static TimestampToDoublePrecisionFloat Create(IElementCreateInfo elementCreateInfo)
        {
            var primitive = new TimestampToDoublePrecisionFloat();
            primitive.Initialize(elementCreateInfo);
            return primitive;
        }

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return TimestampToDoublePrecisionFloatPrimitive.Create(null);
        }
    }

    /// <summary>
    /// TimestampToNumericOperation class.
    /// </summary>    
    public abstract class TimestampToNumericOperation : NationalInstruments.SourceModel.Node
    {
        private readonly string _elementName;
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// TimestampToNumericOperation constructor.
        /// </summary>
        /// <param name="elementName"></param>
        /// <param name="outputType"></param>
        /// <param name="outputTerminalIdentifier"></param>
        protected TimestampToNumericOperation(string elementName, ValriTor outputType, string outputTerminalIdentifier)
        {
            // The element name comes from the derived class, so one base class serves several
            // persisted element names.
            _elementName = elementName;
            var outputTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, outputType, outputTerminalIdentifier);
            // The input terminal is identified as "number" but carries a Timestamp. Saved diagrams
            // and terminal documentation refer to it by this identifier.
            var inputTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.Timestamp, "number");
            // Output first, input second. OutputTerminal and InputTerminal index by this position.
            _terminals = System.Array.AsReadOnly(new[] { outputTerminal, inputTerminal });
            SetIconViewGeometry();
        }

        /// <summary>
        /// Get Number components.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Terminal representing the 'output' terminal.
        /// </summary>
        public NodeTerminal OutputTerminal => _terminals[0];

        /// <summary>
        /// Terminal representing the 'number' terminal.
        /// </summary>
        public NodeTerminal InputTerminal => _terminals[1];

        /// <summary>
        /// Xml element name.
        /// </summary>
        public override XName XmlElementName => XName.Get(_elementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Initialize.
        /// </summary>
        /// <param name="info">information</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            foreach (var terminal in Components)
            {
                OnComponentInserted(terminal);
            }
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.None)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // This is a short, flat icon (30 by 10). Both hotspots sit on the vertical midpoint, y
            // = 5.
            Bounds = new SMRect(Left, Top, 30, 10);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30, 5);
            // The input hotspot sits 3 units in from the left edge, not on it.
            terminals[1].Hotspot = new SMPoint(3, 5);
        }
    }

    [ExportOverloadInformation("NI:ToSigned32BitInteger")]
    /// <summary>
    /// TimestampToSigned32BitInteger class.
    /// </summary>
    public sealed class TimestampToSigned32BitInteger : TimestampToNumericOperation, IDfirBuilderNodeProvider
    {
        private const string ElementName = "TimestampToSigned32BitInteger";

        private TimestampToSigned32BitInteger()
            : base(ElementName, SolvaNia.Int32, "32bit integer")
        {
        }

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static TimestampToSigned32BitInteger Create(IElementCreateInfo elementCreateInfo)
        {
            var primitive = new TimestampToSigned32BitInteger();
            primitive.Initialize(elementCreateInfo);
            return primitive;
        }

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return TimestampToSigned32BitIntegerPrimitive.Create(null);
        }
    }

    [ExportOverloadInformation("NI:ToSigned64BitInteger")]
    /// <summary>
    /// TimestampToSigned64BitInteger class.
    /// </summary>
    public sealed class TimestampToSigned64BitInteger : TimestampToNumericOperation, IDfirBuilderNodeProvider
    {
        private const string ElementName = "TimestampToSigned64BitInteger";

        private TimestampToSigned64BitInteger()
            : base(ElementName, SolvaNia.Int64, "64bit integer")
        {
        }

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static TimestampToSigned64BitInteger Create(IElementCreateInfo elementCreateInfo)
        {
            var primitive = new TimestampToSigned64BitInteger();
            primitive.Initialize(elementCreateInfo);
            return primitive;
        }

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return TimestampToSigned64BitIntegerPrimitive.Create(null);
        }
    }


    /// <summary>
    /// TimestampToUnsigned32BitInteger class.
    /// </summary>
    [ExportOverloadInformation("NI:ToUnsigned32BitInteger")]
    public sealed class TimestampToUnsigned32BitInteger : TimestampToNumericOperation, IDfirBuilderNodeProvider
    {
        private const string ElementName = "TimestampToUnsigned32BitInteger";

        private TimestampToUnsigned32BitInteger()
            : base(ElementName, SolvaNia.UInt32, "unsigned 32bit integer")
        {
        }

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static TimestampToUnsigned32BitInteger Create(IElementCreateInfo elementCreateInfo)
        {
            var primitive = new TimestampToUnsigned32BitInteger();
            primitive.Initialize(elementCreateInfo);
            return primitive;
        }

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return TimestampToUnsigned32BitIntegerPrimitive.Create(null);
        }
    }

    /// <summary>
    /// TimestampToUnsigned64BitInteger class.
    /// </summary>
    [ExportOverloadInformation("NI:ToUnsigned64BitInteger")]
    public sealed class TimestampToUnsigned64BitInteger : TimestampToNumericOperation, IDfirBuilderNodeProvider
    {
        private const string ElementName = "TimestampToUnsigned64BitInteger";

        private TimestampToUnsigned64BitInteger()
            : base(ElementName, SolvaNia.UInt64, "unsigned 64bit integer")
        {
        }

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static TimestampToUnsigned64BitInteger Create(IElementCreateInfo elementCreateInfo)
        {
            var primitive = new TimestampToUnsigned64BitInteger();
            primitive.Initialize(elementCreateInfo);
            return primitive;
        }

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return TimestampToUnsigned64BitIntegerPrimitive.Create(null);
        }
    }

    /// <summary>
    /// TimestampUnaryOperation class.
    /// </summary>    
    public abstract class TimestampUnaryOperation : NationalInstruments.SourceModel.Node
    {
        private readonly string _elementName;
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// TimestampUnaryOperation constructor.
        /// </summary>
        /// <param name="elementName"></param>
        /// <param name="inputTerminalIdentifier"></param>
        /// <param name="outputTerminalIdentifier"></param>
        protected TimestampUnaryOperation(string elementName, string inputTerminalIdentifier,string outputTerminalIdentifier)
        {
            _elementName = elementName;
            var outputTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, SolvaNia.Timestamp, outputTerminalIdentifier);
            var inputTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.Timestamp, inputTerminalIdentifier);
            // Output first, input second, as in the other node bases. The properties index by this
            // position.
            _terminals = System.Array.AsReadOnly(new[] { outputTerminal, inputTerminal });
            SetIconViewGeometry();
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Terminal representing the 'out' terminal.
        /// </summary>
        public NodeTerminal OutputTerminal => _terminals[0];

        /// <summary>
        /// Terminal representing the 'x' terminal.
        /// </summary>
        public NodeTerminal InputTerminal => _terminals[1];

        /// <summary>
        /// Xml element name.
        /// </summary>
        public override XName XmlElementName => XName.Get(_elementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Initialize.
        /// </summary>
        /// <param name="info">information</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            foreach (var terminal in Components)
            {
                OnComponentInserted(terminal);
            }
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.None)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 30, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The input and output face each other at the same height (y = 15 on a 30-tall icon).
            terminals[0].Hotspot = new SMPoint(30, 15);
            terminals[1].Hotspot = new SMPoint(0, 15);
        }
    }

    /// <summary>
    /// An abstract base class for all timing primitives.
    /// </summary>
    public abstract class TimingOperation : NationalInstruments.SourceModel.Node
    {
        /// <summary>
        /// Default value for the TimingUnit property.
        /// </summary>
        public const TimingUnit DefaultUnits = TimingUnit.Milliseconds;

        /// <summary>
        /// Default value for the TimingCounterSize property.
        /// </summary>
        public const TimingCounterSize DefaultCounterSize = TimingCounterSize.ThirtyTwoBit;

        #region Private Data

        private TimingUnit _units = DefaultUnits;
        private const string OutputTerminalIdentifier = "timer value";
        private TimingCounterSize _counterSize = DefaultCounterSize;

        #endregion

        /// <summary>
        /// Initializes a new instance of the TimingOperation class.
        /// </summary>
        protected TimingOperation()
        {
        }

        /// <summary>
        /// Creates the output terminals declared by primitive.
        /// </summary>
        protected NodeTerminal CreateOutputTerminal()
        {
            // The output is created as UInt32 regardless of CounterSize.
            return new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, SolvaNia.UInt32, OutputTerminalIdentifier);
        }

        #region Properties

        /// <summary>
        /// TIMING units represented in block diagram.
        /// </summary>
        public TimingUnit Units
        {
            get { return _units; }
            set
            {
                // Assigning the current value is a no-op, so no undo entry is recorded.
                if (_units != value)
                {
                    TimingUnit oldValue = _units;
                    _units = value;
                    // The field is updated first and then enlisted with the old and new values.
                    // The callback writes the field directly rather than through the setter, so
                    // undo and redo do not enlist a second entry.
                    TransactionRecruiter.EnlistPropertyItem(this, "Units", oldValue, value,
                        (v, h) => _units = v, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Indicates the available range of values for the counter.
        /// </summary>
        public TimingCounterSize CounterSize
        {
            get
            {
                return _counterSize;
            }
            set
            {
                if (_counterSize != value)
                {
                    TimingCounterSize oldSize = _counterSize;
                    _counterSize = value;
                    // Same pattern as Units: the callback bypasses the setter to avoid
                    // re-enlisting during undo or redo.
                    TransactionRecruiter.EnlistPropertyItem(this, "CounterSize", oldSize, value,
                        (v, h) => _counterSize = v, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets the output data terminal.
        /// </summary>
        public NodeTerminal OutputTerminal => NodeTerminals.First();

        #endregion

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.None)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets bounds and hotspots
        /// </summary>
        protected virtual void SetIconViewGeometry()
        {
            // Derived classes that override this with extra terminals must still place the output.
            // The base puts it on the right edge at half height of a 40 by 40 icon.
            Bounds = new SMRect(Left, Top, 40, 40);

            OutputTerminal.Hotspot = new SMPoint(40, 20);
        }

        /// <summary>
        /// Gets the specific kind of this node.
        /// </summary>
        public override string SpecificKind => $"{base.SpecificKind}.{Units}";

        /// <inheritdoc />
        protected override IDocumentation CreateDocumentation()
        {
            // The documentation key combines the resource base name with the unit, for example
            // "<base>_Milliseconds". A separate entry is therefore needed for each unit.
            string nodeKey = $"{ResourceBasedDocumentation.GetResourceBaseName(this)}_{Units.ToString()}";
            var documentation = ResourceBasedDocumentation.Retrieve(Host, this, nodeKey);
            documentation = AugmentFromLabel(documentation);
            return documentation;
        }

        /// <summary>
        /// Creates documentation for the terminal.
        /// </summary>
        /// <param name="terminal">Terminal for which documentation is required.</param>
        /// <returns>Documentation for the terminal.</returns>
        public override IDocumentation CreateDocumentationForTerminal(NationalInstruments.SourceModel.Terminal terminal)
        {
            // The terminal key adds the terminal identifier after the unit, for example
            // "<base>_Milliseconds_timer value".
            string terminalKey = $"{ResourceBasedDocumentation.GetResourceBaseName(this)}_{Units}_{terminal.TerminalIdentifier}";
            return ResourceBasedDocumentation.RetrieveForTerminal(Host, this, terminalKey);
        }

        /// <inheritdoc />
        public override void TransferProperties(Content destination, PropertyTransferOptions options)
        {
            base.TransferProperties(destination, options);

            TimingOperation other = destination as TimingOperation;
            // CounterSize is copied only when the destination is also a timing node and its units
            // differ from this node's. When the units match, the destination keeps its own counter
            // size.
            if (other != null && Units != other.Units)
            {
                other.CounterSize = CounterSize;
            }
        }

        /// <summary>
        /// Symbol which identifies the property of this Element that enables other entities (ex: Compliance rule,
        /// Editor action, Search rule et cetera.) to determine if this Element is TimingOperation.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = NationalInstruments.SourceModel.Node.ExposeFixedNodeTerminalsProperty<TimingOperation>(NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Symbol which identifies the property of this Element that enables other entities (ex: Compliance rule,
        /// Editor action, Search rule et cetera.) to determine if this Element has the Units property.
        /// </summary>
        public static readonly PropertySymbol UnitsProperty = ExposeStaticProperty<TimingOperation>(
                "Units",
                node => node.Units,
                (node, value) => node.Units = (TimingUnit)value,
                CreateEnumSerializer<TimingUnit>(), DefaultUnits);

        /// <summary>
        /// Symbol which identifies the property of this Element that enables other entities (ex: Compliance rule,
        /// Editor action, Search rule et cetera.) to determine if this Element has the CounterSize property.
        /// </summary>
        public static readonly PropertySymbol CounterSizeProperty = ExposeStaticProperty<TimingOperation>(
                "CounterSize",
                node => node.CounterSize,
                (node, value) => node.CounterSize = (TimingCounterSize)value,
                CreateEnumSerializer<TimingCounterSize>(), DefaultCounterSize);
    }
}
