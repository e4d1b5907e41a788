using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Expression;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Node that limits a waveform to specified upper and lower amounts and checks if the waveform was in range.
    /// </summary>
    [ExportOverloadInformation("NI:InRangeAndCoerce")]
    public class WaveformInRangeAndCoerce : Node, IIncludeHighLimitProperty, IIncludeLowLimitProperty, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Terminal identifier for the upper limit terminal.
        /// </summary>
        private const string UpperLimitTerminalId = "upper limit";

        /// <summary>
        /// Terminal identifier for the lower limit terminal.
        /// </summary>
        private const string LowerLimitTerminalId = "lower limit";

        /// <summary>
        /// Terminal identifier for the waveform terminal.
        /// </summary>
        private const string WaveformTerminalId = "x";

        /// <summary>
        /// Terminal identifier for the coerced terminal.
        /// </summary>
        private const string CoercedTerminalId = "coerced(x)";

        /// <summary>
        /// Terminal identifier for the in range terminal.
        /// </summary>
        private const string InRangeTerminalId = "In Range?";

        /// <summary>
        /// The terminals of WaveformInRangeAndCoerce.
        /// </summary>
        private FiveItemEnumerable<Element> _terminals;

        /// <summary>
        /// The element name.
        /// </summary>
        private const string ElementName = "WaveformInRangeAndCoerce";

        /// <summary>
        /// Overrides <see cref="XmlElementName"/>.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");
            }
        }

        /// <summary>
        /// A factory function used to parse the XML source-file representation
        /// of this Node into its in-memory representation.
        /// </summary>
        /// <param name="elementCreateInfo">Argument to the element constructor.</param>
        /// <returns>The created element object.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static WaveformInRangeAndCoerce Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new WaveformInRangeAndCoerce();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Whether or not the node should check against the high limit
        /// </summary>
        private bool _includeHighLimit;

        /// <summary>
        /// Whether or not the node should check against the low limit
        /// </summary>
        private bool _includeLowLimit = true;

        /// <summary>
        /// Constructor for <see cref="WaveformInRangeAndCoerce"/>
        /// </summary>
        protected WaveformInRangeAndCoerce()
        {
            // The terminal order is relied on by SetIconViewGeometry, which indexes the terminals
            // by position; reordering these items moves hotspots onto the wrong terminals.
            _terminals = new FiveItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Output, PFTypes.Boolean, InRangeTerminalId),
                Item1 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, CoercedTerminalId),
                Item2 = new NodeTerminal(Direction.Input, PFTypes.Double, LowerLimitTerminalId),
                Item3 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, WaveformTerminalId),
                Item4 = new NodeTerminal(Direction.Input, PFTypes.Double, UpperLimitTerminalId)
            };

            // Geometry is set here so a new node has icon bounds and hotspots before any
            // EnsureView call.
            SetIconViewGeometry();
        }

        private void SetIconViewGeometry()
        {
            // Index 0 is the in range output, 1 the coerced output, 2 lower limit, 3 waveform and
            // 4 upper limit, matching the construction order.
            var terminalArray = _terminals.OfType<NodeTerminal>().ToArray();

            // The icon is 30 wide by 40 high; outputs sit on the right edge at x = 30 and inputs
            // on the left edge at x = 0.
            Bounds = new SMRect(Left, Top, 30f, 40f);
            // In range output sits lower on the right edge than the coerced output, which is at y
            // = 5.
            terminalArray[0].Hotspot = new SMPoint(30f, 25f);
            terminalArray[1].Hotspot = new SMPoint(30f, 5f);
            // Inputs run top to bottom as upper limit at 5, waveform at 20 and lower limit at 35.
            terminalArray[2].Hotspot = new SMPoint(0f, 35f);
            terminalArray[3].Hotspot = new SMPoint(0f, 20f);
            terminalArray[4].Hotspot = new SMPoint(0f, 5f);
        }

        /// <summary>
        /// Property symbol for Node.Terminals.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeFixedNodeTerminalsProperty<WaveformInRangeAndCoerce>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Property symbol for Node.IncludeHighLimit.
        /// </summary>
        public static readonly PropertySymbol IncludeHighLimitPropertySymbol = Element.ExposeStaticProperty<WaveformInRangeAndCoerce>(
            "IncludeHighLimit",
            obj => obj.IncludeHighLimit,
            (obj, value) => obj.IncludeHighLimit = (bool)value, PropertySerializers.BooleanSerializer, false);

        /// <summary>
        /// Whether or not the Node should check against the high limit.
        /// </summary>
        /// <value>A value to indicate whether or not the Node should check against the high limit.</value>
        public bool IncludeHighLimit
        {
            get
            {
                return _includeHighLimit;
            }

            set
            {
                var oldValue = _includeHighLimit;
                _includeHighLimit = value;

                // Enlisting after the assignment records old and new values so undo can restore
                // the field through the setter lambda.
                TransactionRecruiter.EnlistPropertyItem(this, "IncludeHighLimit", oldValue, _includeHighLimit, (c, _) => _includeHighLimit = c, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Property symbol for Node.IncludeLowLimit.
        /// </summary>
        public static readonly PropertySymbol IncludeLowLimitPropertySymbol = Element.ExposeStaticProperty<WaveformInRangeAndCoerce>(
            "IncludeLowLimit",
            obj => obj.IncludeLowLimit,
            (obj, value) => obj.IncludeLowLimit = (bool)value, PropertySerializers.BooleanSerializer, true);

        /// <summary>
        /// Whether or not the Node should check against the low limit.
        /// </summary>
        /// <value>A value to indicate whether or not the Node should check against the low limit.</value>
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

                // Same undo pattern as IncludeHighLimit; the default here is true, matching the
                // field initializer and the serializer default.
                TransactionRecruiter.EnlistPropertyItem(this, "IncludeLowLimit", oldValue, _includeLowLimit, (c, _) => _includeLowLimit = c, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// <see cref="Element.TransferProperties(Content, PropertyTransferOptions)" />
        /// </summary>
        public override void TransferProperties(Content destination, PropertyTransferOptions options)
        {
            base.TransferProperties(destination, options);
            // Each limit flag is copied only if the destination supports that property, so a
            // destination may receive one, both or neither.
            var iDest = destination as IIncludeHighLimitProperty;
            if (iDest != null)
            {
                iDest.IncludeHighLimit = IncludeHighLimit;
            }
            var iDest2 = destination as IIncludeLowLimitProperty;
            if (iDest2 != null)
            {
                iDest2.IncludeLowLimit = IncludeLowLimit;
            }
        }

        /// <summary>
        /// <see cref="IDfirBuilderNodeProvider.BuildDfirNode"/>>
        /// </summary>
        /// <param name="terminalInfo">Formatter to get the pluginNodeTerminals for each node terminal</param>
        /// <param name="helper">Builds all the nodes needed by the Dfir plugin nodes</param>
        /// <returns>
        /// The top level DFIR node.
        /// </returns>
        public virtual NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The plugin node is created without create info and takes only the two limit flags
            // from this node; terminals are not passed here.
            var waveformInRangeAndCoercePluginNode = WaveformInRangeAndCoercePluginNode.Create(null);
            waveformInRangeAndCoercePluginNode.IncludeHigh = IncludeHighLimit;
            waveformInRangeAndCoercePluginNode.IncludeLow = IncludeLowLimit;
            return waveformInRangeAndCoercePluginNode;
        }

        /// <summary>
        /// <see cref="Node.Components" />
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get 
            {
                return _terminals;
            }
        }

        /// <summary>
        /// <see cref="Element.EnsureView" />
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the full layout, while a bounds change only moves the
            // outputs to the right edge.
            if (hints.HasTemplateHint())
            {
                // The icon template restores the fixed 30 by 40 geometry; any other template uses
                // the list layout.
                if (Template == ViewElementTemplate.Icon)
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

        /// <summary>
        /// <see cref="Element.CreateDocumentation" />
        /// </summary>
        protected override IDocumentation CreateDocumentation()
        {
            return StaticDocumentation.Retrieve(this, ElementName);
        }

        /// <summary>
        /// <see cref="Element.CreateDocumentationForTerminal" />
        /// </summary>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            string terminalIdentifier = terminal.TerminalIdentifier;
            // The waveform input uses a shared documentation key; every other terminal is looked
            // up under this node's name plus its identifier.
            if (terminalIdentifier == WaveformTerminalId)
            {
                return StaticDocumentation.Retrieve(this, "Waveform_waveform");
            }
            // For example the upper limit terminal is looked up as "WaveformInRangeAndCoerce_upper
            // limit".
            return StaticDocumentation.Retrieve(this, "WaveformInRangeAndCoerce_" + terminal.TerminalIdentifier);
        }
    }
}
