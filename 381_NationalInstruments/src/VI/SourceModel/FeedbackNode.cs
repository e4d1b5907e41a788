using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using System.Globalization;
using System.Text;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Compiler;
using NationalInstruments.VI.CommonModel;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Emits a value that is an approximation of its input.
    /// </summary>
    public class FeedbackNode : GrowNode, IDfirBuilderNodeProvider
    {
        #region fields & properties

        /// <summary>
        /// Node Width.
        /// </summary>
        public const float NodeWidth = 30f;

        /// <summary>
        /// Node Height. The height may be changed if EnableTerminalVisible is changed.
        /// </summary>
        public float NodeHeight { get; set; }

        /// <summary>
        /// The constructor sets these backing fields directly and bypasses the setters, so no
        /// transaction items are enlisted and no hotspot switch runs during construction.
        /// </summary>
        private ArrowDirection _arrowDirection;

        /// <summary>
        /// The current arrow direction.
        /// </summary>
        public ArrowDirection ArrowDirection
        {
            get
            {
                return _arrowDirection;
            }
            set
            {
                if (_arrowDirection != value)
                {
                    // This must run before the field changes, because SwitchDirection reads the
                    // old direction and applies the hotspots for the opposite one. Going from Left
                    // to Right applies the R hotspot set.
                    SwitchDirection();
                    ArrowDirection oldValue = _arrowDirection;
                    _arrowDirection = value;
                    // The old and new values are both enlisted so the change can be undone as one
                    // semantic transaction item.
                    TransactionRecruiter.EnlistPropertyItem(this, "ArrowDirection", oldValue, _arrowDirection, (c, _) => _arrowDirection = c, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// The initializer type of the initializer terminal.
        /// </summary>
        /// <remarks>The initializer type "OnFirstCall" cannot be changed.</remarks>
        public InitializerType InitializerType
        {
            get
            {
                // This is always OnFirstCall: there is no setter, and the property symbol's setter
                // ignores any value written.
                return InitializerType.OnFirstCall;
            }
        }

        private bool _enableTerminalVisible;

        /// <summary>
        /// Whether or not the Enable terminal is visible.
        /// If this terminal is not visible, then before compilation we will add a value source
        /// that always equals to true to the Enable terminal.
        /// </summary>
        public bool EnableTerminalVisible
        {
            get
            {
                return _enableTerminalVisible;
            }
            set
            {
                if (_enableTerminalVisible != value)
                {
                    bool oldValue = _enableTerminalVisible;
                    // The field changes first because SwitchEnableTerminalVisibility reads
                    // EnableTerminalVisible to decide whether to add or remove the terminal.
                    _enableTerminalVisible = value;
                    SwitchEnableTerminalVisibility();
                    TransactionRecruiter.EnlistPropertyItem(this, "EnableTerminalVisible", oldValue, _enableTerminalVisible, (c, _) => _enableTerminalVisible = c, TransactionHints.Semantic);
                }
            }
        }

        private int _delayCount;

        /// <summary>
        /// The current delay count.
        /// </summary>
        public int DelayCount
        {
            get
            {
                return _delayCount;
            }
            set
            {
                if (_delayCount != value)
                {
                    int oldValue = _delayCount;
                    _delayCount = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "DelayCount", oldValue, _delayCount, (c, _) => _delayCount = c, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// The three value terminals all start as Int32; TransferProperties copies their actual
        /// types to a destination node.
        /// </summary>
        private readonly NodeTerminal _inputTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "input");

        /// <summary>
        /// Gets the 'input' terminal.
        /// </summary>
        public Terminal InputTerminal
        {
            get
            {
                return _inputTerminal;
            }
        }

        private readonly NodeTerminal _outputTerminal = new NodeTerminal(Direction.Output, PFTypes.Int32, "output");

        /// <summary>
        /// Gets the 'output' terminal.
        /// </summary>
        public Terminal OutputTerminal
        {
            get
            {
                return _outputTerminal;
            }
        }

        /// <summary>
        /// The type of this terminal is what DataType reports and what BuildDfirNode hands to the
        /// compiled node.
        /// </summary>
        private readonly NodeTerminal _initializerTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "initial value") { Usage = TerminalUsage.InitialValue };

        /// <summary>
        /// Gets the 'initial value' terminal.
        /// </summary>
        public Terminal InitializerTerminal
        {
            get
            {
                return _initializerTerminal;
            }
        }

        /// <summary>
        /// This same instance is added or removed as a component whenever EnableTerminalVisible
        /// flips, so it keeps its settings while hidden.
        /// </summary>
        private readonly NodeTerminal _enableTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "enable?");

        /// <summary>
        /// Gets the 'enable?' terminal.
        /// This terminal is optional.
        /// </summary>
        public Terminal EnableTerminal
        {
            get
            {
                return _enableTerminal;
            }
        }

        /// <summary>
        /// Gets the data type of the node.
        /// This equals to the InitializerTerminal's data type.
        /// </summary>
        public ValriTor DataType
        {
            get
            {
                return InitializerTerminal.DataType;
            }
        }

        // This node element has no declared fixed terminals. This is because
        // the terminals on it are dynamic in the sense that they do not have
        // a fixed identifier or fixed position.

        private const string ElementName = "FeedbackNode";
        /// <inheritdoc />
        public override System.Xml.Linq.XName XmlElementName => System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        #endregion

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static FeedbackNode Create( IElementCreateInfo elementCreateInfo )
        {
            // Init runs after construction, so the create info is applied to a node whose
            // terminals and hotspots already exist.
            var compileTimePrimitive = new FeedbackNode();
            compileTimePrimitive.Init( elementCreateInfo );

            return compileTimePrimitive;
        }

        #region cons and dstor

        private FeedbackNode()
        {
            // These starting values match the defaults declared on the property symbols further
            // down: Left, enable terminal visible, delay 1. Keep both in step.
            _arrowDirection = VI.SourceModel.ArrowDirection.Left;
            _enableTerminalVisible = true;
            _delayCount = 1;
            // The following statement is needed so that when the default node (in ENVTools) is dropped, its size should be FeedbackNode.NodeWidth x FeedbackNode.NodaWidth.
            NodeHeight = NodeWidth;
            // The terminals are added before SetIconViewGeometry, which assigns hotspots to all
            // four of them.
            AddTerminal(_inputTerminal);
            AddTerminal(_outputTerminal);
            AddTerminal(_initializerTerminal);
            AddTerminal(_enableTerminal);

            SetIconViewGeometry();
        }

        #endregion cons and dstor

        #region initialization and geometry

        /// <inheritdoc />
        protected override void Init( IElementCreateInfo info )
        {
            base.Init( info );
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint lays out the whole node again, while a bounds hint only re-pins
            // existing hotspots after a resize.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    // After the list layout, a left-pointing node keeps its input on the right
                    // edge and its output on the left, mirroring the icon layout.
                    ArrangeListView();
                    if (ArrowDirection == ArrowDirection.Left)
                    {
                        InputTerminal.Hotspot = new Core.SMPoint(Width, InputTerminal.Hotspot.Y);
                        OutputTerminal.Hotspot = new Core.SMPoint(0, OutputTerminal.Hotspot.Y);
                    }
                }
            }
            else if (hints.HasBoundsHint())
            {
                if (Template == ViewElementTemplate.Block)
                {
                    // In the block view, terminals with X greater than 0 sit on the right edge, so
                    // a resize moves them to the new Width; terminals at X = 0 stay on the left.
                    foreach (NodeTerminal terminal in Terminals.OfType<NodeTerminal>())
                    {
                        if (terminal.Hotspot.X > 0)
                        {
                            terminal.Hotspot = new Core.SMPoint(Width, terminal.Hotspot.Y);
                        }
                    }
                }
                // A left-pointing node keeps its output on the left edge whatever the resize did.
                if (ArrowDirection == ArrowDirection.Left)
                {
                    OutputTerminal.Hotspot = new Core.SMPoint(0, OutputTerminal.Hotspot.Y);
                }
                // Change the height in Icon views.
                if (Template == ViewElementTemplate.Icon)
                {
                    // The icon height is forced back to NodeHeight, which is 30 with the enable
                    // terminal and 20 without, so a resize cannot change it.
                    Height = NodeHeight;
                }
            }
        }

        private void SetIconViewGeometry()
        {
            // NodeHeight must be current before this line; with the enable terminal hidden the
            // icon is 30 by 20.
            Bounds = new Core.SMRect(Left, Top, NodeWidth, NodeHeight);
            if (ArrowDirection == ArrowDirection.Left)
            {
                // initializer terminal is not mirrored
                _inputTerminal.Hotspot = _rightTerminalHotspotL;
                _outputTerminal.Hotspot = _leftTerminalHotspotL;
                _enableTerminal.Hotspot = _enableTerminalHotspotL;
            }
            else
            {
                _inputTerminal.Hotspot = _leftTerminalHotspotR;
                _outputTerminal.Hotspot = _rightTerminalHotspotR;
                _enableTerminal.Hotspot = _enableTerminalHotspotR;
            }

            // This is set outside the branch because the initializer sits centered on top in both
            // directions.
            _initializerTerminal.Hotspot = _initializerTerminalHotspot;
        }

        #endregion

        #region element methods

        /// <inheritdoc />
        protected override IDocumentation CreateDocumentation()
        {
            Documentation doc = new Documentation(base.CreateDocumentation());
            // The key takes a form like "FeedbackNode.Left.WithEnable" or
            // "FeedbackNode.Right.NoEnable", giving one entry per direction and enable
            // combination.
            string key = string.Format("FeedbackNode.{0}.{1}Enable", this.ArrowDirection, _enableTerminalVisible ? "With" : "No");
            doc.InstanceName = StaticDocumentation.Retrieve(this, key).Name;
            return doc;
        }

        /// <inheritdoc />
        public override string SpecificKind
        {
            get
            {
                StringBuilder retval = new StringBuilder(base.SpecificKind);
                // This appends a suffix such as ".Right.NoEnable" to the base kind, so each
                // direction and enable combination is a distinct kind.
                retval.AppendFormat(CultureInfo.CurrentCulture, ".{0}.{1}", ArrowDirection, _enableTerminalVisible ? "WithEnable" : "NoEnable");
                return retval.ToString();
            }
        }

        /// <inheritdoc />
        public override void TransferProperties(Content destination, PropertyTransferOptions options)
        {
            base.TransferProperties(destination, options);
            // Only a FeedbackNode destination receives the delay count and terminal types; any
            // other destination gets just the base transfer.
            FeedbackNode destinationNode = destination as FeedbackNode;
            if (destinationNode != null)
            {
                // Note the InitialValueSettings is not required here because it only should
                // be transferred from the InitializerTerminal to the FeedbackNode.
                destinationNode.DelayCount = DelayCount;
                // The enable terminal's type is not copied here.
                destinationNode.InputTerminal.DataType = InputTerminal.DataType;
                destinationNode.InitializerTerminal.DataType = InitializerTerminal.DataType;
                destinationNode.OutputTerminal.DataType = OutputTerminal.DataType;
            }
        }
        #endregion

        #region helper methods

        private void SwitchDirection()
        {
            // This is called from the ArrowDirection setter before the field changes, so the
            // branch tests the old direction and applies the hotspots for the new one.
            if (ArrowDirection == ArrowDirection.Left)
            {
                _inputTerminal.Hotspot = _leftTerminalHotspotR;
                _outputTerminal.Hotspot = _rightTerminalHotspotR;
                _enableTerminal.Hotspot = _enableTerminalHotspotR;
            }
            else
            {
                _inputTerminal.Hotspot = _rightTerminalHotspotL;
                _outputTerminal.Hotspot = _leftTerminalHotspotL;
                _enableTerminal.Hotspot = _enableTerminalHotspotL;
            }
        }

        private void SwitchEnableTerminalVisibility()
        {
            if (EnableTerminalVisible)
            {
                // NodeHeight changes here but Bounds does not; the new height is applied by
                // SetIconViewGeometry or by a bounds hint in the Icon view.
                AddComponent(_enableTerminal);
                NodeHeight = NodeWidth;
            }
            else
            {
                RemoveComponent(_enableTerminal);
                NodeHeight = 20f;
            }
        }

        /// <summary>
        /// The L suffix marks the set used when the arrow points left, and R the set used when it
        /// points right; the leading word names the side of the node.
        /// </summary>
        private static readonly Core.SMPoint _rightTerminalHotspotL = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Medium, 0, 24, 5);
        private static readonly Core.SMPoint _leftTerminalHotspotL = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Medium, 30, 0, -30f, 5);

        private static readonly Core.SMPoint _leftTerminalHotspotR = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Medium, 0, 6, 5);
        private static readonly Core.SMPoint _rightTerminalHotspotR = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Medium, 30, 0, 0, 5);

        private static readonly Core.SMPoint _enableTerminalHotspotR = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Medium, 1, 0, 10);
        private static readonly Core.SMPoint _enableTerminalHotspotL = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Medium, 1, 30, 10);

        /// <summary>
        /// The initializer hotspot is centered along the top of a node 30 wide, matching NodeWidth.
        /// </summary>
        private static readonly Core.SMPoint _initializerTerminalHotspot = TerminalHotspots.CreateSingleCenteredTopTerminalHotspot(30);

        #endregion

        /// <summary>
        /// Whether node terminals have been persisted in the order they
        /// are declared in DeclaredNodeTerminalsProperty.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<FeedbackNode>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);


        /// <summary>
        /// This is a static symbol that accesses the Arrow Direction property.
        /// The property specifies if the feedback node is left-aligned or
        /// right-aligned.
        /// <list>
        /// <listheader>Serialization</listheader>
        /// <item>
        /// This property does not have a special implementation for TransferTo.
        /// </item>
        /// <item>
        /// This property does not have a special implementation for TransferFrom.
        /// </item>
        /// </list>
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol ArrowDirectionPropertySymbol = Element.ExposeStaticProperty<FeedbackNode>(
            "ArrowDirection",
            obj => obj.ArrowDirection,
            (obj, value) => obj.ArrowDirection = (ArrowDirection)value,
            PropertySerializers.CreateEnumSerializer<ArrowDirection>(),
            VI.SourceModel.ArrowDirection.Left);

        /// <summary>
        /// This is a static symbol that accesses the InitializerType property.
        /// The property defines the initializer type of this FeedbackNode.
        /// Initializer type "OnFirstCall" cannot be persisted, thus no serializer is provided for it.
        /// <list>
        /// <listheader>Serialization</listheader>
        /// <item>
        /// This property does not have a special implementation for TransferTo.
        /// </item>
        /// <item>
        /// This property does not have a special implementation for TransferFrom.
        /// </item>
        /// </list>
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol InitializerTypePropertySymbol = Element.ExposeStaticProperty<FeedbackNode>(
            "InitializerType",
            obj => obj.InitializerType,
            (obj, value) => { },
            PropertySerializers.NullSerializer,
            InitializerType.OnFirstCall);

        /// <summary>
        /// This is a static symbol that accesses the EnableTerminalVisible property.
        /// The property specifies if the Enable? terminal of the FeedbackNode visible.
        /// <list>
        /// <listheader>Serialization</listheader>
        /// <item>
        /// This property does not have a special implementation for TransferTo.
        /// </item>
        /// <item>
        /// This property does not have a special implementation for TransferFrom.
        /// </item>
        /// </list>
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol EnableTerminalVisiblePropertySymbol = Element.ExposeStaticProperty<FeedbackNode>(
            "EnableTerminalVisible",
            obj => obj.EnableTerminalVisible,
            (obj, value) => obj.EnableTerminalVisible = (bool)value,
            PropertySerializers.BooleanSerializer,
            true);

        /// <summary>
        /// This is a static symbol that accesses the DelayCount property.
        /// The property specifies the delay count of the FeedbackNode's output. 
        /// This property defines how many times the input pulse is routed from
        /// the FeedbackNode's input to its output before emerging.
        /// <list>
        /// <listheader>Serialization</listheader>
        /// <item>
        /// This property does not have a special implementation for TransferTo.
        /// </item>
        /// <item>
        /// This property does not have a special implementation for TransferFrom.
        /// </item>
        /// </list>
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol DelayCountPropertySymbol = Element.ExposeStaticProperty<FeedbackNode>(
            "DelayCount",
            obj => obj.DelayCount,
            (obj, value) => obj.DelayCount = (int)value,
            PropertySerializers.IntegerSerializer,
            1);

        #region IDfirBuilderNodeProvider

        /// <inheritdoc cref="IDfirBuilderNodeProvider" />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // DataType comes from the initializer terminal, so the initial value's type sets the
            // compiled node's type; arrow direction does not reach the compiled node.
            return new FeedbackNodeDfirImplementation(null, terminalInfo, InitializerType, EnableTerminalVisible, DelayCount, DataType);
        }

        #endregion
    }
}
