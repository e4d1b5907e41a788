using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Compiler;
using DfirTypes = NationalInstruments.Dfir.DfirTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Node corresponding to the RunVI primitive.
    /// </summary>
    /// <PublicAPI Access="Public" Stability="NotPreliminary"/>
    public class RunVI : Node, IDfirBuilderNodeProvider
    {
        /// <summary>XML element name.</summary>
        public new const string ElementName = "RunVI";
        /// <summary>
        /// The six terminals keep a fixed order that SetIconViewGeometry relies on: outputs first
        /// (error out, reference out), then inputs (error in, auto dispose, wait until done,
        /// reference in).
        /// </summary>
        private readonly SixItemEnumerable<Element> _terminals;

        /// <summary>
        /// RunVI constructor.
        /// </summary>
        protected RunVI()
        {
            // Terminals must exist before SetIconViewGeometry runs, since it indexes into this
            // collection by position.
            _terminals = new SixItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Output, PFTypes.Error, LocalizationHelpers.NotLocalized("error out")),
                Item1 = new NodeTerminal(Direction.Output, PFTypes.Path, LocalizationHelpers.NotLocalized("reference out")),
                Item2 = new NodeTerminal(Direction.Input, PFTypes.Error, LocalizationHelpers.NotLocalized("error in")),
                Item3 = new NodeTerminal(Direction.Input, PFTypes.Boolean, LocalizationHelpers.NotLocalized("auto dispose")),
                Item4 = new NodeTerminal(Direction.Input, PFTypes.Boolean, LocalizationHelpers.NotLocalized("wait until done")),
                Item5 = new NodeTerminal(Direction.Input, DfirTypes.VIRefnum, LocalizationHelpers.NotLocalized("reference in"))
            };
            // Icon geometry is applied at construction so a freshly created node has bounds and
            // hotspots even before any view hint arrives.
            SetIconViewGeometry();
        }

        #region Element API
        /// <summary>
        /// Gets the components of the element.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <summary>The XML name of this element.</summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, PersistenceHelpers.LabViewVINamespace);
            }
        }

        /// <summary>Creates a RunVINode based on an XElement with the given init data.</summary>
        /// <param name="elementCreateInfo">Describes the element to be created. Cannot be null.</param>
        /// <returns>The newly created RunVINode.</returns>
        [XmlParserFactoryMethodAttribute(ElementName, PersistenceHelpers.LabViewVINamespace)]
        public static RunVI Create(IElementCreateInfo elementCreateInfo)
        {
            RunVI instance = new RunVI();
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <summary>
        /// The custom node terminals property. Allows the RunVI's terminals to be customized by the user.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<RunVI>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change re-lays the whole node; a bounds-only change just re-places the
            // outputs of the list view.
            if (hints.HasTemplateHint())
            {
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
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Fixes the icon at 40 by 40 and pins each terminal to an edge: outputs on the right edge
        /// (x = 40), inputs on the left edge (x = 0), spaced 10 units apart from y = 5 to y = 35.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40, 40);

            // OfType keeps the declaration order of the items, so index 0 to 5 here matches Item0
            // to Item5; reordering the constructor's items would move every hotspot onto the wrong
            // terminal.
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();

            terminals[0].Hotspot = new SMPoint(40, 35);       // error out
            terminals[1].Hotspot = new SMPoint(40, 5);        // reference out
            terminals[2].Hotspot = new SMPoint(0, 35);        // error in
            terminals[3].Hotspot = new SMPoint(0, 25);        // auto dispose
            terminals[4].Hotspot = new SMPoint(0, 15);        // wait until done
            terminals[5].Hotspot = new SMPoint(0, 5);         // reference in
        }

        /// <summary>
        /// Builds the DFIR node for this source node.
        /// </summary>
        /// <param name="terminalInfo">Plugin terminal terminal info.</param>
        /// <param name="helper">DFIR node builder helper.</param>
        /// <returns>DFIR node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The DFIR node is created without a diagram, and neither the terminal info nor the
            // helper is consulted, so the result does not depend on how this node is configured.
            return RunVINode.Create(null);
        }
        #endregion
    }

    /// <summary>
    /// Node corresponding to the AbortVI primitive.
    /// </summary>
    public class AbortVI : Node, NationalInstruments.Compiler.IDfirBuilderNodeProvider
    {
        /// <summary>XML element name.</summary>
        public new const string ElementName = "AbortVI";
        /// <summary>
        /// Same layout rule as RunVI with four terminals: error out, reference out, error in,
        /// reference in, in that order.
        /// </summary>
        private readonly FourItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="AbortVI"/> class.
        /// </summary>
        protected AbortVI()
        {
            _terminals = new FourItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Output, PFTypes.Error, LocalizationHelpers.NotLocalized("error out")),
                Item1 = new NodeTerminal(Direction.Output, DfirTypes.VIRefnum, LocalizationHelpers.NotLocalized("reference out")),
                Item2 = new NodeTerminal(Direction.Input, PFTypes.Error, LocalizationHelpers.NotLocalized("error in")),
                Item3 = new NodeTerminal(Direction.Input, DfirTypes.VIRefnum, LocalizationHelpers.NotLocalized("reference in"))
            };
            SetIconViewGeometry();
        }

        #region Element API
        /// <summary>
        /// Gets the components of the element.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <summary>The XML name of this element.</summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, PersistenceHelpers.LabViewVINamespace);
            }
        }

        /// <summary>Creates a AbortVINode based on an XElement with the given init data.</summary>
        /// <param name="elementCreateInfo">Describes the element to be created. Cannot be null.</param>
        /// <returns>The newly created AbortVINode.</returns>
        [XmlParserFactoryMethodAttribute(ElementName, PersistenceHelpers.LabViewVINamespace)]
        public static AbortVI Create(IElementCreateInfo elementCreateInfo)
        {
            AbortVI instance = new AbortVI();
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <summary>
        /// The custom node terminals property. Allows the AbortVI's terminals to be customized by the user.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<AbortVI>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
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
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40, 40);

            // Indexes follow Item0 to Item3; the two inputs sit at y = 35 and y = 5, leaving the
            // middle of the left edge empty.
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();

            terminals[0].Hotspot = new SMPoint(40, 35);       // error out
            terminals[1].Hotspot = new SMPoint(40, 5);        // reference out
            terminals[2].Hotspot = new SMPoint(0, 35);        // error in
            terminals[3].Hotspot = new SMPoint(0, 5);         // reference in
        }

        /// <summary>Builds a <see cref="NationalInstruments.Dfir.Node"/> based on this <see cref="Node"/>.</summary>
        /// <param name="terminalInfo">Describes how this <see cref="Node"/> is configured.</param>
        /// <param name="helper"><see cref="IPluginNodeDfirBuilderHelper"/> interface</param>
        /// <returns>The corresponding <see cref="NationalInstruments.Dfir.Node"/>.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Built without a diagram and without reading terminal info or the helper.
            return AbortVINode.Create(null);
        }
        #endregion
    }

    /// <summary>
    /// Node corresponding to the PauseVI primitive.
    /// </summary>
    public class PauseVI : Node, NationalInstruments.Compiler.IDfirBuilderNodeProvider
    {
        /// <summary>XML element name.</summary>
        public new const string ElementName = "PauseVI";
        /// <summary>
        /// Same four-terminal order as AbortVI; SetIconViewGeometry depends on it.
        /// </summary>
        private readonly FourItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="PauseVI"/> class.
        /// </summary>
        protected PauseVI()
        {
            _terminals = new FourItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Output, PFTypes.Error, LocalizationHelpers.NotLocalized("error out")),
                Item1 = new NodeTerminal(Direction.Output, PFTypes.Path, LocalizationHelpers.NotLocalized("reference out")),
                Item2 = new NodeTerminal(Direction.Input, PFTypes.Error, LocalizationHelpers.NotLocalized("error in")),
                Item3 = new NodeTerminal(Direction.Input, DfirTypes.VIRefnum, LocalizationHelpers.NotLocalized("reference in"))
            };
            SetIconViewGeometry();
        }

        #region Element API
        /// <summary>
        /// Gets the components of the element.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <summary>The XML name of this element.</summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, PersistenceHelpers.LabViewVINamespace);
            }
        }

        /// <summary>Creates a PauseVINode based on an XElement with the given init data.</summary>
        /// <param name="elementCreateInfo">Describes the element to be created. Cannot be null.</param>
        /// <returns>The newly created PauseVINode.</returns>
        [XmlParserFactoryMethodAttribute(ElementName, PersistenceHelpers.LabViewVINamespace)]
        public static PauseVI Create(IElementCreateInfo elementCreateInfo)
        {
            PauseVI instance = new PauseVI();
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <summary>
        /// The custom node terminals property. Allows the PauseVI's terminals to be customized by the user.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<PauseVI>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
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
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40, 40);

            // Indexes follow Item0 to Item3, so the item order in the constructor must not change
            // independently of these hotspots.
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();

            terminals[0].Hotspot = new SMPoint(40, 35);       // error out
            terminals[1].Hotspot = new SMPoint(40, 5);        // reference out
            terminals[2].Hotspot = new SMPoint(0, 35);        // error in
            terminals[3].Hotspot = new SMPoint(0, 5);         // reference in
        }

        /// <summary>Builds a <see cref="NationalInstruments.Dfir.Node"/> based on this <see cref="Node"/>.</summary>
        /// <param name="terminalInfo">Describes how this <see cref="Node"/> is configured.</param>
        /// <param name="helper"><see cref="IPluginNodeDfirBuilderHelper"/> interface</param>
        /// <returns>The corresponding <see cref="NationalInstruments.Dfir.Node"/>.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Built without a diagram and without reading terminal info or the helper.
            return PauseVINode.Create(null);
        }
        #endregion
    }

    /// <summary>
    /// Node corresponding to the To Fixed Point primitive.
    /// </summary>
    /// <PublicAPI Access="Public" Stability="Preliminary"/>
    public class ToFixedPoint : ConfigurableNode
    {
        /// <summary>XML element name.</summary>
        public new const string ElementName = "ToFixedPoint";

        /// <summary>Gets the <see cref="System.Xml.Linq.XName"/> for the XML element.</summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, PersistenceHelpers.LabViewVINamespace);
            }
        }

        /// <summary>Creates a ToFixedPoint based on an XElement with the given init data.</summary>
        /// <param name="elementCreateInfo">Describes the element to be created. Cannot be null.</param>
        /// <returns>The newly created ToFixedPoint.</returns>
        [XmlParserFactoryMethodAttribute(ElementName, PersistenceHelpers.LabViewVINamespace)]
        public static ToFixedPoint Create(IElementCreateInfo elementCreateInfo)
        {
            ToFixedPoint instance = new ToFixedPoint();
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <summary>
        /// Field initializers run before the constructor body, so these terminals already exist
        /// when SetIconViewGeometry assigns their hotspots.
        /// </summary>
        private readonly NodeTerminal _number = new NodeTerminal(Direction.Input, PFTypes.Double, "number");
        /// <summary>
        /// Both the type input and the output default to a signed fixed-point type built with
        /// arguments 16 and 16.
        /// </summary>
        private readonly NodeTerminal _fixedPointType = new NodeTerminal(Direction.Input, PFTypes.Factory.MakeFixedPoint(true, 16, 16), "fixed-point type");
        /// <summary>
        /// Not readonly because a saved file can replace this terminal through FixedPoint's setter
        /// during parsing.
        /// </summary>
        private ConfigurableTerminal _fixedPoint = new ConfigurableTerminal(Direction.Output, PFTypes.Factory.MakeFixedPoint(true, 16, 16), "fixed-point");
        private readonly NodeTerminal _overflow = new NodeTerminal(Direction.Output, PFTypes.Boolean, "overflow");

        /// <summary>Initializes a new instance of the ToFixedPoint class.</summary>
        protected ToFixedPoint()
        {
            // Set the view geometry.
            SetIconViewGeometry();
        }

        #region Public Normal Terminals
        /// <summary>Gets the "number" terminal.</summary>
        public Terminal Number
        {
            get
            {
                return _number;
            }
        }

        /// <summary>Gets the "fixed-point type" terminal.</summary>
        public Terminal FixedPointType
        {
            get
            {
                return _fixedPointType;
            }
        }

        /// <summary>Gets or sets the "fixed-point" terminal.</summary>
        public Terminal FixedPoint
        {
            get
            {
                return _fixedPoint;
            }
            set
            {
                // Only a different instance is stored and announced, so assigning the same
                // terminal again raises no insertion notification.
                if (_fixedPoint != value)
                {
                    // The cast throws if a plain Terminal that is not a ConfigurableTerminal is
                    // assigned.
                    _fixedPoint = (ConfigurableTerminal)value;
                    OnComponentInserted(_fixedPoint);
                }
            }
        }

        /// <summary>Gets the "overflow" terminal.</summary>
        public Terminal Overflow
        {
            get
            {
                return _overflow;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Adds the parsed component to the current element.
        /// </summary>
        /// <param name="component">The parsed component.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Any parsed configurable terminal is taken as the fixed-point output, since that is
            // the only configurable terminal this node has; everything else goes to the base
            // handling.
            ConfigurableTerminal cterminal = component as ConfigurableTerminal;
            if (cterminal != null)
            {
                FixedPoint = cterminal;
            }
            else
            {
                base.AddParsedComponent(component);
            }
        }
        #endregion

        #region Element API
        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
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
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// This method is called to let a visitor direct tree traversal of the element subtree.
        /// Elements may always call base.AcceptVisitor() to enumerate all children
        /// of the element.
        /// </summary>
        /// <param name="visitor">
        /// Visitor to the element tree. The passed in visitor type should
        /// inherit from VirtualInstrumentVisitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Always call the specific version of this method.
            IVirtualInstrumentVisitor vivisitor = visitor as IVirtualInstrumentVisitor;
            if (vivisitor != null)
            {
                // The visitor's BaseCalling setting decides whether the base traversal of children
                // runs before the node-specific visit, after it, or not at all.
                bool doBasePre = vivisitor.BaseCalling == ElementVisitorBaseCalling.FirstPreModifyChildren;
                bool doBasePost = vivisitor.BaseCalling == ElementVisitorBaseCalling.LastPostModifyChildren;

                if (doBasePre)
                {
                    base.AcceptVisitor(visitor);
                }

                vivisitor.VisitToFixedPoint(this);

                if (doBasePost)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                // Visitors that are not VI visitors fall back to the generic traversal and never
                // reach VisitToFixedPoint.
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Returns an object that enumerates the element components.
        /// </summary>
        /// <returns>An enumerator for the element components.</returns>
        public override IEnumerable<Element> Components
        {
            get
            {
                // Yields through the public properties, so a terminal replaced during parsing is
                // the one enumerated.
                yield return Number;
                yield return FixedPointType;
                yield return FixedPoint;
                yield return Overflow;
            }
        }

        /// <summary>
        /// Returns the capabilities of the terminal type for ToFixedPoint node.
        /// </summary>
        /// <param name="terminal">
        /// The terminal to get the terminal capabilities for. The terminal does not have to be the
        /// owner of any of the terminals. If this method does not know about the terminal,
        /// it should return ConfigurableTerminalCapabilities.Null.
        /// </param>
        /// <returns>
        /// The terminal type configuration capabilities of the specified terminal.
        /// </returns>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(
            ConfigurableTerminal terminal)
        {
            // The same capabilities are returned for any terminal passed, including ones this node
            // does not own.
            return ConfigurableTerminalCapabilities.ToFixedPoint;
        }

        /// <summary>
        /// Determines if the terminal type configuration is disabled.
        /// </summary>
        /// <param name="terminal">The terminal to evaluate.</param>
        /// <returns><c>true</c> if type configuration is disabled; <c>false</c> if type configuration is not disabled.</returns>
        public override bool IsTypeConfigurationDisabled(IConfigurableTerminal terminal)
        {
            // Once the fixed-point type input is wired, the output type comes from that wire, so
            // manual configuration is turned off.
            return FixedPointType.Connected;
        }
        #endregion

        #region Utility Functions
        private void SetIconViewGeometry()
        {
            // Icon is 50 wide by 10 high; the centered input and output hotspots are computed from
            // these same numbers, so changing one without the other misplaces them.
            const float width = 50;

            Bounds = new SMRect(Left, Top, width, 10);

            _number.Hotspot = TerminalHotspots.CreateSingleCenteredInputTerminalHotspot(10);
            _fixedPointType.Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Small, 1);

            _fixedPoint.Hotspot = TerminalHotspots.CreateSingleCenteredOutputTerminalHotspot(width, 10);
            _overflow.Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Small, 3, 10);
        }
        #endregion

        /// <summary>
        /// The custom node terminals property. Allows the ToFixedPoint's terminals to be customized by the user.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<ToFixedPoint>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }

    /// <summary>
    /// Node corresponding to the Reinterpret Integer primitive.
    /// </summary>
    /// <PublicAPI Access="Public" Stability="ManuallyVerified"/>
    public class ReinterpretNumber : ConfigurableNode, IDfirBuilderNodeProvider
    {
        /// <summary>XML element name.</summary>
        public new const string ElementName = "ReinterpretNumber";

        /// <summary>Desired width of the node, used for creating the geometry.</summary>
        public const float NodeWidth = 30f;

        /// <summary>Desired height of the node, used for creating the geometry.</summary>
        public const float NodeHeight = 15f;

        /// <summary>Creates a ReinterpretNumber based on an XElement with the given init data.</summary>
        /// <param name="elementCreateInfo">Describes the element to be created. Cannot be null.</param>
        /// <returns>The newly created ReinterpretNumber.</returns>
        [XmlParserFactoryMethodAttribute(ElementName, PersistenceHelpers.LabViewVINamespace)]
        public static ReinterpretNumber Create(IElementCreateInfo elementCreateInfo)
        {
            ReinterpretNumber instance = new ReinterpretNumber();
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <summary>Gets the <see cref="System.Xml.Linq.XName"/> for the XML element.</summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, PersistenceHelpers.LabViewVINamespace);
            }
        }

        #region Fields
        /// <summary>
        /// The input defaults to a signed fixed-point type built with word length 16 and 8; the
        /// output defaults to a 16-bit integer.
        /// </summary>
        private readonly NodeTerminal _dataIn = new NodeTerminal(Direction.Input, PFTypes.Factory.MakeFixedPointSpecifyWordLength(true, 16, 8), "data in");
        private readonly NodeTerminal _type = new NodeTerminal(Direction.Input, PFTypes.Int16, "type");
        /// <summary>
        /// Not readonly because parsing can replace it through DataOut's setter.
        /// </summary>
        private ConfigurableTerminal _dataOut = new ConfigurableTerminal(Direction.Output, PFTypes.Int16, "data out");
        /// <summary>
        /// Defaults to true; only the property symbol below can change it, which is how a saved
        /// value is restored.
        /// </summary>
        private bool _restrictToSameWordLength = true;
        #endregion

        #region Constructor
        /// <summary>Initializes a new instance of the ReinterpretNumber class.</summary>
        private ReinterpretNumber()
        {
            // Set the view geometry.
            SetIconViewGeometry();
        }
        #endregion

        /// <summary>
        /// Gets a value indicating whether the output is required to be the same word length as the input.
        /// </summary>
        public bool RestrictToSameWordLength
        {
            get { return _restrictToSameWordLength; }
            private set { _restrictToSameWordLength = value; }
        }

        /// <summary>Gets the "data in" terminal.</summary>
        public Terminal DataIn
        {
            get
            {
                return _dataIn;
            }
        }

        /// <summary>Gets the type terminal.</summary>
        /// <PublicAPI Stability="Experimental" />
        public Terminal TypeTerminal
        {
            get
            {
                return _type;
            }
        }

        /// <summary>Gets (or sets in serialization) the "data out" terminal.</summary>
        public Terminal DataOut
        {
            get
            {
                return _dataOut;
            }
            set
            {
                if (_dataOut != value)
                {
                    _dataOut = (ConfigurableTerminal)value;
                    OnComponentInserted(_dataOut);
                }
            }
        }

        /// <summary>
        /// Adds the parsed component to the current element.
        /// </summary>
        /// <param name="component">The parsed component.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Any parsed configurable terminal is taken as the data out terminal, the only
            // configurable terminal on this node.
            ConfigurableTerminal cterminal = component as ConfigurableTerminal;
            if (cterminal != null)
            {
                DataOut = cterminal;
            }
            else
            {
                base.AddParsedComponent(component);
            }
        }

        /// <summary>
        /// Returns an object that enumerates the element components.
        /// </summary>
        /// <returns>An enumerator for the element components.</returns>
        public override IEnumerable<Element> Components
        {
            get
            {
                yield return _dataIn;
                yield return _type;
                yield return _dataOut;
            }
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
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
                ArrangeListViewOutputs();
            }
        }

        #region Configurable Node
        /// <summary>
        /// Returns the configuration for this node based on the specified terminal.
        /// </summary>
        /// <param name="terminal">The terminal to get the terminal capabilities for. The terminal does not have to be the
        /// owner of any of the terminals. If this method does not know about the terminal,
        /// it should return ConfigurableTerminalCapabilities.Null.</param>
        /// <returns>
        /// The terminal type configuration capabilities of the specified terminal.
        /// </returns>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // The cast assumes the connected terminal's owner is a Wire. The wire's type decides
            // validity, while the bit width below is read from the terminal's own type.
            if (DataIn.Connected && IsValidInputType(((Wire)DataIn.ConnectedTerminal.Owner).DataType))
            {
                // For an array the width of one element counts, for example an array of 32-bit
                // integers gives 32, not the size of the whole array.
                int length = (DataIn.DataType.IsArray()) ? DataIn.DataType.GetElementType().GetSizeOfTypeInBits() : DataIn.DataType.GetSizeOfTypeInBits();
                
                // Minimum and maximum are both the input width, so only integer or floating-point
                // types of exactly that width are allowed, while any real fixed-point type passes
                // regardless of width.
                return ConfigurableTerminalCapabilities.CreateReinterpretNumberCapabilities(length, length, type => ((type.IsInteger() || type.IsRealFloatingPoint()) && type.GetSizeOfTypeInBits() == ((DataIn.DataType.IsArray()) ? DataIn.DataType.GetElementType().GetSizeOfTypeInBits() : DataIn.DataType.GetSizeOfTypeInBits())) || type.IsAnyRealFixedPoint());
            }

            // With no valid wired input the output may be any floating-point, integer or
            // fixed-point type from 1 to 64 bits.
            return ConfigurableTerminalCapabilities.CreateReinterpretNumberCapabilities(1, 64, ConfigurableTerminalCapabilities.FloatingPointIntegerAndFixedPointDataTypes);
        }

        /// <summary>
        /// Determine if the data type is a valid type for input terminal.
        /// </summary>
        /// <param name="dataType">The input terminal data type.</param>
        /// <returns>A boolean indicating whether the type is valid for input terminal.</returns>
        private bool IsValidInputType(ValriTor dataType)
        {
            // Arrays are judged by their element type, so an array of doubles is accepted just as
            // a scalar double is.
            if (dataType.IsArray())
            {
                return dataType.GetElementType().IsIntegerOrFixedPoint() || dataType.GetElementType().IsRealFloatingPoint();
            }
            else
            {
                return dataType.IsIntegerOrFixedPoint() || dataType.IsRealFloatingPoint();
            }
        }

        /// <summary>
        /// Determines if the terminal type configuration is disabled.
        /// </summary>
        /// <param name="terminal">The terminal to evaluate.</param>
        /// <returns><c>true</c> if type configuration is disabled; <c>false</c> if type configuration is not disabled.</returns>
        public override bool IsTypeConfigurationDisabled(IConfigurableTerminal terminal)
        {
            // A wired type input sets the output type, so manual configuration is turned off.
            return TypeTerminal.Connected;
        }
        #endregion

        #region Utility
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, NodeWidth, NodeHeight);

            _dataIn.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
            _type.Hotspot = TerminalHotspots.CreateSingleCenteredTopTerminalHotspot(NodeWidth);
            // Output hotspot uses the current Width rather than NodeWidth; Width reflects the
            // Bounds assigned just above, so that line must run first.
            _dataOut.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0);
        }
        #endregion // Utility

        /// <summary>
        /// The custom node terminals property. Allows the Reinterpret Node's terminals to be customized by the user.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<ReinterpretNumber>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// The property that exposes whether the output must keep the input's word length.
        /// </summary>
        public static readonly PropertySymbol RestrictToSameWordLengthPropertySymbol = ExposeStaticProperty(
            "RestrictToSameWordLength",
            (ReinterpretNumber obj) => obj.RestrictToSameWordLength,
            (ReinterpretNumber obj, object value) => obj.RestrictToSameWordLength = (bool)value,
            PropertySerializers.BooleanSerializer);

        /// <summary>Builds a <see cref="NationalInstruments.Dfir.Node"/> based on this <see cref="Node"/>.</summary>
        /// <param name="terminalInfo">Describes how this <see cref="Node"/> is configured.</param>
        /// <param name="helper"><see cref="IPluginNodeDfirBuilderHelper"/> interface</param>
        /// <returns>The corresponding <see cref="NationalInstruments.Dfir.Node"/>.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Only RestrictToSameWordLength is passed; the DFIR node is created without a diagram,
            // and terminal info and helper are ignored.
            return NationalInstruments.Dfir.ReinterpretNumber.DeprecatedCreate((NationalInstruments.Dfir.Diagram)null, RestrictToSameWordLength);
        }
    }
}
