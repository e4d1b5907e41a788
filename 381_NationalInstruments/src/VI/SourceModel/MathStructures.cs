using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// NumberToBooleanArray Primitive.
    /// </summary>
    public class NumberToBooleanArray : Primitive
    {
        public const string ElementName = "NumberToBooleanArray";

        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="NumberToBooleanArray"/> class.
        /// </summary>
        protected NumberToBooleanArray()
        {
            // Terminal order is fixed: output first, then inputs. SetIconViewGeometry assigns
            // hotspots by this index, so reordering items moves the connection points.
            _terminals = new TwoItemEnumerable<Element>();
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.BooleanArray1D, "Boolean array");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.UInt32, "number");

            // The constructor sets icon geometry so an element already has bounds and hotspots
            // before Init runs. Left and Top are kept and only the size changes.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Components contained in the source model.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// The name of the element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// The primitive kind for this element.
        /// </summary>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.NumberToBooleanArray; }
        }

        /// <summary>
        /// Creates the NumberToBooleanArray element. This method is used to instantiate a new instance in the source model and
        /// is directly called by the sourcemodel factory method framework.
        /// </summary>
        /// <param name="elementCreateInfo">Creation info.</param>
        /// <returns>NumberToBooleanArray element.</returns>
        [XmlParserFactoryMethod(NumberToBooleanArray.ElementName, "http://www.ni.com/LabVIEW.VI")]
        public new static NumberToBooleanArray Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new NumberToBooleanArray();
            // Init applies the creation info after the terminals exist, so parsed data can refer
            // to them. The factory attribute's name and namespace match XmlElementName, so saved
            // elements load back as this type.
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Ensures that a view element is generated for this element.
        /// </summary>
        /// <param name="hints">The hints used to generate the element.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence over a bounds hint. Icon view gets fixed geometry,
            // and any other template gets a list layout.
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
                // With only a bounds hint, only the outputs are re-laid out for the new bounds.
                // Input positions are left as they were.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // The icon is 30 wide by 10 high. The output hotspot at x = 30 sits on the right edge,
            // and the input sits 3 units in from the left, both at mid-height y = 5.
            Bounds = new SMRect(Left, Top, 30, 10);
            // ToArray follows Item order, so index 0 is the Boolean array output and index 1 the
            // number input.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30, 5);
            terminals[1].Hotspot = new SMPoint(3, 5);
        }
    }

    /// <summary>
    /// Reverse1DArray Primitive.
    /// </summary>
    public class Reverse1DArray : Primitive
    {
        public const string ElementName = "Reverse1DArray";

        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="Reverse1DArray"/> class.
        /// </summary>
        protected Reverse1DArray()
        {
            // Output first, then input, matching the hotspot indices in SetIconViewGeometry.
            _terminals = new TwoItemEnumerable<Element>();
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "reversed array");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "array");

            SetIconViewGeometry();
        }

        /// <summary>
        /// Components contained in the source model.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// The name of the element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// The primitive kind for this element.
        /// </summary>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.Reverse1DArray; }
        }

        /// <summary>
        /// Creates the Reverse1DArray element. This method is used to instantiate a new instance in the source model and
        /// is directly called by the sourcemodel factory method framework.
        /// </summary>
        /// <param name="elementCreateInfo">Creation info.</param>
        /// <returns>Reverse1DArray element.</returns>
        [XmlParserFactoryMethod(Reverse1DArray.ElementName, "http://www.ni.com/LabVIEW.VI")]
        public new static Reverse1DArray Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new Reverse1DArray();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Ensures that a view element is generated for this element.
        /// </summary>
        /// <param name="hints">The hints used to generate the element.</param>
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
            // The icon is 40 by 20. The output is on the right edge (x = 40) and the input on the
            // left (x = 0), both at y = 5 near the top rather than at mid-height.
            Bounds = new SMRect(Left, Top, 40, 20);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(40, 5);
            terminals[1].Hotspot = new SMPoint(0, 5);
        }
    }

    /// <summary>
    /// Search1DArray Primitive.
    /// </summary>
    public class Search1DArray : Primitive
    {
        public const string ElementName = "Search1DArray";

        private readonly FourItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="Search1DArray"/> class.
        /// </summary>
        protected Search1DArray()
        {
            // Four terminals in fixed order: the index output, then start index, element and
            // array. SetIconViewGeometry relies on this order.
            _terminals = new FourItemEnumerable<Element>();
            // The start index input is Int32 and the label gives a default of 0.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Int32, "index of element");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Int32, "start index (0)");
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Double, "element");
            _terminals.Item3 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "1D array");

            SetIconViewGeometry();
        }

        /// <summary>
        /// Components contained in the source model.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// The name of the element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// The primitive kind for this element.
        /// </summary>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.Search1DArray; }
        }

        /// <summary>
        /// Creates the Search1DArray element. This method is used to instantiate a new instance in the source model and
        /// is directly called by the sourcemodel factory method framework.
        /// </summary>
        /// <param name="elementCreateInfo">Creation info.</param>
        /// <returns>Search1DArray element.</returns>
        [XmlParserFactoryMethod(Search1DArray.ElementName, "http://www.ni.com/LabVIEW.VI")]
        public new static Search1DArray Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new Search1DArray();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Ensures that a view element is generated for this element.
        /// </summary>
        /// <param name="hints">The hints used to generate the element.</param>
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
            // The icon is 40 by 40. The inputs are stacked on the left edge: array at y = 5,
            // element at y = 25, start index at y = 35. The output on the right is at y = 25,
            // level with the element input.
            Bounds = new SMRect(Left, Top, 40, 40);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(40, 25);
            terminals[1].Hotspot = new SMPoint(0, 35);
            terminals[2].Hotspot = new SMPoint(0, 25);
            terminals[3].Hotspot = new SMPoint(0, 5);
        }
    }

    /// <summary>
    /// Transpose2DArray Primitive.
    /// </summary>
    public class Transpose2DArray : Primitive
    {
        public const string ElementName = "Transpose2DArray";

        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="Transpose2DArray"/> class.
        /// </summary>
        protected Transpose2DArray()
        {
            // Output first, then input, matching the hotspot indices in SetIconViewGeometry.
            _terminals = new TwoItemEnumerable<Element>();
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "transposed array");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "2D array");

            SetIconViewGeometry();
        }

        /// <summary>
        /// Components contained in the source model.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// The name of the element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// The primitive kind for this element.
        /// </summary>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.Transpose2DArray; }
        }

        /// <summary>
        /// Creates the Transpose2DArray element. This method is used to instantiate a new instance in the source model and
        /// is directly called by the sourcemodel factory method framework.
        /// </summary>
        /// <param name="elementCreateInfo">Creation info.</param>
        /// <returns>Transpose2DArray element.</returns>
        [XmlParserFactoryMethod(Transpose2DArray.ElementName, "http://www.ni.com/LabVIEW.VI")]
        public new static Transpose2DArray Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new Transpose2DArray();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Ensures that a view element is generated for this element.
        /// </summary>
        /// <param name="hints">The hints used to generate the element.</param>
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
            // The icon is 40 by 20, with both terminals at y = 5: transposed output on the right
            // edge, 2D input on the left.
            Bounds = new SMRect(Left, Top, 40, 20);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(40, 5);
            terminals[1].Hotspot = new SMPoint(0, 5);
        }
    }

    /// <summary>
    /// AddArrayElements Primitive.
    /// </summary>
    [ExportOverloadInformation("NI:" + ElementName)]
    public class AddArrayElements : ConfigurablePrimitive
    {
        public const string ElementName = "AddArrayElements";

        /// <summary>
        /// Item0 is replaced during parsing when a saved configurable terminal matches it, so this
        /// field is left writable.
        /// </summary>
        private TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddArrayElements"/> class.
        /// </summary>
        protected AddArrayElements()
        {
            _terminals = new TwoItemEnumerable<Element>();
            // The output is a ConfigurableTerminal so it can be set to accumulate. The cast in
            // AddParsedComponent treats it as a NodeTerminal, so SetIconViewGeometry still finds
            // it by OfType and the hotspot indices stay aligned.
            _terminals.Item0 = new ConfigurableTerminal(Direction.Output, PFTypes.Double, "sum");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "numeric array");

            SetIconViewGeometry();
        }

        /// <summary>
        /// Components contained in the source model.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// The name of the element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Add the specified element as a child of the parser.
        /// </summary>
        /// <param name="component">Element to be added.</param>
        /// <remarks>
        /// This routine does not raise change notifications that a change has occurred.
        /// </remarks>
        protected override void AddParsedComponent(Element component)
        {
            // Saved diagrams carry their own copy of the configurable "sum" terminal, which may
            // hold an accumulate setting. The parsed terminal replaces the default one only when
            // its identifier matches the output. Any other parsed component is dropped, so the
            // terminal set stays fixed at two.
            ConfigurableTerminal term = component as ConfigurableTerminal;
            if (term != null &&
                ((NodeTerminal)_terminals.Item0).TerminalIdentifier == term.TerminalIdentifier)
            {
                // Overwriting Item0 is why _terminals is not readonly in this class. Components
                // returns the same enumerable, so callers see the parsed terminal from now on.
                _terminals.Item0 = term;
                // The base parser does not raise change notifications here, so the insertion is
                // reported by hand for the new terminal.
                OnComponentInserted(_terminals.Item0);
            }
        }

        /// <summary>
        /// The primitive kind for this element.
        /// </summary>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.AddArrayElements; }
        }

        /// <summary>
        /// Creates the AddArrayElements element. This method is used to instantiate a new instance in the source model and
        /// is directly called by the sourcemodel factory method framework.
        /// </summary>
        /// <param name="elementCreateInfo">Creation info.</param>
        /// <returns>AddArrayElements element.</returns>
        [XmlParserFactoryMethod(AddArrayElements.ElementName, "http://www.ni.com/LabVIEW.VI")]
        public new static AddArrayElements Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new AddArrayElements();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Ensures that a view element is generated for this element.
        /// </summary>
        /// <param name="hints">The hints used to generate the element.</param>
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
            // The icon is 30 by 30, with the sum output on the right edge and the array input on
            // the left, both at mid-height y = 15.
            Bounds = new SMRect(Left, Top, 30, 30);
            // Index 0 is the configurable "sum" output and index 1 the array input. This holds
            // only while OfType keeps both terminals in Item order.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30, 15);
            terminals[1].Hotspot = new SMPoint(0, 15);
        }

        /// <summary>
        /// Gets the capabilities of the configurable terminal, which indicates which Compound Arithmetic modes it can support.
        /// </summary>
        /// <param name="terminal">The configurable terminal.</param>
        /// <returns>The capabilities of the configurable terminal.</returns>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // Every configurable terminal on this node reports Accumulate, whatever terminal is
            // passed.
            return ConfigurableTerminalCapabilities.Accumulate;
        }
    }

    /// <summary>
    /// MultiplyArrayElements Primitive.
    /// </summary>
    [ExportOverloadInformation("NI:" + ElementName)]
    public class MultiplyArrayElements : Primitive
    {
        public const string ElementName = "MultiplyArrayElements";

        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiplyArrayElements"/> class.
        /// </summary>
        protected MultiplyArrayElements()
        {
            // Output first, then input, matching the hotspot indices in SetIconViewGeometry.
            _terminals = new TwoItemEnumerable<Element>();
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Double, "product");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "numeric array");

            SetIconViewGeometry();
        }

        /// <summary>
        /// Components contained in the source model.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// The name of the element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// The primitive kind for this element.
        /// </summary>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.MultiplyArrayElements; }
        }

        /// <summary>
        /// Creates the MultiplyArrayElements element. This method is used to instantiate a new instance in the source model and
        /// is directly called by the sourcemodel factory method framework.
        /// </summary>
        /// <param name="elementCreateInfo">Creation info.</param>
        /// <returns>MultiplyArrayElements element.</returns>
        [XmlParserFactoryMethod(MultiplyArrayElements.ElementName, "http://www.ni.com/LabVIEW.VI")]
        public new static MultiplyArrayElements Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new MultiplyArrayElements();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Ensures that a view element is generated for this element.
        /// </summary>
        /// <param name="hints">The hints used to generate the element.</param>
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
            // The icon is 30 by 30, with the product output on the right edge and the array input
            // on the left, both at mid-height y = 15.
            Bounds = new SMRect(Left, Top, 30, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30, 15);
            terminals[1].Hotspot = new SMPoint(0, 15);
        }
    }

    /// <summary>
    /// Interpolate1DArray Primitive.
    /// </summary>
    public class Interpolate1DArray : Primitive
    {
        public const string ElementName = "Interpolate1DArray";

        private readonly ThreeItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="Interpolate1DArray"/> class.
        /// </summary>
        protected Interpolate1DArray()
        {
            // Three terminals in fixed order: the y value output, then fractional index or x, then
            // the array. SetIconViewGeometry depends on this order.
            _terminals = new ThreeItemEnumerable<Element>();
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Double, "y value");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "fractional index or x");
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "array of numbers or points");

            SetIconViewGeometry();
        }

        /// <summary>
        /// Components contained in the source model.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// The name of the element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// The primitive kind for this element.
        /// </summary>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.Interpolate1DArray; }
        }

        /// <summary>
        /// Creates the Interpolate1DArray element. This method is used to instantiate a new instance in the source model and
        /// is directly called by the sourcemodel factory method framework.
        /// </summary>
        /// <param name="elementCreateInfo">Creation info.</param>
        /// <returns>Interpolate1DArray element.</returns>
        [XmlParserFactoryMethod(Interpolate1DArray.ElementName, "http://www.ni.com/LabVIEW.VI")]
        public new static Interpolate1DArray Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new Interpolate1DArray();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Ensures that a view element is generated for this element.
        /// </summary>
        /// <param name="hints">The hints used to generate the element.</param>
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
            // The icon is 40 by 30. The array enters at the top left (y = 5) and the fractional
            // index lower (y = 25), level with the y value output on the right.
            Bounds = new SMRect(Left, Top, 40, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(40, 25);
            terminals[1].Hotspot = new SMPoint(0, 25);
            terminals[2].Hotspot = new SMPoint(0, 5);
        }
    }

    /// <summary>
    /// Rotate1DArray Primitive.
    /// </summary>
    public class Rotate1DArray : Primitive
    {
        public const string ElementName = "Rotate1DArray";

        private readonly ThreeItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="Rotate1DArray"/> class.
        /// </summary>
        protected Rotate1DArray()
        {
            // Three terminals in fixed order: the rotated output, the array, then n. Note that n
            // is Item2 here, while in Interpolate1DArray the scalar input is Item1, so the hotspot
            // y values differ between the two.
            _terminals = new ThreeItemEnumerable<Element>();
            // The label describes the output as the last n elements moved to the front of the
            // array.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "array (last n elements first)");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "array");
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Int32, "n");

            SetIconViewGeometry();
        }

        /// <summary>
        /// Components contained in the source model.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// The name of the element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// The primitive kind for this element.
        /// </summary>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.Rotate1DArray; }
        }

        /// <summary>
        /// Creates the Rotate1DArray element. This method is used to instantiate a new instance in the source model and
        /// is directly called by the sourcemodel factory method framework.
        /// </summary>
        /// <param name="elementCreateInfo">Creation info.</param>
        /// <returns>Rotate1DArray element.</returns>
        [XmlParserFactoryMethod(Rotate1DArray.ElementName, "http://www.ni.com/LabVIEW.VI")]
        public new static Rotate1DArray Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new Rotate1DArray();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Ensures that a view element is generated for this element.
        /// </summary>
        /// <param name="hints">The hints used to generate the element.</param>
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
            // The icon is 40 by 30. The array input is level with the output at y = 5, and n
            // enters lower on the left at y = 25.
            Bounds = new SMRect(Left, Top, 40, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(40, 5);
            terminals[1].Hotspot = new SMPoint(0, 5);
            terminals[2].Hotspot = new SMPoint(0, 25);
        }
    }
}
