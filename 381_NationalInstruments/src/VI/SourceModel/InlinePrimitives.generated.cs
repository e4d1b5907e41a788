/*
 * Source-model elements for eight fixed-shape diagram primitives, each with a fixed set of typed
 * terminals built in its constructor and exposed as its Components. Each class names its XML
 * element in one namespace and offers a static Create method, registered as the parser factory for
 * that element, which constructs the node and then calls Init. EnsureView chooses between
 * restoring the fixed icon geometry and a list layout, depending on the hints passed in. The four
 * classes deriving from ConfigurablePrimitive keep their output in a ConfigurableTerminal. Their
 * AddParsedComponent swaps in a parsed terminal with the same identifier, and they report a fixed
 * terminal capability.
 */
namespace NationalInstruments.VI.SourceModel
{
    using System;

    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    // Class Negate
    [ExportOverloadInformation("NI:Negate")]
    public class Negate : ConfigurablePrimitive
    {
        /// <summary>
        /// Local XML name returned by XmlElementName; the parser factory attribute below repeats
        /// the same literal, so both must change together or saved and parsed names will disagree.
        /// </summary>
        public const string ElementName = "Negate";

        #region Fields
        /// <summary>
        /// Holds the node's two terminals: Item0 is the configurable output and Item1 the Double
        /// input. Components returns this container itself, so its slot order is the order callers
        /// enumerate.
        /// </summary>
        private TwoItemEnumerable<Element> _terminals;
        #endregion
        #region Constructors
        /// <summary>
        /// Protected, so instances come from Create. Terminals are built and icon geometry applied
        /// here, before Init runs, so the node already has bounds and hotspots when it receives its
        /// creation info.
        /// </summary>
        protected Negate() : base()
        {
            this._terminals = new TwoItemEnumerable<Element>();
            // The output is a ConfigurableTerminal so AddParsedComponent can later replace it with
            // the one read from the file; the input stays a plain NodeTerminal.
            this._terminals.Item0 = new ConfigurableTerminal(Direction.Output, PFTypes.Double, @"-x");
            this._terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, @"x");
            this.SetIconViewGeometry();
        }
        #endregion

