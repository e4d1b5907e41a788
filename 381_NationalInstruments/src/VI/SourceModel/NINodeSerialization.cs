/*
 * Defines four arithmetic primitive nodes (Sign, Subtract, Divide and AbsoluteValue), each owning
 * a fixed set of terminals in a small inline enumerable, with the output at Item0 and the inputs
 * after it. Each node is built by its static Create factory, which is tagged for XML parsing: the
 * protected constructor creates the default terminals and lays out the 30 by 30 icon, then Init
 * applies the create info. In the three ConfigurablePrimitive nodes, a parsed ConfigurableTerminal
 * replaces the default output when their identifiers match. EnsureView chooses between the icon
 * layout and the base class list-view arrangements according to the hints it receives.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a primitive node "Sign".
    /// </summary>
    [ExportOverloadInformation("NI:Sign")]
    public class Sign : ConfigurablePrimitive
    {
        /// <summary>
        /// The element name of this element.
        /// </summary>
        public new const string ElementName = "Sign";

        /// <summary>
        /// Holds the output at Item0 and the single input at Item1; AddParsedComponent may replace
        /// Item0 after construction, so the order must stay output first.
        /// </summary>
        private TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Constructs a <see cref="Sign"/>.
        /// </summary>
        protected Sign()
        {
            // Default constructor
            _terminals = default(TwoItemEnumerable<Element>);
            // The output is a ConfigurableTerminal rather than a plain NodeTerminal, so a
            // ConfigurableTerminal read from the file can take its place in AddParsedComponent.
            _terminals.Item0 = new NationalInstruments.SourceModel.ConfigurableTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Double, @"-1, 0, 1");
            _terminals.Item1 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, @"number");
            
            // Lays out the icon at construction time, before Init runs, so a freshly created node
            // already has bounds and hotspots for the default template.
            SetIconViewGeometry();
        }
        
        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override System.Xml.Linq.XName XmlElementName => System.Xml.Linq.XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            // Only ConfigurableTerminal components are considered; any other parsed component,
            // including plain input terminals, is ignored here and the defaults from the
            // constructor stay in place.
            var asTerminal = component as ConfigurableTerminal;
            if (asTerminal != null)
            {
                // The parsed terminal replaces the default output only when its identifier equals
                // the current Item0 identifier; a ConfigurableTerminal with any other identifier
                // is dropped without error.
                if ((_terminals.Item0 as NodeTerminal).TerminalIdentifier == asTerminal.TerminalIdentifier)
                {
                    _terminals.Item0 = asTerminal;
                    // Raises the insertion notification for the terminal that is now stored, so
                    // the base class sees the parsed terminal instead of the discarded default.
                    OnComponentInserted(_terminals.Item0);
                }
            }
        }

        /// <summary>
        /// Identifies the primitive kind.
        /// </summary>
        public override PrimitiveKind Kind => PrimitiveKind.Sign;
        
        /// <summary>
        /// Creates a new Sign during XML parsing.
        /// </summary>
        /// <param name="elementCreateInfo">The <see cref="IElementCreateInfo"/> containing the mappings for this element.</param>
        /// <returns>The new Sign being parsed.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static Sign Create(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            // The constructor is protected, so this factory is the way the parser gets an
            // instance; terminals and icon geometry exist before Init applies the parsed create
            // info.
            var primitive = new Sign();
            primitive.Init(elementCreateInfo);
            return primitive;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence: when it is present the bounds hint is not looked
            // at, even if both are set.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Default)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    // Any template other than Default uses the base class list layout instead of
                    // the fixed icon geometry.
                    ArrangeListView();
                }
                return;
            }
            
            // Reached only without a template hint; with neither hint set, EnsureView changes
            // nothing.
            if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
                return;
            }
        }

        private void SetIconViewGeometry()
        {
            // Keeps the current Left and Top and forces a 30 by 30 size, so the hotspots below are
            // relative to that square.
            Bounds = new SMRect(Left, Top, 30, 30);

            // The array order follows the enumeration order, so index 0 is the output and index 1
            // the input as long as Item0 is a NodeTerminal, which AddParsedComponent also relies
            // on when it casts Item0.
            NodeTerminal[] nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Output at the middle of the right edge (x 30, y 15 of the 30 by 30 square).
            nodeTerminals[0].Hotspot = new SMPoint(30, 15);
            // Input at the middle of the left edge, directly across from the output.
            nodeTerminals[1].Hotspot = new SMPoint(0, 15);
        }
        
        /// <summary>
        /// Returns an enumeration of <see cref="ConfigurableTerminalCapabilities"/> for a given <see cref="ConfigurableTerminal"/>.
        /// </summary>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // Sign offers no extra capabilities for its configurable output, unlike Subtract and
            // Divide.
            return ConfigurableTerminalCapabilities.None;
        }

    }

    /// <summary>
    /// Represents a primitive node "Subtract".
    /// </summary>
    [ExportOverloadInformation("NI:Subtract")]
    public class Subtract : ConfigurablePrimitive
    {
        /// <summary>
        /// The element name of this element.
        /// </summary>
        public new const string ElementName = "Subtract";

        /// <summary>
        /// Output at Item0, then input y at Item1 and input x at Item2; the hotspot indexes in
        /// SetIconViewGeometry depend on this order.
        /// </summary>
        private ThreeItemEnumerable<Element> _terminals;

        /// <summary>
        /// Constructs a <see cref="Subtract"/>.
        /// </summary>
        protected Subtract()
        {
            // Default constructor
            _terminals = default(ThreeItemEnumerable<Element>);
            // The output is configurable so that a parsed ConfigurableTerminal with the same
            // identifier can replace it.
            _terminals.Item0 = new NationalInstruments.SourceModel.ConfigurableTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Double, @"x-y");
            _terminals.Item1 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, @"y");
            // x is stored after y even though its hotspot sits higher on the icon.
            _terminals.Item2 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, @"x");
            
            SetIconViewGeometry();
        }
        
        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override System.Xml.Linq.XName XmlElementName => System.Xml.Linq.XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            var asTerminal = component as ConfigurableTerminal;
            if (asTerminal != null)
            {
                // Same replacement rule as Sign: only a ConfigurableTerminal whose identifier
                // matches the current output replaces Item0, and every other component is ignored.
                if ((_terminals.Item0 as NodeTerminal).TerminalIdentifier == asTerminal.TerminalIdentifier)
                {
                    _terminals.Item0 = asTerminal;
                    OnComponentInserted(_terminals.Item0);
                }
            }
        }

        /// <summary>
        /// Identifies the primitive kind.
        /// </summary>
        public override PrimitiveKind Kind => PrimitiveKind.Subtract;
        
        /// <summary>
        /// Creates a new Subtract during XML parsing.
        /// </summary>
        /// <param name="elementCreateInfo">The <see cref="IElementCreateInfo"/> containing the mappings for this element.</param>
        /// <returns>The new Subtract being parsed.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static Subtract Create(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            var primitive = new Subtract();
            primitive.Init(elementCreateInfo);
            return primitive;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Default)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
                return;
            }
            
            if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
                return;
            }
        }

        /// <summary>
        /// Uses the same 30 by 30 square as the other primitives, keeping the node's current
        /// position.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 30, 30);

            NodeTerminal[] nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Output at the middle of the right edge.
            nodeTerminals[0].Hotspot = new SMPoint(30, 15);
            // y (Item1) sits lower on the left edge, at y 20.
            nodeTerminals[1].Hotspot = new SMPoint(0, 20);
            // x (Item2) sits higher on the left edge, at y 5, so the two inputs are 15 units apart
            // and symmetric about the output's y 15.
            nodeTerminals[2].Hotspot = new SMPoint(0, 5);
        }
        
        /// <summary>
        /// Returns an enumeration of <see cref="ConfigurableTerminalCapabilities"/> for a given <see cref="ConfigurableTerminal"/>.
        /// </summary>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // Returns the Subtract capability for whatever terminal is passed; the argument is not
            // inspected.
            return ConfigurableTerminalCapabilities.Subtract;
        }

    }

    /// <summary>
    /// Represents a primitive node "Divide".
    /// </summary>
    [ExportOverloadInformation("NI:Divide")]
    public class Divide : ConfigurablePrimitive
    {
        /// <summary>
        /// The element name of this element.
        /// </summary>
        public new const string ElementName = "Divide";

        /// <summary>
        /// Same layout as Subtract: output x/y at Item0, y at Item1, x at Item2.
        /// </summary>
        private ThreeItemEnumerable<Element> _terminals;

        /// <summary>
        /// Constructs a <see cref="Divide"/>.
        /// </summary>
        protected Divide()
        {
            // Default constructor
            _terminals = default(ThreeItemEnumerable<Element>);
            // Configurable output, replaceable during parsing by a ConfigurableTerminal with a
            // matching identifier.
            _terminals.Item0 = new NationalInstruments.SourceModel.ConfigurableTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Double, @"x/y");
            _terminals.Item1 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, @"y");
            _terminals.Item2 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, @"x");
            
            SetIconViewGeometry();
        }
        
        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override System.Xml.Linq.XName XmlElementName => System.Xml.Linq.XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            var asTerminal = component as ConfigurableTerminal;
            if (asTerminal != null)
            {
                // Only a matching ConfigurableTerminal replaces the default output; everything
                // else is dropped.
                if ((_terminals.Item0 as NodeTerminal).TerminalIdentifier == asTerminal.TerminalIdentifier)
                {
                    _terminals.Item0 = asTerminal;
                    OnComponentInserted(_terminals.Item0);
                }
            }
        }

        /// <summary>
        /// Identifies the primitive kind.
        /// </summary>
        public override PrimitiveKind Kind => PrimitiveKind.Divide;
        
        /// <summary>
        /// Creates a new Divide during XML parsing.
        /// </summary>
        /// <param name="elementCreateInfo">The <see cref="IElementCreateInfo"/> containing the mappings for this element.</param>
        /// <returns>The new Divide being parsed.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static Divide Create(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            var primitive = new Divide();
            primitive.Init(elementCreateInfo);
            return primitive;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Default)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
                return;
            }
            
            if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
                return;
            }
        }

        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 30, 30);

            NodeTerminal[] nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Output at the middle of the right edge.
            nodeTerminals[0].Hotspot = new SMPoint(30, 15);
            // Divisor y on the lower left (y 20).
            nodeTerminals[1].Hotspot = new SMPoint(0, 20);
            // Dividend x on the upper left (y 5), matching the Subtract layout.
            nodeTerminals[2].Hotspot = new SMPoint(0, 5);
        }
        
        /// <summary>
        /// Returns an enumeration of <see cref="ConfigurableTerminalCapabilities"/> for a given <see cref="ConfigurableTerminal"/>.
        /// </summary>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // Returns the Divide capability regardless of the terminal argument.
            return ConfigurableTerminalCapabilities.Divide;
        }

    }

    /// <summary>
    /// Represents a primitive node "Absolute Value".
    /// </summary>
    [ExportOverloadInformation("NI:AbsoluteValue")]
    public class AbsoluteValue : Primitive
    {
        /// <summary>
        /// The element name of this element.
        /// </summary>
        public new const string ElementName = "AbsoluteValue";

        /// <summary>
        /// Set only in the constructor; this class derives from Primitive and has no
        /// AddParsedComponent override, so its own code never swaps a terminal after construction.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Constructs a <see cref="AbsoluteValue"/>.
        /// </summary>
        protected AbsoluteValue()
        {
            // Default constructor
            _terminals = default(TwoItemEnumerable<Element>);
            // Both terminals are plain NodeTerminals, so nothing here lets a parsed terminal
            // replace the output.
            _terminals.Item0 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Double, @"abs(x)");
            _terminals.Item1 = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, @"x");
            
            // Gives the node its default icon bounds and hotspots before Init runs.
            SetIconViewGeometry();
        }
        
        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override System.Xml.Linq.XName XmlElementName => System.Xml.Linq.XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");

        /// <summary>
        /// Identifies the primitive kind.
        /// </summary>
        public override PrimitiveKind Kind => PrimitiveKind.AbsoluteValue;
        
        /// <summary>
        /// Creates a new AbsoluteValue during XML parsing.
        /// </summary>
        /// <param name="elementCreateInfo">The <see cref="IElementCreateInfo"/> containing the mappings for this element.</param>
        /// <returns>The new AbsoluteValue being parsed.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static AbsoluteValue Create(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            var primitive = new AbsoluteValue();
            primitive.Init(elementCreateInfo);
            return primitive;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Default)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
                return;
            }
            
            // Without a template hint, a bounds hint only rearranges the list-view outputs; with
            // no hints at all nothing changes.
            if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
                return;
            }
        }

        private void SetIconViewGeometry()
        {
            // Forces a 30 by 30 square at the current position.
            Bounds = new SMRect(Left, Top, 30, 30);

            NodeTerminal[] nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Output abs(x) at the middle of the right edge (30, 15).
            nodeTerminals[0].Hotspot = new SMPoint(30, 15);
            // Input x at the middle of the left edge (0, 15), level with the output.
            nodeTerminals[1].Hotspot = new SMPoint(0, 15);
        }
    }
} // end namespace
