/*
 * Defines three diagram nodes for the VI source model. Exponential and ExponentialMinus1 are
 * one-input, one-output primitives whose component set is a fixed two-terminal list, output first,
 * laid out as a 30 by 30 icon. FeedbackNode owns four terminals and keeps three settings: arrow
 * direction, enable-terminal visibility and delay count. Changes to these settings are enlisted in
 * the current transaction. They drive terminal hotspots, node height, documentation names and the
 * kind string, and the settings and initializer data type are passed into a Dfir.FeedbackNode when
 * the compiler asks the node to build itself. Each class pairs an XML element name with a parser
 * factory and routes VI-aware visitors to its own visit method.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.CommonModel;
using Direction = NationalInstruments.SourceModel.Direction;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

namespace NationalInstruments.VI.SourceModel
{
    public class Exponential : Primitive
    {
        private const string ElementName = "Exponential";

        /// <summary>
        /// Fixed at construction with the output at index 0 and the input at index 1;
        /// OutputTerminal, InputTerminal and SetIconViewGeometry all rely on that order.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private Exponential()
        {
            NodeTerminal output = new NodeTerminal(Direction.Output, SolvaNia.Double, "exp(x)");
            NodeTerminal input = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
            _terminals = ReadOnlyList.Create(output, input);
            // Geometry is set here so a new node already has icon bounds and hotspots before any
            // EnsureView call.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the output node terminal.
        /// </summary>
        public NodeTerminal OutputTerminal
        {
            get { return _terminals[0]; }
        }

        /// <summary>
        /// Gets the input node terminal.
        /// </summary>
        public NodeTerminal InputTerminal
        {
            get { return _terminals[1]; }
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            // Overriding Components with the fixed list means the node's children are exactly
            // these two terminals.
            get { return _terminals; }
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Create an Exponential.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns> The exponential.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static Exponential Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new Exponential();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // VI-aware visitors get VisitExponential and the base dispatch is skipped; other
            // visitors use the base implementation.
            var vielementVisitor = visitor as IVirtualInstrumentVisitor;
            if (vielementVisitor != null)
            {
                vielementVisitor.VisitExponential(this);
                return;
            }
            base.AcceptVisitor(visitor);
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout for the new template. A bounds-only
            // change merely realigns outputs, and a call with neither hint leaves the layout
            // untouched.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else
            {
                if (hints.HasBoundsHint())
                {
                    ArrangeListViewOutputs();
                }
            }
        }

        private void SetIconViewGeometry()
        {
            // Keeps the current top-left corner and forces a 30 by 30 icon. The output sits at
            // (30, 5) on the right edge and the input at (0, 5) on the left edge.
            Bounds = new SMRect(Left, Top, 30, 30);
            NodeTerminal[] terminal = _terminals.OfType<NodeTerminal>().ToArray();
            terminal[0].Hotspot = new SMPoint(30, 5);
            terminal[1].Hotspot = new SMPoint(0, 5);
        }
    }
    public class ExponentialMinus1 : Primitive
    {
        private const string ElementName = "ExponentialMinus1";

        /// <summary>
        /// Same layout rule as in Exponential: output at index 0, input at index 1.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private ExponentialMinus1()
        {
            NodeTerminal output = new NodeTerminal(Direction.Output, SolvaNia.Double, "exp(x) -1");
            NodeTerminal input = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
            _terminals = ReadOnlyList.Create(output, input);
            // Applies icon geometry at construction, as Exponential does.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the output node terminal.
        /// </summary>
        public NodeTerminal OutputTerminal
        {
            get { return _terminals[0]; }
        }

        /// <summary>
        /// Gets the input node terminal.
        /// </summary>
        public NodeTerminal InputTerminal
        {
            get { return _terminals[1]; }
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Create an ExponentialMinus1.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns> The exponentialMinus1.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ExponentialMinus1 Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new ExponentialMinus1();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // VI-aware visitors get VisitExponentialMinus1; all others go to the base dispatch.
            var vielementVisitor = visitor as IVirtualInstrumentVisitor;
            if (vielementVisitor != null)
            {
                vielementVisitor.VisitExponentialMinus1(this);
                return;
            }
            base.AcceptVisitor(visitor);
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // Template hints pick icon or list layout; a bounds-only hint realigns list outputs,
            // and no hint does nothing.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else
            {
                if (hints.HasBoundsHint())
                {
                    ArrangeListViewOutputs();
                }
            }
        }

        private void SetIconViewGeometry()
        {
            // Same 30 by 30 icon as Exponential: output hotspot on the right edge at (30, 5),
            // input on the left edge at (0, 5).
            Bounds = new SMRect(Left, Top, 30, 30);
            NodeTerminal[] terminal = _terminals.OfType<NodeTerminal>().ToArray();
            terminal[0].Hotspot = new SMPoint(30, 5);
            terminal[1].Hotspot = new SMPoint(0, 5);
        }
    }
    public class FeedbackNode : GrowNode, IDfirBuilderNodeProvider
    {
        private ArrowDirection _arrowDirection;
        private bool _enableTerminalVisible;
        /// <summary>
        /// No range check is applied anywhere in this class, so any int, including zero or a
        /// negative value, is stored and passed to the Dfir node.
        /// </summary>
        private int _delayCount;

        private readonly NodeTerminal _inputTerminal;
        private readonly NodeTerminal _outputTerminal;
        private readonly NodeTerminal _initializerTerminal;
        private readonly NodeTerminal _enableTerminal;

        private const string ElementName = "FeedbackNode";

        /// <summary>
        /// The width of the node in icon view.
        /// </summary>
        public const float NodeWidth = 30;
        /// <summary>
        /// Is 30 (NodeWidth) while the enable terminal is shown and 20 while it is hidden, and
        /// supplies the icon height in SetIconViewGeometry and EnsureView.
        /// </summary>
        public float NodeHeight { get; set; }

        /// <summary>
        /// Hotspots ending in L are the ones SetIconViewGeometry uses when the arrow points left,
        /// and those ending in R when it does not: a left arrow places the input near the right
        /// side and the output on the left.
        /// </summary>
        private static readonly SMPoint _rightTerminalHotspotL = TerminalHotspots.CreateInputTerminalHotspot(left: NodeWidth - 6);
        private static readonly SMPoint _leftTerminalHotspotL = TerminalHotspots.CreateOutputTerminalHotspot(top: NodeWidth, left: -NodeWidth);
        private static readonly SMPoint _leftTerminalHotspotR = TerminalHotspots.CreateInputTerminalHotspot(left: 6);
        private static readonly SMPoint _rightTerminalHotspotR = TerminalHotspots.CreateOutputTerminalHotspot(top: NodeWidth);

        private static readonly SMPoint _enableTerminalHotspotR = TerminalHotspots.CreateInputTerminalHotspot(index: 1, top: 10);
        private static readonly SMPoint _enableTerminalHotspotL = TerminalHotspots.CreateInputTerminalHotspot(index: 1, left: NodeWidth, top: 10);
        /// <summary>
        /// The initializer hotspot does not depend on arrow direction and is applied in both
        /// branches of SetIconViewGeometry.
        /// </summary>
        private static readonly SMPoint _initializerTerminalHotspot = TerminalHotspots.CreateSingleCenteredTopTerminalHotspot(NodeWidth);

        /// <summary>
        /// Exposes the wired terminals as a property
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol
            = ExposeFixedNodeTerminalsProperty<FeedbackNode>(
            PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer
            );

        /// <summary>
        /// Exposes the ArrowDirection property.
        /// </summary>
        public static readonly PropertySymbol ArrowDirectionPropertySymbol
            = ExposeStaticProperty<FeedbackNode>
            (
                "ArrowDirection",
                obj => obj.ArrowDirection,
                (obj, value) => obj.ArrowDirection = (ArrowDirection)value,
                PropertySerializers.CreateEnumSerializer<ArrowDirection>(),
                ArrowDirection.Left
            );

        /// <summary>
        /// Exposes the InitializerType property.
        /// </summary>
        public static readonly PropertySymbol InitializerTypePropertySymbol
            = ExposeStaticProperty<FeedbackNode>
            (
                "InitializerType",
                obj => obj.InitializerType,
                (obj, value) => { },
                PropertySerializers.NullSerializer,
                VI.CommonModel.InitializerType.OnFirstCall
            );

        /// <summary>
        /// Exposes the EnableTerminalVisible property.
        /// </summary>
        public static readonly PropertySymbol EnableTerminalVisiblePropertySymbol
            = ExposeStaticProperty<FeedbackNode>
            (
                "EnableTerminalVisible",
                obj => obj.EnableTerminalVisible,
                (obj, value) => obj.EnableTerminalVisible = (bool)value,
                PropertySerializers.BooleanSerializer,
                true
            );

        /// <summary>
        /// Exposes the DelayCount property.
        /// </summary>
        public static readonly PropertySymbol DelayCountPropertySymbol
            = ExposeStaticProperty<FeedbackNode>
            (
                "DelayCount",
                obj => obj.DelayCount,
                (obj, value) => obj.DelayCount = (int)value,
                PropertySerializers.IntegerSerializer,
                1
            );

        /// <summary>
        /// Gets or sets the arrow direction.
        /// </summary>
        public ArrowDirection ArrowDirection
        {
            get { return _arrowDirection; }
            set
            {
                // Assigning the current value does nothing, so no hotspot change or transaction
                // item is produced.
                if (_arrowDirection != value)
                {
                    // Must run before the field changes: SwitchDirection reads the old direction
                    // and applies the hotspots for the opposite one. For example, changing from
                    // Left moves the hotspots to the R set.
                    SwitchDirection();

                    ArrowDirection oldValue = _arrowDirection;
                    _arrowDirection = value;

                    // Enlists the change so the transaction can reset the field to the recorded
                    // value on undo or redo.
                    TransactionRecruiter.EnlistPropertyItem(this, "ArrowDirection", oldValue, _arrowDirection, (current, _) => _arrowDirection = current, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets the initializer type.
        /// </summary>
        public CommonModel.InitializerType InitializerType
        {
            // Always OnFirstCall, whatever was set or parsed.
            get { return VI.CommonModel.InitializerType.OnFirstCall; }
        }

        /// <summary>
        /// Gets or sets whether or not the Enable terminal is visible on the node.
        /// </summary>
        public bool EnableTerminalVisible
        {
            get { return _enableTerminalVisible; }
            set
            {
                // Unlike ArrowDirection, the field is updated before the visibility switch,
                // because SwitchEnableTerminalVisibility reads the new value.
                if (_enableTerminalVisible != value)
                {
                    bool oldValue = _enableTerminalVisible;
                    _enableTerminalVisible = value;
                    // Adds or removes the enable terminal as a component and updates NodeHeight.
                    SwitchEnableTerminalVisibility();

                    TransactionRecruiter.EnlistPropertyItem(this, "EnableTerminalVisible", oldValue, _enableTerminalVisible, (current, _) => _enableTerminalVisible = current, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets or sets the amount of delay.
        /// </summary>
        public int DelayCount
        {
            get { return _delayCount; }
            set
            {
                if (_delayCount != value)
                {
                    int oldValue = _delayCount;
                    // Stores the value as given and records the old and new values for undo.
                    _delayCount = value;

                    TransactionRecruiter.EnlistPropertyItem(this, "DelayCount", oldValue, _delayCount, (current, _) => _delayCount = current, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets the input terminal.
        /// </summary>
        public NodeTerminal InputTerminal
        {
            get { return _inputTerminal; }
        }

        /// <summary>
        /// Gets the output terminal.
        /// </summary>
        public NodeTerminal OutputTerminal
        {
            get { return _outputTerminal; }
        }

        /// <summary>
        /// Gets the initializer terminal.
        /// </summary>
        public NodeTerminal InitializerTerminal
        {
            get { return _initializerTerminal; }
        }

        /// <summary>
        /// Gets the enable terminal.
        /// </summary>
        public NodeTerminal EnableTerminal
        {
            get { return _enableTerminal; }
        }

        /// <summary>
        /// Gets the data type of the initializer terminal.
        /// </summary>
        public ValriTor DataType
        {
            // The node's data type comes from the initializer terminal, and BuildDfirNode passes
            // it to the Dfir node.
            get { return InitializerTerminal.DataType; }
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Create a new Feedback node.
        /// </summary>
        /// <param name="elementCreateInfo"> Initialization info created by the <see cref="Parser"/> during Xml deserialization.
        /// The parser puts in the ID, documentation, state, resources, control, indicator and scripting nodes.</param>
        /// <returns> The new element.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static FeedbackNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new FeedbackNode();
            element.Initialize(elementCreateInfo);
            return element;
        }

        private FeedbackNode()
            : base()
        {
            // Data terminals start as Int32 and the enable terminal as Boolean. The initializer's
            // CutOff usage is set through the object initializer before it is added.
            _inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Int32, "input");
            _outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Int32, "output");
            _initializerTerminal = new NodeTerminal(Direction.Input, SolvaNia.Int32, "initial value"){ Usage = TerminalUsage.CutOff };
            _enableTerminal = new NodeTerminal(Direction.Input, SolvaNia.Boolean, "enable?");

            // Defaults are assigned before SetIconViewGeometry below, since that method reads
            // ArrowDirection and NodeHeight.
            _arrowDirection = ArrowDirection.Left;
            _enableTerminalVisible = true;
            _delayCount = 1;

            NodeHeight = NodeWidth;

            // Adds the four terminals in a fixed order: input, output, initializer, enable. The
            // enable terminal is present even though visibility has not been switched yet.
            AddTerminal(_inputTerminal);
            AddTerminal(_outputTerminal);
            AddTerminal(_initializerTerminal);
            AddTerminal(_enableTerminal);

            // Icon view geometry.
            SetIconViewGeometry();
        }

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint rebuilds the layout for the new template; otherwise a bounds hint
            // only fixes up edge positions after a resize.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                    // List view lays terminals out for a right arrow. For a left arrow the input
                    // is moved to the right edge at x = Width and the output to the left edge.
                    if (ArrowDirection == ArrowDirection.Left)
                    {
                        InputTerminal.Hotspot = new SMPoint(Width, InputTerminal.Hotspot.Y);
                        OutputTerminal.Hotspot = new SMPoint(0, OutputTerminal.Hotspot.Y);
                    }
                }
            }
            else if (hints.HasBoundsHint())
            {
                if (Template == ViewElementTemplate.ListView)
                {
                    // Keeps right-side terminals attached to the right edge after a list-view
                    // resize: if the width grows from 60 to 80, a terminal with a hotspot at X 60
                    // moves to X 80, while terminals at X 0 stay put.
                    foreach (NodeTerminal terminal in Terminals.OfType<NodeTerminal>())
                    {
                        if (terminal.Hotspot.X > 0)
                        {
                            terminal.Hotspot = new SMPoint(Width, terminal.Hotspot.Y);
                        }
                    }
                }
                // With a left arrow the output must stay on the left edge in every template.
                if (ArrowDirection == ArrowDirection.Left)
                {
                    OutputTerminal.Hotspot = new SMPoint(0, OutputTerminal.Hotspot.Y);
                }
                if (Template == ViewElementTemplate.IconView)
                {
                    // Resets the icon height to NodeHeight, so a bounds change cannot stretch the
                    // icon vertically.
                    Height = NodeHeight;
                }
            }
        }

        private void SetIconViewGeometry()
        {
            // Uses NodeHeight, so hiding the enable terminal shrinks the icon to 30 by 20.
            Bounds = new SMRect(Left, Top, NodeWidth, NodeHeight);
            if (ArrowDirection == ArrowDirection.Left)
            {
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
            _initializerTerminal.Hotspot = _initializerTerminalHotspot;
        }

        /// <inheritdoc />
        protected override IDocumentation CreateDocumentation()
        {
            Documentation documentation = new Documentation(base.CreateDocumentation());
            // The resource key encodes both display settings; a left arrow with a hidden enable
            // terminal gives "FeedbackNode.Left.NoEnable".
            string resourceKey = string.Format("FeedbackNode.{0}.{1}", ArrowDirection, (_enableTerminalVisible ? "With" : "No") + "Enable");
            // Only the instance name is taken from the resource lookup; the rest comes from the
            // base documentation.
            documentation.InstanceName = ResourceBasedDocumentation.Retrieve(Host, this, resourceKey).Name;
            return documentation;
        }

        /// <inheritdoc />
        public override String SpecificKind
        {
            get
            {
                StringBuilder retString = new StringBuilder(base.SpecificKind);
                // Appends the same two settings to the base kind, giving for example base kind
                // followed by ".Left.WithEnable".
                retString.AppendFormat(CultureInfo.CurrentCulture, ".{0}.{1}", ArrowDirection, (_enableTerminalVisible ? "WithEnable" : "NoEnable"));
                return retString.ToString();
            }
        }

        /// <inheritdoc />
        public override void TransferProperties(Content destination, PropertyTransferOptions options)
        {
            // On top of what the base call transfers, this method copies the delay count and the
            // input, initializer and output data types when the destination is also a
            // FeedbackNode; other destinations get only the base transfer.
            base.TransferProperties(destination, options);
            var node = destination as FeedbackNode;
            if (node != null)
            {
                node.DelayCount = DelayCount;
                node.InputTerminal.DataType = InputTerminal.DataType;
                node.InitializerTerminal.DataType = InitializerTerminal.DataType;
                node.OutputTerminal.DataType = OutputTerminal.DataType;
            }
        }

        private void SwitchDirection()
        {
            // Reads the direction that is about to be replaced, so a current Left installs the R
            // hotspots and any other value installs the L hotspots.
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
            // Shown: the terminal is re-added and the height is back to 30. Hidden: it is removed
            // and the height drops to 20. Bounds take the new height on the next
            // SetIconViewGeometry or icon-view bounds pass in EnsureView.
            if (EnableTerminalVisible)
            {
                AddComponent(_enableTerminal);
                NodeHeight = NodeWidth;
            }
            else
            {
                RemoveComponent(_enableTerminal);
                NodeHeight = 20;
            }
        }

        #region Implementation of IDfirBuilderNodeProvider
        public NationalInstruments.Dfir.Node BuildDfirNode(
            PluginNodeTerminalInfo terminalInfo,
            NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper
            )
        {
            // Passes null as the first argument, then the compiler's terminal infos, the fixed
            // initializer type, enable visibility, delay count and the initializer terminal's data
            // type.
            return new Dfir.FeedbackNode(
                null,
                terminalInfo.TerminalInfos,
                InitializerType,
                EnableTerminalVisible,
                DelayCount,
                DataType);
        }
        #endregion
    }
}