        #region Overridden Element implementation
        /// <summary>
        /// Returns the live container rather than a copy, so a replacement of Item0 during parsing
        /// is visible in every later enumeration.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return this._terminals; }
        }

        public override XName XmlElementName
        {
            get
            {
                // Pairs ElementName with the VI namespace URI; the factory attribute on Create
                // uses the same pair, which is what lets a saved element be routed back to this
                // class.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        /// <summary>
        /// While parsing, only a ConfigurableTerminal whose TerminalIdentifier equals that of the
        /// current output is kept: it replaces Item0 and its insertion is announced. Any other
        /// parsed component, including a configurable terminal with a different identifier, is not
        /// stored by this override.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            // See if the configurable terminal is being inserted.
            ConfigurableTerminal t = component as ConfigurableTerminal;
            if (t != null && ((NodeTerminal)_terminals.Item0).TerminalIdentifier == t.TerminalIdentifier)
            {
                _terminals.Item0 = t;

                // Raised after the slot is updated, so handlers that enumerate Components already
                // see the parsed terminal in place of the one built by the constructor.
                this.OnComponentInserted(_terminals.Item0);
            }
        }
        #endregion
        #region Overridden Primitive implementation
        /// <summary>
        /// Fixed primitive identity for this node, independent of the XML element name.
        /// </summary>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.Negate; }
        }
        #endregion
        #region XML Factory
        /// <summary>
        /// Registers Create as the parser for the Negate element in the VI namespace; the element
        /// is constructed with default geometry first and only then initialized from the creation
        /// info.
        /// </summary>
        [XmlParserFactoryMethod("Negate", "http://www.ni.com/LabVIEW.VI")]
        public static Negate Create(IElementCreateInfo elementCreateInfo)
        {
            Negate element = new Negate();
            element.Init(elementCreateInfo);
            return element;
        }
        #endregion
        /// <summary>
        /// Update element's view after auto layout
        /// </summary>
        /// <param name ="hints"> Hint about what needs to be done with the view</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // The template hint takes precedence: when both hints are present only the template
            // branch runs, and when neither is present the method changes nothing.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Icon)
                {
                    // Restore the Icon view to it's original form:

                    this.SetIconViewGeometry();
                }
                else
                {
                    // Every template other than Icon is laid out as a list.
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // The element just moved, routing has been done:
                this.ArrangeListViewOutputs();
            }
        }
        #region Custom Arrangement code

        /// <summary>
        /// Resizes to 30 by 30 while keeping the current Left and Top, then places hotspots
        /// relative to the node origin: the output on the right edge at (30, 15), halfway down, and
        /// the input on the left edge at (0, 15), so a wire passes straight through the icon.
        /// </summary>
        private void SetIconViewGeometry()
        {
            this.Bounds = new SMRect(Left, Top, 30, 30);
            // Array positions follow the container's enumeration order, so index 0 is the output
            // and index 1 the input; reordering the constructor's slots would put these hotspots
            // on the wrong terminals.
            NodeTerminal[] terminals = this._terminals.OfType<NodeTerminal>().ToArray();

            terminals[0].Hotspot = new SMPoint(30, 15);

            terminals[1].Hotspot = new SMPoint(0, 15);
        }
        #endregion

        /// <summary>
        /// Ignores the terminal argument and reports the Negate capability set for every
        /// configurable terminal of this node.
        /// </summary>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            return ConfigurableTerminalCapabilities.Negate;
        }
    }

    // Class RandomNumber
    public class RandomNumber : Primitive
    {
        /// <summary>
        /// Local XML name; it must match the literal in the factory attribute on Create.
        /// </summary>
        public const string ElementName = "RandomNumber";

        #region Fields
        /// <summary>
        /// A single slot holding the Double output; the node has no inputs, and since it is a plain
        /// Primitive there is no AddParsedComponent override to replace the terminal.
        /// </summary>
        private readonly OneItemEnumerable<Element> _terminals;
        #endregion
        #region Constructors
        protected RandomNumber() : base()
        {
            this._terminals = new OneItemEnumerable<Element>();
            this._terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Double, @"number (0 to 1)");
            this.SetIconViewGeometry();
        }
        #endregion

        #region Overridden Element implementation
        public override IEnumerable<Element> Components
        {
            get { return this._terminals; }
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        #endregion
        #region Overridden Primitive implementation
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.RandomNumber; }
        }
        #endregion
        #region XML Factory
        /// <summary>
        /// Registers Create as the parser for the RandomNumber element; construction sets the icon
        /// geometry before Init runs.
        /// </summary>
        [XmlParserFactoryMethod("RandomNumber", "http://www.ni.com/LabVIEW.VI")]
        public static RandomNumber Create(IElementCreateInfo elementCreateInfo)
        {
            RandomNumber element = new RandomNumber();
            element.Init(elementCreateInfo);
            return element;
        }
        #endregion
        /// <summary>
        /// Update element's view after auto layout
        /// </summary>
        /// <param name ="hints"> Hint about what needs to be done with the view</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // As in the other primitives, a template hint wins over a bounds hint, and with
            // neither hint nothing is rearranged.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Icon)
                {
                    // Restore the Icon view to it's original form:

                    this.SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // The element just moved, routing has been done:
                this.ArrangeListViewOutputs();
            }
        }
        #region Custom Arrangement code

        /// <summary>
        /// Resizes to 30 by 30 at the current position and puts the only hotspot, the output, at
        /// (30, 15), the middle of the right edge.
        /// </summary>
        private void SetIconViewGeometry()
        {
            this.Bounds = new SMRect(Left, Top, 30, 30);
            NodeTerminal[] terminals = this._terminals.OfType<NodeTerminal>().ToArray();

            terminals[0].Hotspot = new SMPoint(30, 15);
        }
        #endregion

    }

    // Class ScaleByPowerOf2
    [ExportOverloadInformation("NI:ScaleByPowerOf2")]
    public class ScaleByPowerOf2 : ConfigurablePrimitive
    {
        /// <summary>
        /// Local XML name; it must match the literal in the factory attribute on Create.
        /// </summary>
        public const string ElementName = "ScaleByPowerOf2";

        #region Fields
        /// <summary>
        /// Item0 is the configurable Double output, Item1 the Double input x and Item2 the Int16
        /// exponent n; the hotspot code indexes terminals in this order.
        /// </summary>
        private ThreeItemEnumerable<Element> _terminals;
        #endregion
        #region Constructors
        protected ScaleByPowerOf2() : base()
        {
            this._terminals = new ThreeItemEnumerable<Element>();
            this._terminals.Item0 = new ConfigurableTerminal(Direction.Output, PFTypes.Double, @"x*2^n");
            this._terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, @"x");
            // The exponent input is Int16 while x and the output are Double.
            this._terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Int16, @"n");
            this.SetIconViewGeometry();
        }
        #endregion

        #region Overridden Element implementation
        public override IEnumerable<Element> Components
        {
            get { return this._terminals; }
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        protected override void AddParsedComponent(Element component)
        {
            // See if the configurable terminal is being inserted.
            ConfigurableTerminal t = component as ConfigurableTerminal;
            // Same rule as the other configurable primitives: a parsed ConfigurableTerminal
            // replaces the output only when its identifier matches the current output's; other
            // components are not stored.
            if (t != null && ((NodeTerminal)_terminals.Item0).TerminalIdentifier == t.TerminalIdentifier)
            {
                _terminals.Item0 = t;


                this.OnComponentInserted(_terminals.Item0);
            }
        }
        #endregion
        #region Overridden Primitive implementation
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.ScaleByPowerOf2; }
        }
        #endregion
        #region XML Factory
        /// <summary>
        /// Registers Create as the parser for the ScaleByPowerOf2 element; geometry is set in the
        /// constructor before Init.
        /// </summary>
        [XmlParserFactoryMethod("ScaleByPowerOf2", "http://www.ni.com/LabVIEW.VI")]
        public static ScaleByPowerOf2 Create(IElementCreateInfo elementCreateInfo)
        {
            ScaleByPowerOf2 element = new ScaleByPowerOf2();
            element.Init(elementCreateInfo);
            return element;
        }
        #endregion
        /// <summary>
        /// Update element's view after auto layout
        /// </summary>
        /// <param name ="hints"> Hint about what needs to be done with the view</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence over a bounds hint; with neither, nothing is
            // rearranged.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Icon)
                {
                    // Restore the Icon view to it's original form:

                    this.SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // The element just moved, routing has been done:
                this.ArrangeListViewOutputs();
            }
        }
        #region Custom Arrangement code

        /// <summary>
        /// On a 30 by 30 icon the output sits at (30, 15), mid right edge, while x enters at (0,
        /// 20) in the lower half and n at (0, 5) in the upper half, so the two inputs are 15 units
        /// apart on the left edge.
        /// </summary>
        private void SetIconViewGeometry()
        {
            this.Bounds = new SMRect(Left, Top, 30, 30);
            NodeTerminal[] terminals = this._terminals.OfType<NodeTerminal>().ToArray();

            terminals[0].Hotspot = new SMPoint(30, 15);

            terminals[1].Hotspot = new SMPoint(0, 20);

            terminals[2].Hotspot = new SMPoint(0, 5);
        }
        #endregion

        /// <summary>
        /// Returns None for any terminal, unlike Negate, which reports its own capability set.
        /// </summary>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            return ConfigurableTerminalCapabilities.None;
        }
    }

    // Class RoundTowardNegativeInfinity
    [ExportOverloadInformation("NI:RoundTowardNegativeInfinity")]
    public class RoundTowardNegativeInfinity : ConfigurablePrimitive
    {
        /// <summary>
        /// Local XML name; it must match the literal in the factory attribute on Create.
        /// </summary>
        public const string ElementName = "RoundTowardNegativeInfinity";

        #region Fields
        /// <summary>
        /// Item0 is the configurable Double output and Item1 the Double input x; the hotspot code
        /// relies on this order.
        /// </summary>
        private TwoItemEnumerable<Element> _terminals;
        #endregion
        #region Constructors
        protected RoundTowardNegativeInfinity() : base()
        {
            this._terminals = new TwoItemEnumerable<Element>();
            // Only the output is configurable; AddParsedComponent can replace it by identifier
            // match, while the input is never replaced.
            this._terminals.Item0 = new ConfigurableTerminal(Direction.Output, PFTypes.Double, @"floor(x): largest int <= x");
            this._terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, @"x");
            this.SetIconViewGeometry();
        }
        #endregion

        #region Overridden Element implementation
        public override IEnumerable<Element> Components
        {
            get { return this._terminals; }
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        protected override void AddParsedComponent(Element component)
        {
            // See if the configurable terminal is being inserted.
            ConfigurableTerminal t = component as ConfigurableTerminal;
            // A parsed ConfigurableTerminal replaces the output only when its TerminalIdentifier
            // equals the current output's; any other component is not stored by this override.
            if (t != null && ((NodeTerminal)_terminals.Item0).TerminalIdentifier == t.TerminalIdentifier)
            {
                _terminals.Item0 = t;


                this.OnComponentInserted(_terminals.Item0);
            }
        }
        #endregion
        #region Overridden Primitive implementation
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.RoundTowardNegativeInfinity; }
        }
        #endregion
        #region XML Factory
        /// <summary>
        /// Registers Create as the parser for the RoundTowardNegativeInfinity element; geometry is
        /// set in the constructor before Init.
        /// </summary>
        [XmlParserFactoryMethod("RoundTowardNegativeInfinity", "http://www.ni.com/LabVIEW.VI")]
        public static RoundTowardNegativeInfinity Create(IElementCreateInfo elementCreateInfo)
        {
            RoundTowardNegativeInfinity element = new RoundTowardNegativeInfinity();
            element.Init(elementCreateInfo);
            return element;
        }
        #endregion
        /// <summary>
        /// Update element's view after auto layout
        /// </summary>
        /// <param name ="hints"> Hint about what needs to be done with the view</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence over a bounds hint; with neither, nothing is
            // rearranged.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Icon)
                {
                    // Restore the Icon view to it's original form:

                    this.SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // The element just moved, routing has been done:
                this.ArrangeListViewOutputs();
            }
        }
        #region Custom Arrangement code

        /// <summary>
        /// Same layout as Negate: a 30 by 30 icon at the current position, output at (30, 15) on
        /// the right edge and input at (0, 15) on the left, both halfway down.
        /// </summary>
        private void SetIconViewGeometry()
        {
            this.Bounds = new SMRect(Left, Top, 30, 30);
            NodeTerminal[] terminals = this._terminals.OfType<NodeTerminal>().ToArray();

            terminals[0].Hotspot = new SMPoint(30, 15);

            terminals[1].Hotspot = new SMPoint(0, 15);
        }
        #endregion

        /// <summary>
        /// Returns None whatever terminal is passed.
        /// </summary>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            return ConfigurableTerminalCapabilities.None;
        }
    }

    // Class RoundTowardPositiveInfinity
    [ExportOverloadInformation("NI:RoundTowardPositiveInfinity")]
    public class RoundTowardPositiveInfinity : ConfigurablePrimitive
    {
        /// <summary>
        /// Local XML name; it must match the literal in the factory attribute on Create.
        /// </summary>
        public const string ElementName = "RoundTowardPositiveInfinity";

        #region Fields
        /// <summary>
        /// Item0 is the configurable Double output and Item1 the Double input x; the hotspot code
        /// relies on this order.
        /// </summary>
        private TwoItemEnumerable<Element> _terminals;
        #endregion
        #region Constructors
        protected RoundTowardPositiveInfinity() : base()
        {
            this._terminals = new TwoItemEnumerable<Element>();
            // Only the output is configurable; AddParsedComponent can replace it by identifier
            // match, while the input is never replaced.
            this._terminals.Item0 = new ConfigurableTerminal(Direction.Output, PFTypes.Double, @"ceil(x): smallest int >= x");
            this._terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, @"x");
            this.SetIconViewGeometry();
        }
        #endregion

        #region Overridden Element implementation
        public override IEnumerable<Element> Components
        {
            get { return this._terminals; }
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        protected override void AddParsedComponent(Element component)
        {
            // See if the configurable terminal is being inserted.
            ConfigurableTerminal t = component as ConfigurableTerminal;
            // A parsed ConfigurableTerminal replaces the output only when its TerminalIdentifier
            // equals the current output's; any other component is not stored by this override.
            if (t != null && ((NodeTerminal)_terminals.Item0).TerminalIdentifier == t.TerminalIdentifier)
            {
                _terminals.Item0 = t;


                this.OnComponentInserted(_terminals.Item0);
            }
        }
        #endregion
        #region Overridden Primitive implementation
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.RoundTowardPositiveInfinity; }
        }
        #endregion
        #region XML Factory
        /// <summary>
        /// Registers Create as the parser for the RoundTowardPositiveInfinity element; geometry is
        /// set in the constructor before Init.
        /// </summary>
        [XmlParserFactoryMethod("RoundTowardPositiveInfinity", "http://www.ni.com/LabVIEW.VI")]
        public static RoundTowardPositiveInfinity Create(IElementCreateInfo elementCreateInfo)
        {
            RoundTowardPositiveInfinity element = new RoundTowardPositiveInfinity();
            element.Init(elementCreateInfo);
            return element;
        }
        #endregion
        /// <summary>
        /// Update element's view after auto layout
        /// </summary>
        /// <param name ="hints"> Hint about what needs to be done with the view</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence over a bounds hint; with neither, nothing is
            // rearranged.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Icon)
                {
                    // Restore the Icon view to it's original form:

                    this.SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // The element just moved, routing has been done:
                this.ArrangeListViewOutputs();
            }
        }
        #region Custom Arrangement code

        /// <summary>
        /// A 30 by 30 icon at the current position, output at (30, 15) and input at (0, 15), so the
        /// wire runs straight across at mid height.
        /// </summary>
        private void SetIconViewGeometry()
        {
            this.Bounds = new SMRect(Left, Top, 30, 30);
            NodeTerminal[] terminals = this._terminals.OfType<NodeTerminal>().ToArray();

            terminals[0].Hotspot = new SMPoint(30, 15);

            terminals[1].Hotspot = new SMPoint(0, 15);
        }
        #endregion

        /// <summary>
        /// Returns None whatever terminal is passed.
        /// </summary>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            return ConfigurableTerminalCapabilities.None;
        }
    }

    // Class Implies
    public class Implies : Primitive
    {
        /// <summary>
        /// Local XML name; it must match the literal in the factory attribute on Create.
        /// </summary>
        public const string ElementName = "Implies";

        #region Fields
        /// <summary>
        /// Item0 is the Boolean output, Item1 the input y and Item2 the input x; y comes before x
        /// in slot order, which the hotspot code follows.
        /// </summary>
        private readonly ThreeItemEnumerable<Element> _terminals;
        #endregion
        #region Constructors
        protected Implies() : base()
        {
            this._terminals = new ThreeItemEnumerable<Element>();
            // All three terminals are plain Boolean NodeTerminals, so nothing here is configurable
            // or replaced during parsing.
            this._terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Boolean, @"x .implies. y?");
            this._terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Boolean, @"y");
            this._terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Boolean, @"x");
            this.SetIconViewGeometry();
        }
        #endregion

        #region Overridden Element implementation
        public override IEnumerable<Element> Components
        {
            get { return this._terminals; }
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        #endregion
        #region Overridden Primitive implementation
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.Implies; }
        }
        #endregion
        #region XML Factory
        /// <summary>
        /// Registers Create as the parser for the Implies element; geometry is set in the
        /// constructor before Init.
        /// </summary>
        [XmlParserFactoryMethod("Implies", "http://www.ni.com/LabVIEW.VI")]
        public static Implies Create(IElementCreateInfo elementCreateInfo)
        {
            Implies element = new Implies();
            element.Init(elementCreateInfo);
            return element;
        }
        #endregion
        /// <summary>
        /// Update element's view after auto layout
        /// </summary>
        /// <param name ="hints"> Hint about what needs to be done with the view</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence over a bounds hint; with neither, nothing is
            // rearranged.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Icon)
                {
                    // Restore the Icon view to it's original form:

                    this.SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // The element just moved, routing has been done:
                this.ArrangeListViewOutputs();
            }
        }
        #region Custom Arrangement code

        private void SetIconViewGeometry()
        {
            // The icon is 25 wide and 20 high: the output sits at (25, 10), the middle of the
            // right edge; index 1, y, enters low at (0, 15) and index 2, x, high at (0, 5), so x
            // is drawn above y even though y comes first in slot order.
            this.Bounds = new SMRect(Left, Top, 25, 20);
            NodeTerminal[] terminals = this._terminals.OfType<NodeTerminal>().ToArray();

            terminals[0].Hotspot = new SMPoint(25, 10);

            terminals[1].Hotspot = new SMPoint(0, 15);

            terminals[2].Hotspot = new SMPoint(0, 5);
        }
        #endregion

    }

    // Class IsFirstCall
    public class IsFirstCall : Primitive
    {
        /// <summary>
        /// Local XML name; it must match the literal in the factory attribute on Create.
        /// </summary>
        public const string ElementName = "IsFirstCall";

        #region Fields
        /// <summary>
        /// A single slot holding the Boolean output; the node has no inputs.
        /// </summary>
        private readonly OneItemEnumerable<Element> _terminals;
        #endregion
        #region Constructors
        protected IsFirstCall() : base()
        {
            this._terminals = new OneItemEnumerable<Element>();
            this._terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Boolean, @"First Call?: T/F");
            this.SetIconViewGeometry();
        }
        #endregion

        #region Overridden Element implementation
        public override IEnumerable<Element> Components
        {
            get { return this._terminals; }
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        #endregion
        #region Overridden Primitive implementation
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.IsFirstCall; }
        }
        #endregion
        #region XML Factory
        /// <summary>
        /// Registers Create as the parser for the IsFirstCall element; geometry is set in the
        /// constructor before Init.
        /// </summary>
        [XmlParserFactoryMethod("IsFirstCall", "http://www.ni.com/LabVIEW.VI")]
        public static IsFirstCall Create(IElementCreateInfo elementCreateInfo)
        {
            IsFirstCall element = new IsFirstCall();
            element.Init(elementCreateInfo);
            return element;
        }
        #endregion
        /// <summary>
        /// Update element's view after auto layout
        /// </summary>
        /// <param name ="hints"> Hint about what needs to be done with the view</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence over a bounds hint; with neither, nothing is
            // rearranged.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Icon)
                {
                    // Restore the Icon view to it's original form:

                    this.SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // The element just moved, routing has been done:
                this.ArrangeListViewOutputs();
            }
        }
        #region Custom Arrangement code

        private void SetIconViewGeometry()
        {
            // The smallest icon here, 15 by 15; its only hotspot, the output, is at (15, 5), on
            // the right edge but a third of the way down rather than centred.
            this.Bounds = new SMRect(Left, Top, 15, 15);
            NodeTerminal[] terminals = this._terminals.OfType<NodeTerminal>().ToArray();

            terminals[0].Hotspot = new SMPoint(15, 5);
        }
        #endregion

    }

    // Class IsEqualTo0
    [ExportOverloadInformation("NI:IsEqualTo0")]
    public class IsEqualTo0 : Primitive
    {
        /// <summary>
        /// Local XML name; it must match the literal in the factory attribute on Create.
        /// </summary>
        public const string ElementName = "IsEqualTo0";

        #region Fields
        /// <summary>
        /// Item0 is the Boolean output and Item1 the Double input x; the class is a plain
        /// Primitive, so neither terminal is replaced during parsing.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals;
        #endregion
        #region Constructors
        protected IsEqualTo0() : base()
        {
            this._terminals = new TwoItemEnumerable<Element>();
            this._terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Boolean, @"x = 0?");
            this._terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, @"x");
            this.SetIconViewGeometry();
        }
        #endregion

        #region Overridden Element implementation
        public override IEnumerable<Element> Components
        {
            get { return this._terminals; }
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        #endregion
        #region Overridden Primitive implementation
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.IsEqualTo0; }
        }
        #endregion
        #region XML Factory
        /// <summary>
        /// Registers Create as the parser for the IsEqualTo0 element; geometry is set in the
        /// constructor before Init.
        /// </summary>
        [XmlParserFactoryMethod("IsEqualTo0", "http://www.ni.com/LabVIEW.VI")]
        public static IsEqualTo0 Create(IElementCreateInfo elementCreateInfo)
        {
            IsEqualTo0 element = new IsEqualTo0();
            element.Init(elementCreateInfo);
            return element;
        }
        #endregion
        /// <summary>
        /// Update element's view after auto layout
        /// </summary>
        /// <param name ="hints"> Hint about what needs to be done with the view</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence over a bounds hint; with neither, nothing is
            // rearranged.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Icon)
                {
                    // Restore the Icon view to it's original form:

                    this.SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // The element just moved, routing has been done:
                this.ArrangeListViewOutputs();
            }
        }
        #region Custom Arrangement code

        private void SetIconViewGeometry()
        {
            // A 30 by 30 icon at the current position with the Boolean output at (30, 15) on the
            // right edge and the input at (0, 15) on the left, both halfway down.
            this.Bounds = new SMRect(Left, Top, 30, 30);
            NodeTerminal[] terminals = this._terminals.OfType<NodeTerminal>().ToArray();

            terminals[0].Hotspot = new SMPoint(30, 15);

            terminals[1].Hotspot = new SMPoint(0, 15);
        }
        #endregion

    }
}
