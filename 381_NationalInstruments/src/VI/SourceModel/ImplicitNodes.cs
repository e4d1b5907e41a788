using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Trigonometric: InverseSine.
    /// </summary>
    public class InverseSine : Primitive
    {
        /// <summary>
        /// Name of the XML element for <see cref="InverseSine"/>.
        /// </summary>
        /// <remarks>
        /// CAREFUL! You should always specify XmlElementName.Element(InverseSine.ElementName) with the namespace XmlConstants.VINameSpace
        /// from NationalInstruments.SourceModel.Persistence.
        /// </remarks>
        public const string ElementName = "InverseSine";

        /// <summary>
        /// The holder has exactly two slots, one output and one input. Components hands out this
        /// same holder, so its order is also the order callers see.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals = new TwoItemEnumerable<Element>();

        /// <summary>
        /// Creates the default <see cref="InverseSine"/> function.
        /// </summary>
        protected InverseSine()
        {
            // Item0 must stay the output and Item1 the input. SetIconViewGeometry places terminals
            // by index, so swapping the slots would put the output on the left edge.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Double,
                "arcsin(x)");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "x");
            // This call needs both terminals already set. Calling it before the assignments leaves
            // OfType with fewer than two items, and terminals[1] throws.
            SetIconViewGeometry();
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            // Returns the live holder rather than a copy, so the terminal order seen here matches
            // the indexes used in SetIconViewGeometry.
            get { return _terminals; }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            // This name and namespace must match the XmlParserFactoryMethod attribute on Create.
            // Otherwise a saved node is written under a name the parser cannot map back to this
            // class.
            get { return XName.Get(ElementName, XmlConstants.VINameSpace); }
        }

        /// <inheritdoc/>
        public override PrimitiveKind Kind
        {
            // Each class returns its own kind. Copying a class without changing this value would
            // make two node types report the same kind.
            get { return PrimitiveKind.InverseSine; }
        }

        /// <summary>
        /// Parse XML data into a InverseSine primitive VI element.
        /// </summary>
        /// <param name="elementCreateInfo">Information needed to create a new element.</param>
        [XmlParserFactoryMethod(ElementName, XmlConstants.VINameSpace)]
        public static InverseSine Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is protected, so outside code gets new instances only through this
            // factory. Terminals and icon geometry exist before Init applies the create info.
            var element = new InverseSine();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout for the new template. A bounds-only
            // change rearranges just the outputs. Any other hint leaves the layout as it is.
            if (hints.HasTemplateHint())
            {
                // The icon template always returns to the fixed 30 by 30 geometry, discarding any
                // size set while in another template.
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
                // Only the outputs are rearranged on a resize; the inputs keep their places.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets the Node's Icon View Geometry.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Only the size is reset. Left and Top are reused so the node keeps its place on the
            // diagram. Every node in this file uses the same 30 by 30 icon box.
            Bounds = new SMRect(Left, Top, 30, 30);
            // OfType drops null slots and anything that is not a NodeTerminal. Indexes 0 and 1 are
            // valid only while both slots hold NodeTerminals, which the constructor guarantees.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output hotspot sits on the right edge (x 30 equals the box width), 5 units down.
            // The input hotspot mirrors it on the left edge at x 0, so wires enter left and leave
            // right at the same height.
            terminals[0].Hotspot = new SMPoint(30, 5f);
            terminals[1].Hotspot = new SMPoint(0, 5);
        }
    }

    /// <summary>
    /// Trigonometric: InverseCosine.
    /// </summary>
    public class InverseCosine : Primitive
    {
        /// <summary>
        /// Name of the XML element for <see cref="InverseCosine"/>.
        /// </summary>
        /// <remarks>
        /// CAREFUL! You should always specify XmlElementName.Element(InverseCosine.ElementName) with the namespace XmlConstants.VINameSpace
        /// from NationalInstruments.SourceModel.Persistence.
        /// </remarks>
        public const string ElementName = "InverseCosine";

        private readonly TwoItemEnumerable<Element> _terminals = new TwoItemEnumerable<Element>();

        /// <summary>
        /// Creates the default <see cref="InverseCosine"/> function.
        /// </summary>
        protected InverseCosine()
        {
            // As in the other nodes, Item0 is the output and Item1 the input, matching the indexes
            // used in SetIconViewGeometry.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Double,
                "arccos(x)");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "x");
            // Must follow both assignments, or the indexed hotspot setup runs short of terminals.
            SetIconViewGeometry();
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            // Must match the attribute on Create so saved files load back into this class.
            get { return XName.Get(ElementName, XmlConstants.VINameSpace); }
        }

        /// <inheritdoc/>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.InverseCosine; }
        }

        /// <summary>
        /// Parse XML data into a InverseCosine primitive VI element.
        /// </summary>
        /// <param name="elementCreateInfo">Information needed to create a new element.</param>
        [XmlParserFactoryMethod(ElementName, XmlConstants.VINameSpace)]
        public static InverseCosine Create(IElementCreateInfo elementCreateInfo)
        {
            // The protected constructor leaves this factory as the only outside way to create the
            // node. Init runs after the terminals exist.
            var element = new InverseCosine();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint rebuilds the full layout, while a bounds hint moves only the
            // outputs.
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
        /// Sets the Node's Icon View Geometry.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Keeps Left and Top and resets the size to the fixed 30 by 30 icon box.
            Bounds = new SMRect(Left, Top, 30, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30, 5f);
            terminals[1].Hotspot = new SMPoint(0, 5);
        }
    }

    /// <summary>
    /// Trigonometric: InverseTangent.
    /// </summary>
    public class InverseTangent : Primitive
    {
        /// <summary>
        /// Name of the XML element for <see cref="InverseTangent"/>.
        /// </summary>
        /// <remarks>
        /// CAREFUL! You should always specify XmlElementName.Element(InverseTangent.ElementName) with the namespace XmlConstants.VINameSpace
        /// from NationalInstruments.SourceModel.Persistence.
        /// </remarks>
        public const string ElementName = "InverseTangent";

        private readonly TwoItemEnumerable<Element> _terminals = new TwoItemEnumerable<Element>();

        /// <summary>
        /// Creates the default <see cref="InverseTangent"/> function.
        /// </summary>
        protected InverseTangent()
        {
            // The output goes in Item0 and the input in Item1. The hotspot indexes depend on this
            // order.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Double,
                "arctan(x)");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "x");
            // Runs only after both terminals are set, because the geometry code indexes two
            // NodeTerminals.
            SetIconViewGeometry();
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            // Kept in step with the XmlParserFactoryMethod attribute so the node round-trips
            // through save and load.
            get { return XName.Get(ElementName, XmlConstants.VINameSpace); }
        }

        /// <inheritdoc/>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.InverseTangent; }
        }

        /// <summary>
        /// Parse XML data into a InverseTangent primitive VI element.
        /// </summary>
        /// <param name="elementCreateInfo">Information needed to create a new element.</param>
        [XmlParserFactoryMethod(ElementName, XmlConstants.VINameSpace)]
        public static InverseTangent Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new InverseTangent();
            element.Init(elementCreateInfo);
            return element;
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

        /// <summary>
        /// Sets the Node's Icon View Geometry.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 30, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30, 5f);
            terminals[1].Hotspot = new SMPoint(0, 5);
        }
    }

    /// <summary>
    /// Exponential: NaturalLogarithm.
    /// </summary>
    public class NaturalLogarithm : Primitive
    {
        /// <summary>
        /// Name of the XML element for <see cref="NaturalLogarithm"/>.
        /// </summary>
        /// <remarks>
        /// CAREFUL! You should always specify XmlElementName.Element(NaturalLogarithm.ElementName) with the namespace XmlConstants.VINameSpace
        /// from NationalInstruments.SourceModel.Persistence.
        /// </remarks>
        public const string ElementName = "NaturalLogarithm";

        private readonly TwoItemEnumerable<Element> _terminals = new TwoItemEnumerable<Element>();

        /// <summary>
        /// Creates the default <see cref="NaturalLogarithm"/> function.
        /// </summary>
        protected NaturalLogarithm()
        {
            // Output first, input second. Changing the order moves the output hotspot to the left
            // edge.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Double,
                "ln(x)");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "x");
            // Needs both slots filled first, since OfType skips nulls and the indexing expects two
            // items.
            SetIconViewGeometry();
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            // Must equal the name and namespace on the factory attribute, or saved nodes cannot be
            // parsed back.
            get { return XName.Get(ElementName, XmlConstants.VINameSpace); }
        }

        /// <inheritdoc/>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.NaturalLogarithm; }
        }

        /// <summary>
        /// Parse XML data into a NaturalLogarithm primitive VI element.
        /// </summary>
        /// <param name="elementCreateInfo">Information needed to create a new element.</param>
        [XmlParserFactoryMethod(ElementName, XmlConstants.VINameSpace)]
        public static NaturalLogarithm Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new NaturalLogarithm();
            element.Init(elementCreateInfo);
            return element;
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

        /// <summary>
        /// Sets the Node's Icon View Geometry.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 30, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30, 5f);
            terminals[1].Hotspot = new SMPoint(0, 5);
        }
    }

    /// <summary>
    /// Exponential: LogarithmBase10.
    /// </summary>
    public class LogarithmBase10 : Primitive
    {
        /// <summary>
        /// Name of the XML element for <see cref="LogarithmBase10"/>.
        /// </summary>
        /// <remarks>
        /// CAREFUL! You should always specify XmlElementName.Element(LogarithmBase10.ElementName) with the namespace XmlConstants.VINameSpace
        /// from NationalInstruments.SourceModel.Persistence.
        /// </remarks>
        public const string ElementName = "LogarithmBase10";

        private readonly TwoItemEnumerable<Element> _terminals = new TwoItemEnumerable<Element>();

        /// <summary>
        /// Creates the default <see cref="LogarithmBase10"/> function.
        /// </summary>
        protected LogarithmBase10()
        {
            // Slot order is output then input, which SetIconViewGeometry relies on.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Double,
                "log(x)");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "x");
            // Called last, once both terminals exist, so the indexed hotspot setup has two items.
            SetIconViewGeometry();
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            // Must agree with the factory attribute so the element reloads as this type.
            get { return XName.Get(ElementName, XmlConstants.VINameSpace); }
        }

        /// <inheritdoc/>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.LogarithmBase10; }
        }

        /// <summary>
        /// Parse XML data into a LogarithmBase10 primitive VI element.
        /// </summary>
        /// <param name="elementCreateInfo">Information needed to create a new element.</param>
        [XmlParserFactoryMethod(ElementName, XmlConstants.VINameSpace)]
        public static LogarithmBase10 Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new LogarithmBase10();
            element.Init(elementCreateInfo);
            return element;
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

        /// <summary>
        /// Sets the Node's Icon View Geometry.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 30, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30, 5f);
            terminals[1].Hotspot = new SMPoint(0, 5);
        }
    }

    /// <summary>
    /// Exponential: Exponential.
    /// </summary>
    public class Exponential : Primitive
    {
        /// <summary>
        /// Name of the XML element for <see cref="Exponential"/>.
        /// </summary>
        /// <remarks>
        /// CAREFUL! You should always specify XmlElementName.Element(Exponential.ElementName) with the namespace XmlConstants.VINameSpace
        /// from NationalInstruments.SourceModel.Persistence.
        /// </remarks>
        public const string ElementName = "Exponential";

        private readonly TwoItemEnumerable<Element> _terminals = new TwoItemEnumerable<Element>();

        /// <summary>
        /// Creates the default <see cref="Exponential"/> function.
        /// </summary>
        protected Exponential()
        {
            // Item0 holds the output and Item1 the input, matching the hotspot indexes.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Double,
                "exp(x)");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "x");
            // Must come after the terminal assignments for the indexed geometry to find both
            // terminals.
            SetIconViewGeometry();
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            // Paired with the factory attribute; a mismatch breaks loading of saved nodes.
            get { return XName.Get(ElementName, XmlConstants.VINameSpace); }
        }

        /// <inheritdoc/>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.Exponential; }
        }

        /// <summary>
        /// Parse XML data into a Exponential primitive VI element.
        /// </summary>
        /// <param name="elementCreateInfo">Information needed to create a new element.</param>
        [XmlParserFactoryMethod(ElementName, XmlConstants.VINameSpace)]
        public static Exponential Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new Exponential();
            element.Init(elementCreateInfo);
            return element;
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

        /// <summary>
        /// Sets the Node's Icon View Geometry.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 30, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30, 5f);
            terminals[1].Hotspot = new SMPoint(0, 5);
        }
    }

    /// <summary>
    /// Exponential: PowerOf10.
    /// </summary>
    public class PowerOf10 : Primitive
    {
        /// <summary>
        /// Name of the XML element for <see cref="PowerOf10"/>.
        /// </summary>
        /// <remarks>
        /// CAREFUL! You should always specify XmlElementName.Element(PowerOf10.ElementName) with the namespace XmlConstants.VINameSpace
        /// from NationalInstruments.SourceModel.Persistence.
        /// </remarks>
        public const string ElementName = "PowerOf10";

        private readonly TwoItemEnumerable<Element> _terminals = new TwoItemEnumerable<Element>();

        /// <summary>
        /// Creates the default <see cref="PowerOf10"/> function.
        /// </summary>
        protected PowerOf10()
        {
            // Output in Item0 and input in Item1, the order the icon geometry indexes.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Double,
                "10^x");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "x");
            // Needs both terminals present, or terminals[1] goes out of range.
            SetIconViewGeometry();
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            // Must match the attribute on Create for saved nodes to load back.
            get { return XName.Get(ElementName, XmlConstants.VINameSpace); }
        }

        /// <inheritdoc/>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.PowerOf10; }
        }

        /// <summary>
        /// Parse XML data into a PowerOf10 primitive VI element.
        /// </summary>
        /// <param name="elementCreateInfo">Information needed to create a new element.</param>
        [XmlParserFactoryMethod(ElementName, XmlConstants.VINameSpace)]
        public static PowerOf10 Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new PowerOf10();
            element.Init(elementCreateInfo);
            return element;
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

        /// <summary>
        /// Sets the Node's Icon View Geometry.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 30, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30, 5f);
            terminals[1].Hotspot = new SMPoint(0, 5);
        }
    }

    /// <summary>
    /// Functions : PowerOfX.
    /// </summary>
    public class PowerOfX : Primitive
    {
        /// <summary>
        /// Name of the XML element for <see cref="PowerOfX"/>.
        /// </summary>
        /// <remarks>
        /// CAREFUL! You should always specify XmlElementName.Element(PowerOfX.ElementName) with the namespace XmlConstants.VINameSpace
        /// from NationalInstruments.SourceModel.Persistence.
        /// </remarks>
        public const string ElementName = "PowerOfX";

        /// <summary>
        /// PowerOfX is the only node here with three terminals, so it uses a three-slot holder
        /// where the others use two.
        /// </summary>
        private readonly ThreeItemEnumerable<Element> _terminals = new ThreeItemEnumerable<Element>();

        /// <summary>
        /// Creates the default <see cref="PowerOfX"/> function.
        /// </summary>
        protected PowerOfX()
        {
            // The order of the Item slots fixes the terminal order: the output comes first, then
            // x, then y. SetIconViewGeometry indexes by that order, so the three assignments must
            // stay in these slots.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Double,
                "x^y");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "x");
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Double, "y");
            // This must run after all three terminals are assigned. OfType skips null slots, so an
            // earlier call gives a shorter array and the indexing in SetIconViewGeometry goes out
            // of range.
            SetIconViewGeometry();
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, XmlConstants.VINameSpace); }
        }

        /// <inheritdoc/>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.PowerOfX; }
        }

        /// <summary>
        /// Parse XML data into a PowerOfX primitive VI element.
        /// </summary>
        /// <param name="elementCreateInfo">Information needed to create a new element.</param>
        [XmlParserFactoryMethod(ElementName, XmlConstants.VINameSpace)]
        public static PowerOfX Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new PowerOfX();
            element.Init(elementCreateInfo);
            return element;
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

        /// <summary>
        /// Sets the Node's Icon View Geometry.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // PowerOfX keeps the same 30 by 30 box as the one-input nodes but fits two inputs on
            // its left edge. x sits lower at y 20 and y sits higher at y 5, so the top-to-bottom
            // order on the icon is the reverse of the order in _terminals.
            Bounds = new SMRect(Left, Top, 30, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30, 5f);
            // The array index follows _terminals order, so terminals[1] is "x" and terminals[2] is
            // "y". Reordering the Item assignments in the constructor swaps which input lands at
            // which height.
            terminals[1].Hotspot = new SMPoint(0, 20);
            terminals[2].Hotspot = new SMPoint(0, 5);
        }
    }

    /// <summary>
    /// Trigonometric: HyperbolicSine.
    /// </summary>
    public class HyperbolicSine : Primitive
    {
        /// <summary>
        /// Name of the XML element for <see cref="HyperbolicSine"/>.
        /// </summary>
        /// <remarks>
        /// CAREFUL! You should always specify XmlElementName.Element(HyperbolicSine.ElementName) with the namespace XmlConstants.VINameSpace
        /// from NationalInstruments.SourceModel.Persistence.
        /// </remarks>
        public const string ElementName = "HyperbolicSine";

        private readonly TwoItemEnumerable<Element> _terminals = new TwoItemEnumerable<Element>();

        /// <summary>
        /// Creates the default <see cref="HyperbolicSine"/> function.
        /// </summary>
        protected HyperbolicSine()
        {
            // The output must stay in Item0 and the input in Item1 for the hotspots to land on the
            // right edges.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Double,
                "sinh(x)");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "x");
            // Called after both assignments so the geometry code sees two NodeTerminals.
            SetIconViewGeometry();
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            // Kept identical to the factory attribute's name and namespace.
            get { return XName.Get(ElementName, XmlConstants.VINameSpace); }
        }

        /// <inheritdoc/>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.HyperbolicSine; }
        }

        /// <summary>
        /// Parse XML data into a HyperbolicSine primitive VI element.
        /// </summary>
        /// <param name="elementCreateInfo">Information needed to create a new element.</param>
        [XmlParserFactoryMethod(ElementName, XmlConstants.VINameSpace)]
        public static HyperbolicSine Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new HyperbolicSine();
            element.Init(elementCreateInfo);
            return element;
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

        /// <summary>
        /// Sets the Node's Icon View Geometry.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 30, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30, 5f);
            terminals[1].Hotspot = new SMPoint(0, 5);
        }
    }

    /// <summary>
    /// Trigonometric: HyperbolicCosine.
    /// </summary>
    public class HyperbolicCosine : Primitive
    {
        /// <summary>
        /// Name of the XML element for <see cref="HyperbolicCosine"/>.
        /// </summary>
        /// <remarks>
        /// CAREFUL! You should always specify XmlElementName.Element(HyperbolicCosine.ElementName) with the namespace XmlConstants.VINameSpace
        /// from NationalInstruments.SourceModel.Persistence.
        /// </remarks>
        public const string ElementName = "HyperbolicCosine";

        private readonly TwoItemEnumerable<Element> _terminals = new TwoItemEnumerable<Element>();

        /// <summary>
        /// Creates the default <see cref="HyperbolicCosine"/> function.
        /// </summary>
        protected HyperbolicCosine()
        {
            // Output first, input second, as the hotspot indexes expect.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Double,
                "cosh(x)");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "x");
            // Must run after both terminals are set, since the geometry indexes them.
            SetIconViewGeometry();
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            // Must match the factory attribute or saved nodes of this type will not load.
            get { return XName.Get(ElementName, XmlConstants.VINameSpace); }
        }

        /// <inheritdoc/>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.HyperbolicCosine; }
        }

        /// <summary>
        /// Parse XML data into a HyperbolicCosine primitive VI element.
        /// </summary>
        /// <param name="elementCreateInfo">Information needed to create a new element.</param>
        [XmlParserFactoryMethod(ElementName, XmlConstants.VINameSpace)]
        public static HyperbolicCosine Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new HyperbolicCosine();
            element.Init(elementCreateInfo);
            return element;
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

        /// <summary>
        /// Sets the Node's Icon View Geometry.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 30, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30, 5f);
            terminals[1].Hotspot = new SMPoint(0, 5);
        }
    }
}
