namespace NationalInstruments.VI.SourceModel
{
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// A &quot;&gt;= 0&quot; function.
    /// </summary>
    [ExportOverloadInformation("NI:IsGreaterOrEqualTo0")]
    public class IsGreaterOrEqualTo0 : Primitive
    {
        /// <summary>
        /// The name of the element in XML.
        /// </summary>
        public const string ElementName = "IsGreaterOrEqualTo0";

        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="IsGreaterOrEqualTo0"/> class.
        /// </summary>
        protected IsGreaterOrEqualTo0()
        {
            // The output is stored first and the input second. SetIconViewGeometry relies on this
            // order when it indexes the terminals.
            _terminals = new TwoItemEnumerable<Element>();
            // The text given here is the terminal's display name. The output is a Boolean and the
            // input is a double.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Boolean, "x >= 0?");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "x");

            // Geometry is set here in the constructor, before Create calls Init, so a new block
            // already has its icon size and terminal hotspots. EnsureView calls the same method
            // again when the template switches back to the default.
            this.SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the non-diagram children, <see cref="P:NationalInstruments.SourceModel.Element.Contents" /> minus <see cref="P:NationalInstruments.SourceModel.Element.LabelsInternal" />.
        /// </summary>
        /// <value>The components.</value>
        public override IEnumerable<Element> Components
        {
            // Both terminals are returned here, so they are the only non-diagram children this
            // block exposes.
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the XML element name used to serialize this element.
        /// </summary>
        /// <value>The name of the XML element.</value>
        public override XName XmlElementName
        {
            // The local name and namespace here must match the XmlParserFactoryMethod attribute on
            // Create. If they differ, a saved block would be written under one name and looked up
            // under another when loading.
            get { return XName.Get(IsGreaterOrEqualTo0.ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Gets the kind of primitive.
        /// </summary>
        /// <value>The kind of primitive.</value>
        public override PrimitiveKind Kind
        {
            // This kind ties the element to its primitive. It must stay distinct for each class in
            // this file.
            get { return PrimitiveKind.IsGreaterOrEqualTo0; }
        }

        /// <summary>
        /// Creates an instance of this type of element.
        /// </summary>
        /// <param name="elementCreateInfo">Parameters for creating the element.</param>
        /// <returns>The new element.</returns>
        [XmlParserFactoryMethod("IsGreaterOrEqualTo0", "http://www.ni.com/LabVIEW.VI")]
        public static IsGreaterOrEqualTo0 Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is protected, so Create is the way to obtain an instance. Init runs
            // after the terminals and geometry already exist.
            IsGreaterOrEqualTo0 result = new IsGreaterOrEqualTo0();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Ensures that the element is in a valid state for compilation. Technically this belongs in the
        /// <see cref="T:NationalInstruments.SourceModel.IElementRequiredViews" /> compiler service, but since we don&apos;t have dynamic updating in the
        /// Block Diagram yet, we do it here.
        /// </summary>
        /// <param name="hints"> The reason why this is being called. </param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes priority over a bounds hint. When both are present, the whole
            // view is rebuilt for the current template, and the outputs-only arrangement below is
            // skipped.
            if (hints.HasTemplateHint())
            {
                // The default template is the fixed-size icon. Any other template is laid out as a
                // list, whose size comes from the terminals rather than from fixed numbers.
                if (this.Template == ViewElementTemplate.Default)
                {
                    this.SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // When only the bounds change, just the outputs are rearranged. For the default
                // icon template this still runs, and the hotspots set by SetIconViewGeometry are
                // not reapplied.
                this.ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Only the size is fixed here. The current Left and Top are kept, so a block that has
            // already been placed is not moved when its icon view is rebuilt.
            this.Bounds = new SMRect(this.Left, this.Top, 30, 30);
            // The indexes below follow the order of the terminal collection. Index 0 is Item0, the
            // Boolean output, and index 1 is Item1, the input. Swapping the assignments in the
            // constructor would put the output on the left edge and the input on the right.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output hotspot lies on the right edge, at x equal to the width of 30, and
            // halfway down at 30 / 2 = 15. If the bounds in the previous step change, this point
            // must change with them, or wires will attach off the icon.
            terminals[0].Hotspot = new SMPoint(30, 15);
            // The input hotspot lies on the left edge, at x = 0, at the same height as the output,
            // so a wire runs straight across the icon.
            terminals[1].Hotspot = new SMPoint(0, 15);
        }
    }

    /// <summary>
    /// A &quot;&lt;= 0&quot; function.
    /// </summary>
    [ExportOverloadInformation("NI:IsLessOrEqualTo0")]
    public class IsLessOrEqualTo0 : Primitive
    {
        /// <summary>
        /// The name of the element in XML.
        /// </summary>
        public const string ElementName = "IsLessOrEqualTo0";

        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="IsLessOrEqualTo0"/> class.
        /// </summary>
        protected IsLessOrEqualTo0()
        {
            _terminals = new TwoItemEnumerable<Element>();
            // The output is stored first and the input second, matching the indexes used by
            // SetIconViewGeometry.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Boolean, "x <= 0?");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "x");

            // Geometry is set before Init, as it is for the other blocks.
            this.SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the non-diagram children, <see cref="P:NationalInstruments.SourceModel.Element.Contents" /> minus <see cref="P:NationalInstruments.SourceModel.Element.LabelsInternal" />.
        /// </summary>
        /// <value>The components.</value>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the XML element name used to serialize this element.
        /// </summary>
        /// <value>The name of the XML element.</value>
        public override XName XmlElementName
        {
            // The local name and namespace must match the XmlParserFactoryMethod attribute on
            // Create for saving and loading to agree.
            get { return XName.Get(IsLessOrEqualTo0.ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Gets the kind of primitive.
        /// </summary>
        /// <value>The kind of primitive.</value>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.IsLessOrEqualTo0; }
        }

        /// <summary>
        /// Creates an instance of this type of element.
        /// </summary>
        /// <param name="elementCreateInfo">Parameters for creating the element.</param>
        /// <returns>The new element.</returns>
        [XmlParserFactoryMethod("IsLessOrEqualTo0", "http://www.ni.com/LabVIEW.VI")]
        public static IsLessOrEqualTo0 Create(IElementCreateInfo elementCreateInfo)
        {
            IsLessOrEqualTo0 result = new IsLessOrEqualTo0();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Ensures that the element is in a valid state for compilation. Technically this belongs in the
        /// <see cref="T:NationalInstruments.SourceModel.IElementRequiredViews" /> compiler service, but since we don&apos;t have dynamic updating in the
        /// Block Diagram yet, we do it here.
        /// </summary>
        /// <param name="hints"> The reason why this is being called. </param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint wins over a bounds hint. With any non-default template, the list
            // layout replaces the icon geometry.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Default)
                {
                    this.SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                this.ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            this.Bounds = new SMRect(this.Left, this.Top, 30, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Output on the right edge at (30, 15) and input on the left edge at (0, 15), centred
            // on the 30 by 30 icon.
            terminals[0].Hotspot = new SMPoint(30, 15);
            terminals[1].Hotspot = new SMPoint(0, 15);
        }
    }

    /// <summary>
    /// A &quot;!= 0&quot; function.
    /// </summary>
    [ExportOverloadInformation("NI:IsNotEqualTo0")]
    public class IsNotEqualTo0 : Primitive
    {
        /// <summary>
        /// The name of the element in XML.
        /// </summary>
        public const string ElementName = "IsNotEqualTo0";

        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="IsNotEqualTo0"/> class.
        /// </summary>
        protected IsNotEqualTo0()
        {
            _terminals = new TwoItemEnumerable<Element>();
            // The output is stored first and the input second, matching the indexes used by
            // SetIconViewGeometry.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Boolean, "x != 0?");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "x");

            this.SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the non-diagram children, <see cref="P:NationalInstruments.SourceModel.Element.Contents" /> minus <see cref="P:NationalInstruments.SourceModel.Element.LabelsInternal" />.
        /// </summary>
        /// <value>The components.</value>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the XML element name used to serialize this element.
        /// </summary>
        /// <value>The name of the XML element.</value>
        public override XName XmlElementName
        {
            // The local name and namespace must match the factory attribute on Create.
            get { return XName.Get(IsNotEqualTo0.ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Gets the kind of primitive.
        /// </summary>
        /// <value>The kind of primitive.</value>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.IsNotEqualTo0; }
        }

        /// <summary>
        /// Creates an instance of this type of element.
        /// </summary>
        /// <param name="elementCreateInfo">Parameters for creating the element.</param>
        /// <returns>The new element.</returns>
        [XmlParserFactoryMethod("IsNotEqualTo0", "http://www.ni.com/LabVIEW.VI")]
        public static IsNotEqualTo0 Create(IElementCreateInfo elementCreateInfo)
        {
            IsNotEqualTo0 result = new IsNotEqualTo0();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Ensures that the element is in a valid state for compilation. Technically this belongs in the
        /// <see cref="T:NationalInstruments.SourceModel.IElementRequiredViews" /> compiler service, but since we don&apos;t have dynamic updating in the
        /// Block Diagram yet, we do it here.
        /// </summary>
        /// <param name="hints"> The reason why this is being called. </param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint wins over a bounds hint. A bounds hint alone only rearranges the
            // outputs.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Default)
                {
                    this.SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                this.ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            this.Bounds = new SMRect(this.Left, this.Top, 30, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Output on the right edge at (30, 15) and input on the left edge at (0, 15), centred
            // on the 30 by 30 icon.
            terminals[0].Hotspot = new SMPoint(30, 15);
            terminals[1].Hotspot = new SMPoint(0, 15);
        }
    }

    /// <summary>
    /// A &quot;&gt; 0&quot; function.
    /// </summary>
    [ExportOverloadInformation("NI:IsGreaterThan0")]
    public class IsGreaterThan0 : Primitive
    {
        /// <summary>
        /// The name of the element in XML.
        /// </summary>
        public const string ElementName = "IsGreaterThan0";

        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="IsGreaterThan0"/> class.
        /// </summary>
        protected IsGreaterThan0()
        {
            _terminals = new TwoItemEnumerable<Element>();
            // The output is stored first and the input second, matching the indexes used by
            // SetIconViewGeometry.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Boolean, "x > 0?");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "x");

            this.SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the non-diagram children, <see cref="P:NationalInstruments.SourceModel.Element.Contents" /> minus <see cref="P:NationalInstruments.SourceModel.Element.LabelsInternal" />.
        /// </summary>
        /// <value>The components.</value>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the XML element name used to serialize this element.
        /// </summary>
        /// <value>The name of the XML element.</value>
        public override XName XmlElementName
        {
            // The local name and namespace must match the factory attribute on Create.
            get { return XName.Get(IsGreaterThan0.ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Gets the kind of primitive.
        /// </summary>
        /// <value>The kind of primitive.</value>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.IsGreaterThan0; }
        }

        /// <summary>
        /// Creates an instance of this type of element.
        /// </summary>
        /// <param name="elementCreateInfo">Parameters for creating the element.</param>
        /// <returns>The new element.</returns>
        [XmlParserFactoryMethod("IsGreaterThan0", "http://www.ni.com/LabVIEW.VI")]
        public static IsGreaterThan0 Create(IElementCreateInfo elementCreateInfo)
        {
            IsGreaterThan0 result = new IsGreaterThan0();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Ensures that the element is in a valid state for compilation. Technically this belongs in the
        /// <see cref="T:NationalInstruments.SourceModel.IElementRequiredViews" /> compiler service, but since we don&apos;t have dynamic updating in the
        /// Block Diagram yet, we do it here.
        /// </summary>
        /// <param name="hints"> The reason why this is being called. </param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint wins over a bounds hint. A bounds hint alone only rearranges the
            // outputs.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Default)
                {
                    this.SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                this.ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            this.Bounds = new SMRect(this.Left, this.Top, 30, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Output on the right edge at (30, 15) and input on the left edge at (0, 15), centred
            // on the 30 by 30 icon.
            terminals[0].Hotspot = new SMPoint(30, 15);
            terminals[1].Hotspot = new SMPoint(0, 15);
        }
    }

    /// <summary>
    /// A &quot;&lt; 0&quot; function.
    /// </summary>
    [ExportOverloadInformation("NI:IsLessThan0")]
    public class IsLessThan0 : Primitive
    {
        /// <summary>
        /// The name of the element in XML.
        /// </summary>
        public const string ElementName = "IsLessThan0";

        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="IsLessThan0"/> class.
        /// </summary>
        protected IsLessThan0()
        {
            _terminals = new TwoItemEnumerable<Element>();
            // The output is stored first and the input second, matching the indexes used by
            // SetIconViewGeometry.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Boolean, "x < 0?");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "x");

            this.SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the non-diagram children, <see cref="P:NationalInstruments.SourceModel.Element.Contents" /> minus <see cref="P:NationalInstruments.SourceModel.Element.LabelsInternal" />.
        /// </summary>
        /// <value>The components.</value>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the XML element name used to serialize this element.
        /// </summary>
        /// <value>The name of the XML element.</value>
        public override XName XmlElementName
        {
            // The local name and namespace must match the factory attribute on Create.
            get { return XName.Get(IsLessThan0.ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Gets the kind of primitive.
        /// </summary>
        /// <value>The kind of primitive.</value>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.IsLessThan0; }
        }

        /// <summary>
        /// Creates an instance of this type of element.
        /// </summary>
        /// <param name="elementCreateInfo">Parameters for creating the element.</param>
        /// <returns>The new element.</returns>
        [XmlParserFactoryMethod("IsLessThan0", "http://www.ni.com/LabVIEW.VI")]
        public static IsLessThan0 Create(IElementCreateInfo elementCreateInfo)
        {
            IsLessThan0 result = new IsLessThan0();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Ensures that the element is in a valid state for compilation. Technically this belongs in the
        /// <see cref="T:NationalInstruments.SourceModel.IElementRequiredViews" /> compiler service, but since we don&apos;t have dynamic updating in the
        /// Block Diagram yet, we do it here.
        /// </summary>
        /// <param name="hints"> The reason why this is being called. </param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint wins over a bounds hint. A bounds hint alone only rearranges the
            // outputs.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Default)
                {
                    this.SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                this.ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            this.Bounds = new SMRect(this.Left, this.Top, 30, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Output on the right edge at (30, 15) and input on the left edge at (0, 15), centred
            // on the 30 by 30 icon.
            terminals[0].Hotspot = new SMPoint(30, 15);
            terminals[1].Hotspot = new SMPoint(0, 15);
        }
    }

    /// <summary>
    /// A &quot;Is Printable?&quot; function.
    /// </summary>
    public class IsPrintable : Primitive
    {
        /// <summary>
        /// The name of the element in XML.
        /// </summary>
        public const string ElementName = "IsPrintable";

        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="IsPrintable"/> class.
        /// </summary>
        protected IsPrintable()
        {
            // Unlike the zero tests above, this class carries no ExportOverloadInformation
            // attribute. Its input is a string rather than a double.
            _terminals = new TwoItemEnumerable<Element>();
            // The output is stored first and the input second, matching the indexes used by
            // SetIconViewGeometry.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Boolean, "printable ASCII?");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.String, "char");

            this.SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the non-diagram children, <see cref="P:NationalInstruments.SourceModel.Element.Contents" /> minus <see cref="P:NationalInstruments.SourceModel.Element.LabelsInternal" />.
        /// </summary>
        /// <value>The components.</value>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the XML element name used to serialize this element.
        /// </summary>
        /// <value>The name of the XML element.</value>
        public override XName XmlElementName
        {
            // The local name and namespace must match the factory attribute on Create.
            get { return XName.Get(IsPrintable.ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Gets the kind of primitive.
        /// </summary>
        /// <value>The kind of primitive.</value>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.IsPrintable; }
        }

        /// <summary>
        /// Creates an instance of this type of element.
        /// </summary>
        /// <param name="elementCreateInfo">Parameters for creating the element.</param>
        /// <returns>The new element.</returns>
        [XmlParserFactoryMethod("IsPrintable", "http://www.ni.com/LabVIEW.VI")]
        public static IsPrintable Create(IElementCreateInfo elementCreateInfo)
        {
            IsPrintable result = new IsPrintable();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Ensures that the element is in a valid state for compilation. Technically this belongs in the
        /// <see cref="T:NationalInstruments.SourceModel.IElementRequiredViews" /> compiler service, but since we don&apos;t have dynamic updating in the
        /// Block Diagram yet, we do it here.
        /// </summary>
        /// <param name="hints"> The reason why this is being called. </param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint wins over a bounds hint. A bounds hint alone only rearranges the
            // outputs.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Default)
                {
                    this.SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                this.ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            this.Bounds = new SMRect(this.Left, this.Top, 30, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Output on the right edge at (30, 15) and input on the left edge at (0, 15), centred
            // on the 30 by 30 icon.
            terminals[0].Hotspot = new SMPoint(30, 15);
            terminals[1].Hotspot = new SMPoint(0, 15);
        }
    }

    /// <summary>
    /// A &quot;Sort 1D Array&quot; function.
    /// </summary>
    public class Sort1DArray : Primitive
    {
        /// <summary>
        /// The name of the element in XML.
        /// </summary>
        public const string ElementName = "Sort1DArray";

        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="Sort1DArray"/> class.
        /// </summary>
        protected Sort1DArray()
        {
            _terminals = new TwoItemEnumerable<Element>();
            // The input and output have the same one-dimensional double array type. The output
            // still comes first, matching the indexes in SetIconViewGeometry.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "sorted array");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "array");

            this.SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the non-diagram children, <see cref="P:NationalInstruments.SourceModel.Element.Contents" /> minus <see cref="P:NationalInstruments.SourceModel.Element.LabelsInternal" />.
        /// </summary>
        /// <value>The components.</value>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the XML element name used to serialize this element.
        /// </summary>
        /// <value>The name of the XML element.</value>
        public override XName XmlElementName
        {
            // The local name and namespace must match the factory attribute on Create.
            get { return XName.Get(Sort1DArray.ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Gets the kind of primitive.
        /// </summary>
        /// <value>The kind of primitive.</value>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.Sort1DArray; }
        }

        /// <summary>
        /// Creates an instance of this type of element.
        /// </summary>
        /// <param name="elementCreateInfo">Parameters for creating the element.</param>
        /// <returns>The new element.</returns>
        [XmlParserFactoryMethod("Sort1DArray", "http://www.ni.com/LabVIEW.VI")]
        public static Sort1DArray Create(IElementCreateInfo elementCreateInfo)
        {
            Sort1DArray result = new Sort1DArray();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Ensures that the element is in a valid state for compilation. Technically this belongs in the
        /// <see cref="T:NationalInstruments.SourceModel.IElementRequiredViews" /> compiler service, but since we don&apos;t have dynamic updating in the
        /// Block Diagram yet, we do it here.
        /// </summary>
        /// <param name="hints"> The reason why this is being called. </param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint wins over a bounds hint. A bounds hint alone only rearranges the
            // outputs.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Default)
                {
                    this.SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                this.ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // This icon is wider than it is tall (40 by 20), so the output hotspot moves to x = 40
            // to stay on the right edge. Both hotspots use y = 5, which is a quarter of the height
            // rather than its centre.
            this.Bounds = new SMRect(this.Left, this.Top, 40, 20);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output hotspot is on the right edge of the 40-wide icon.
            terminals[0].Hotspot = new SMPoint(40, 5);
            // The input hotspot is on the left edge, level with the output.
            terminals[1].Hotspot = new SMPoint(0, 5);
        }
    }

    /// <summary>
    /// A &quot;Is NaN or Path or Refnum?&quot; function.
    /// </summary>
    public class IsNotANumberOrPathOrRefnum : Primitive
    {
        /// <summary>
        /// The name of the element in XML.
        /// </summary>
        public const string ElementName = "IsNotANumberOrPathOrRefnum";

        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="IsNotANumberOrPathOrRefnum"/> class.
        /// </summary>
        protected IsNotANumberOrPathOrRefnum()
        {
            _terminals = new TwoItemEnumerable<Element>();
            // The output is stored first and the input second, matching the indexes used by
            // SetIconViewGeometry. The only input type declared here is a double.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Boolean, "NaN?");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "number");

            this.SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the non-diagram children, <see cref="P:NationalInstruments.SourceModel.Element.Contents" /> minus <see cref="P:NationalInstruments.SourceModel.Element.LabelsInternal" />.
        /// </summary>
        /// <value>The components.</value>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the XML element name used to serialize this element.
        /// </summary>
        /// <value>The name of the XML element.</value>
        public override XName XmlElementName
        {
            // The local name and namespace must match the factory attribute on Create.
            get { return XName.Get(IsNotANumberOrPathOrRefnum.ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Gets the kind of primitive.
        /// </summary>
        /// <value>The kind of primitive.</value>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.IsNotANumberOrPathOrRefnum; }
        }

        /// <summary>
        /// Creates an instance of this type of element.
        /// </summary>
        /// <param name="elementCreateInfo">Parameters for creating the element.</param>
        /// <returns>The new element.</returns>
        [XmlParserFactoryMethod("IsNotANumberOrPathOrRefnum", "http://www.ni.com/LabVIEW.VI")]
        public static IsNotANumberOrPathOrRefnum Create(IElementCreateInfo elementCreateInfo)
        {
            IsNotANumberOrPathOrRefnum result = new IsNotANumberOrPathOrRefnum();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Ensures that the element is in a valid state for compilation. Technically this belongs in the
        /// <see cref="T:NationalInstruments.SourceModel.IElementRequiredViews" /> compiler service, but since we don&apos;t have dynamic updating in the
        /// Block Diagram yet, we do it here.
        /// </summary>
        /// <param name="hints"> The reason why this is being called. </param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint wins over a bounds hint. A bounds hint alone only rearranges the
            // outputs.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Default)
                {
                    this.SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                this.ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            this.Bounds = new SMRect(this.Left, this.Top, 30, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Output on the right edge at (30, 15) and input on the left edge at (0, 15), centred
            // on the 30 by 30 icon.
            terminals[0].Hotspot = new SMPoint(30, 15);
            terminals[1].Hotspot = new SMPoint(0, 15);
        }
    }

    /// <summary>
    /// A &quot;To Byte Integer&quot; function.
    /// </summary>
    [ExportOverloadInformation("NI:ToByteInteger")]
    public class ToByteInteger : Primitive
    {
        /// <summary>
        /// The name of the element in XML.
        /// </summary>
        public const string ElementName = "ToByteInteger";

        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="ToByteInteger"/> class.
        /// </summary>
        protected ToByteInteger()
        {
            _terminals = new TwoItemEnumerable<Element>();
            // The output is an 8-bit integer taken from a double input. It is stored first,
            // matching the indexes used by SetIconViewGeometry.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Int8, "8bit integer");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "number");

            this.SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the non-diagram children, <see cref="P:NationalInstruments.SourceModel.Element.Contents" /> minus <see cref="P:NationalInstruments.SourceModel.Element.LabelsInternal" />.
        /// </summary>
        /// <value>The components.</value>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the XML element name used to serialize this element.
        /// </summary>
        /// <value>The name of the XML element.</value>
        public override XName XmlElementName
        {
            // The local name and namespace must match the factory attribute on Create.
            get { return XName.Get(ToByteInteger.ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Gets the kind of primitive.
        /// </summary>
        /// <value>The kind of primitive.</value>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.ToByteInteger; }
        }

        /// <summary>
        /// Creates an instance of this type of element.
        /// </summary>
        /// <param name="elementCreateInfo">Parameters for creating the element.</param>
        /// <returns>The new element.</returns>
        [XmlParserFactoryMethod("ToByteInteger", "http://www.ni.com/LabVIEW.VI")]
        public static ToByteInteger Create(IElementCreateInfo elementCreateInfo)
        {
            ToByteInteger result = new ToByteInteger();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Ensures that the element is in a valid state for compilation. Technically this belongs in the
        /// <see cref="T:NationalInstruments.SourceModel.IElementRequiredViews" /> compiler service, but since we don&apos;t have dynamic updating in the
        /// Block Diagram yet, we do it here.
        /// </summary>
        /// <param name="hints"> The reason why this is being called. </param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint wins over a bounds hint. A bounds hint alone only rearranges the
            // outputs.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Default)
                {
                    this.SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                this.ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // This icon is a 30 by 10 strip, so the vertical centre used by both hotspots is 10 /
            // 2 = 5.
            this.Bounds = new SMRect(this.Left, this.Top, 30, 10);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output is on the right edge of the 30-wide icon, at its vertical centre of 5.
            terminals[0].Hotspot = new SMPoint(30, 5);
            // The input hotspot sits 3 units in from the left edge rather than on it, unlike the
            // other blocks in this file, which all put the input at x = 0. The output stays on the
            // right edge at x = 30, and both share the vertical centre y = 5.
            terminals[1].Hotspot = new SMPoint(3, 5);
        }
    }
}
