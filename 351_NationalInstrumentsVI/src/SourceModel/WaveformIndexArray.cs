using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Direction = NationalInstruments.SourceModel.Direction;
using PluginNode = NationalInstruments.SourceModel.Node;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.SourceModel.Terminal;
namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Waveform overload of the IndexArray node: it takes a double analog waveform and an Int32
    /// index and puts out one double element.
    /// </summary>
    [ExportOverloadInformation("NI:IndexArray")]
    public class WaveformIndexArray : PluginNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// This constant is not read anywhere in this class. Terminal documentation keys are built
        /// inside CreateDocumentationForTerminal instead.
        /// </summary>
        private const string IndexTerminalDescription = "index";
        private const string ValueInTerminalDescription = "element";
        /// <summary>
        /// The waveform input keeps the identifier "array" so its terminal matches the array
        /// terminal of the node it overloads. CreateDocumentationForTerminal compares against this
        /// string.
        /// </summary>
        private const string WaveformInTerminalIdentifier = "array";
        private const string IndexTerminalIdentifier = "index";
        private const string ValueInTerminalIdentifier = "element";
        private readonly IReadOnlyList<NodeTerminal> _terminals;
        /// <summary>
        /// The same string serves as the XML element name and as the documentation resource key.
        /// Renaming it breaks loading of saved files and the help lookup.
        /// </summary>
        private const string ElementName = "WaveformIndexArray";
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
        /// <summary>
        /// The parser factory name has to equal ElementName, or saved nodes of this type will no
        /// longer deserialize.
        /// </summary>
        [XmlParserFactoryMethod("WaveformIndexArray", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static WaveformIndexArray Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is protected, so Create is the only way in from outside. It runs
            // Initialize right after construction, so every instance has its components inserted.
            var actor = new WaveformIndexArray();
            actor.Initialize(elementCreateInfo);
            return actor;
        }
        /// <summary>
        /// Exposes the fixed terminal set as a persisted property. Connections are saved against
        /// these terminals, so their count and identifiers must stay stable.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<WaveformIndexArray>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        /// <summary>
        /// Initializes a new instance of the WaveformIndexArray class with its element, waveform and index terminals.
        /// </summary>
        protected WaveformIndexArray()
        {
            // Order matters: the terminal accessors below read _terminals by index, with 0 the
            // element output, 1 the waveform and 2 the index. Reordering this list silently swaps
            // their meaning.
            NodeTerminal element = new NodeTerminal(Direction.Output, SolvaNia.Double, ValueInTerminalIdentifier);
            NodeTerminal waveform = new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, WaveformInTerminalIdentifier);
            NodeTerminal index = new NodeTerminal(Direction.Input, SolvaNia.Int32, IndexTerminalIdentifier);
            // The geometry is set here so the icon layout is ready before Initialize or EnsureView
            // runs.
            _terminals = ReadOnlyList.Create(element, waveform, index);
            SetIconViewGeometry();
        }
        private void SetIconViewGeometry()
        {
            // Indexes follow the _terminals order. In a 40 x 30 icon the waveform sits at the top
            // left (0,5), the index at the bottom left (0,25) and the element output at the right
            // edge (40,25).
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            Bounds = new SMRect(Left, Top, 40, 30);
            terminals[1].Hotspot = new SMPoint(0, 5);
            terminals[2].Hotspot = new SMPoint(0, 25);
            terminals[0].Hotspot = new SMPoint(40, 25);
        }
        public virtual Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The node has no settings, so nothing is copied onto the compiler node.
            return WaveformIndexArrayNode.Create(null);
        }
        /// <summary>
        /// Gets the out terminal that has the index element in the array.
        /// </summary>
        public NodeTerminal ValueOutTerminal => _terminals[0];
        /// <summary>
        /// Gets the terminal representing a Waveform input into the Node.
        /// </summary>        
        public NodeTerminal WaveformInTerminal => _terminals[1];
        /// <summary>
        /// Gets the in terminal that represents the index
        /// </summary>
        public NodeTerminal IndexInTerminal => _terminals[2];
        /// <summary>
        /// Enumerates the components associated with the WaveformIndexArray node.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;
        /// <summary>
        /// Helper function called after initializing the construction with Create(). 
        /// This function iterates through each PluginNode component and inserts each into the view.
        /// </summary>
        protected override void Initialize(IElementCreateInfo info)
        {
            // The base initialization must run before the components are inserted, so the node is
            // set up before each terminal is attached to the view.
            base.Initialize(info);
            foreach (var element in Components)
                OnComponentInserted(element);
        }
        /// <summary>
        /// Function is called to ensure that the correct view elements are present in the view model after 
        /// a transaction has committed.  
        /// </summary>
        /// <param name="hints"> List of hints that describe the transaction that took place before hand.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout. A change of bounds alone only moves the
            // outputs back to the right edge.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                    SetIconViewGeometry();
                else
                    ArrangeListView();
            }
            else if (hints.HasBoundsHint())
            {
                // Inputs keep their positions here. Only the output hotspots follow the new width.
                TerminalHotspots.ArrangeOutputsOnRight(this);
            }
        }
        /// <summary>
        /// Function returns the documentation for the WaveformIndexArray node.
        /// </summary>
        /// <returns>Documentation for the WaveformIndexArray node</returns>
        protected override IDocumentation CreateDocumentation()
        {
            return ResourceBasedDocumentation.Retrieve(Host, this, ElementName);
        }
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // The waveform input shares a generic waveform help entry with the other waveform
            // nodes.
            if (terminal.TerminalIdentifier == WaveformInTerminalIdentifier)
            {
                return ResourceBasedDocumentation.Retrieve(Host, this, "Waveform_waveform");
            }
            else
            {
                // Any terminal that is not the waveform is treated by direction: an input is taken
                // as the index and an output as the element. Adding another terminal would need
                // this mapping changed.
                string terminalName = terminal.Direction == Direction.Input ? "index" : "element";
                string documentationKey = "WaveformIndexArray_" + terminalName;
                return ResourceBasedDocumentation.Retrieve(Host, this, documentationKey);
            }
        }
    }
    /// <summary>
    /// Waveform overload of InRangeAndCoerce. It checks a waveform against double limits and puts
    /// out the coerced waveform together with a Boolean in-range flag.
    /// </summary>
    [ExportOverloadInformation("NI:InRangeAndCoerce")]
    public class WaveformInRangeAndCoerce : PluginNode, IIncludeHighLimitProperty, IIncludeLowLimitProperty, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The limit, value and output identifiers are also used as documentation key suffixes in
        /// the form "WaveformInRangeAndCoerce_&lt;identifier&gt;". Changing them means the matching
        /// help resources must change too.
        /// </summary>
        private const string UpperLimitTerminalIdentifier = "upper limit";
        private const string LowerLimitTerminalIdentifier = "lower limit";
        private const string ValueInTerminalIdentifier = "x";
        private const string CoercedValueTerminalIdentifier = "coerced(x)";
        private const string InRangeTerminalIdentifier = "In Range?";
        private readonly IReadOnlyList<NodeTerminal> _terminals;
        private const string ElementName = "WaveformInRangeAndCoerce";
        /// <summary>
        /// These field defaults, high excluded and low included, must match the defaults given to
        /// the property symbols below. Otherwise new nodes and nodes loaded without the attribute
        /// would disagree.
        /// </summary>
        private bool _includeHighLimit = false;
        private bool _includeLowLimit = true;
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
        [XmlParserFactoryMethod("WaveformInRangeAndCoerce", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static WaveformInRangeAndCoerce Create(IElementCreateInfo elementCreateInfo)
        {
            var actor = new WaveformInRangeAndCoerce();
            actor.Initialize(elementCreateInfo);
            return actor;
        }
        protected WaveformInRangeAndCoerce()
        {
            NodeTerminal inRange = new NodeTerminal(Direction.Output, SolvaNia.Boolean, InRangeTerminalIdentifier);
            NodeTerminal coerced = new NodeTerminal(Direction.Output, SolvaNia.DoubleAnalogWaveform, CoercedValueTerminalIdentifier);
            NodeTerminal low = new NodeTerminal(Direction.Input, SolvaNia.Double, LowerLimitTerminalIdentifier);
            NodeTerminal waveform = new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, ValueInTerminalIdentifier);
            NodeTerminal high = new NodeTerminal(Direction.Input, SolvaNia.Double, UpperLimitTerminalIdentifier);
            // Accessor indexes depend on this order: 0 in-range, 1 coerced, 2 low, 3 waveform, 4
            // high.
            _terminals = ReadOnlyList.Create(inRange, coerced, low, waveform, high);
            SetIconViewGeometry();
        }
        private void SetIconViewGeometry()
        {
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The icon is 30 wide and 40 tall. Outputs sit on the right edge, with coerced at y=5
            // and in-range at y=25. Inputs sit on the left, high at the top (5), waveform in the
            // middle (20) and low at the bottom (35).
            Bounds = new SMRect(Left, Top, 30, 40);
            terminals[0].Hotspot = new SMPoint(30, 25);
            terminals[1].Hotspot = new SMPoint(30, 5);
            terminals[2].Hotspot = new SMPoint(0, 35);
            terminals[3].Hotspot = new SMPoint(0, 20);
            terminals[4].Hotspot = new SMPoint(0, 5);
        }
        /// <summary>
        /// Exposes the fixed terminal set as a persisted property. Connections are saved against
        /// these terminals.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<WaveformInRangeAndCoerce>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        /// <summary>
        /// Gets and sets the inclusivity of the high limit when performing the InRange operation.
        /// When set to true, will return true when the limit is equal to the high limit.(values inside of the limit inclusive of the limit)
        /// </summary>
        public bool IncludeHighLimit
        {
            get
            {
                return _includeHighLimit;
            }
            set
            {
                // The old value is captured before the field is assigned, so undo can restore it
                // through the lambda below.
                var oldValue = _includeHighLimit;
                _includeHighLimit = value;
                // The change is enlisted as semantic, so undo/redo runs through the transaction
                // system and the change counts as a real model change.
                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    nameof(IncludeHighLimit),
                    oldValue,
                    _includeHighLimit,
                    (boolValue, reason) =>
                    {
                        _includeHighLimit = boolValue;
                    },
                    TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets and sets the inclusivity of the low limit when performing the InRange operation.
        /// When set to true, will return true when the limit is equal to the low limit.(values inside of the limit inclusive of the limit)
        /// </summary>
        public bool IncludeLowLimit
        {
            get
            {
                return _includeLowLimit;
            }
            set
            {
                var oldValue = _includeLowLimit;
                _includeLowLimit = value;
                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    nameof(IncludeLowLimit),
                    oldValue,
                    _includeLowLimit,
                    (boolValue, reason) =>
                    {
                        _includeLowLimit = boolValue;
                    },
                    TransactionHints.Semantic);
            }
        }
        /// <summary>
        /// The last argument is the default value and must match the field initializer (false). It
        /// is likely used when deciding whether to write the setting or what to assume when it is
        /// absent.
        /// </summary>
        public static readonly PropertySymbol IncludeHighLimitPropertySymbol = Element.ExposeStaticProperty<WaveformInRangeAndCoerce>(
           nameof(IncludeHighLimit),
           obj => obj.IncludeHighLimit,
           (obj, value) => obj.IncludeHighLimit = (bool)value,
           PropertySerializers.BooleanSerializer,
           false);

        /// <summary>
        /// The default here is true, matching _includeLowLimit.
        /// </summary>
        public static readonly PropertySymbol IncludeLowLimitPropertySymbol = Element.ExposeStaticProperty<WaveformInRangeAndCoerce>(
           nameof(IncludeLowLimit),
           obj => obj.IncludeLowLimit,
           (obj, value) => obj.IncludeLowLimit = (bool)value,
           PropertySerializers.BooleanSerializer,
           true);
        /// <summary>
        /// Copies the inclusivity flags onto any destination that supports them. Destinations that
        /// do not support them are skipped without error.
        /// </summary>
        public override void TransferProperties(Content destination, PropertyTransferOptions options)
        {
            base.TransferProperties(destination, options);

            if (destination is IIncludeHighLimitProperty isIncludeHighLimitProperty)
                isIncludeHighLimitProperty.IncludeHighLimit = IncludeHighLimit;

            if (destination is IIncludeLowLimitProperty isIncludeLowLimitProperty)
                isIncludeLowLimitProperty.IncludeLowLimit = IncludeLowLimit;
        }

        public virtual Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Both inclusivity flags are copied onto the compiler node. Without them the generated
            // code would use that node's own defaults.
            WaveformInRangeAndCoerceNode node = WaveformInRangeAndCoerceNode.Create(null);
            node.IncludeHigh = IncludeHighLimit;
            node.IncludeLow = IncludeLowLimit;

            return node;
        }

        /// <summary>
        /// Gets the output terminal representing whether or not the input value is within the range. 
        /// </summary>
        public NodeTerminal IsInRangeTerminal => _terminals[0];

        /// <summary>
        /// Gets the output terminal representing the coerced input value.
        /// </summary>
        public NodeTerminal WaveformOutTerminal => _terminals[1];

        /// <summary>
        /// Gets the input terminal representing the lower limit.
        /// </summary>
        public NodeTerminal LowerLimitTerminal => _terminals[2];

        /// <summary>
        /// Gets the input terminal representing the value to check against the limits.
        /// </summary>
        public NodeTerminal WaveformInTerminal => _terminals[3];

        /// <summary>
        /// Gets the input terminal representing the upper limit.
        /// </summary>
        public NodeTerminal UpperLimitTerminal => _terminals[4];


        /// <summary>
        /// Enumerates the components associated with the WaveformInRangeAndCoerce node.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;


        /// <summary>
        /// Function is called to ensure that the correct view elements are present in the view model after 
        /// a transaction has committed.  
        /// </summary>
        /// <param name="hints"> List of hints that describe the transaction that took place before hand.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout. A change of bounds alone only moves the
            // outputs back to the right edge.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                    SetIconViewGeometry();
                else
                    ArrangeListView();
            }
            else if (hints.HasBoundsHint())
            {
                TerminalHotspots.ArrangeOutputsOnRight(this);
            }
        }

        /// <summary>
        /// Function returns the documentation for the InRangeAndCoerce node.
        /// </summary>
        /// <returns>Documentation for the WaveformInRangeAndCoerce node</returns>
        protected override IDocumentation CreateDocumentation()
        {
            return ResourceBasedDocumentation.Retrieve(Host, this, ElementName);
        }
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // The waveform input uses the shared waveform help entry. Every other terminal gets a
            // key made from ElementName plus its identifier, for example
            // "WaveformInRangeAndCoerce_upper limit".
            if (terminal.TerminalIdentifier == ValueInTerminalIdentifier)
            {
                return ResourceBasedDocumentation.Retrieve(Host, this, "Waveform_waveform");
            }
            return ResourceBasedDocumentation.Retrieve(Host, this, $"{ElementName}_{terminal.TerminalIdentifier}");
        }
    }
}
