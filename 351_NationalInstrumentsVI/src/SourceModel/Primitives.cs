using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using Foundation;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A node with one double input and two configurable double outputs. Its terminal positions are
    /// fixed, and the accessors, parsing and icon layout all rely on them.
    /// </summary>
    public class SineAndCosine : ConfigurablePrimitive
    {
        /// <summary>XML element name used to persist instance of this type.</summary>
        private const String ElementName = "SineAndCosine";

        /// <summary>List of terminals ordered by their TerminalOrder.</summary>
        private IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>Construct a SineAndCosine node.</summary>
        private SineAndCosine()
        {
            // The terminal order set here is fixed. InputTerminal, SinTerminal and CosTerminal
            // read positions 0, 1 and 2, and SetIconViewGeometry places hotspots by the same
            // positions, so reordering this list moves both.
            NodeTerminal input = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
            ConfigurableTerminal sin = new ConfigurableTerminal(Direction.Output, SolvaNia.Double, "sin(x)");
            ConfigurableTerminal cos = new ConfigurableTerminal(Direction.Output, SolvaNia.Double, "cos(x)");
            _terminals = ReadOnlyList.Create<NodeTerminal>(input, sin, cos);
            SetIconViewGeometry();
        }

        /// <summary>The input terminal.</summary>
        public NodeTerminal InputTerminal => _terminals[0];

        /// <summary>The sine output terminal.</summary>
        public NodeTerminal SinTerminal => _terminals[1];

        /// <summary>The cosine output terminal.</summary>
        public NodeTerminal CosTerminal => _terminals[2];

        /// <summary>List of components (terminals, routes) owned by this node.</summary>
        public override IEnumerable<Element> Components => _terminals;

        #region Parsing

        /// <summary><see cref="Node.XmlElementName"/></summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Swaps a default output terminal for the one read from XML that has the same
        /// TerminalIdentifier, so the parsed terminal keeps the saved settings. Components that are
        /// not ConfigurableTerminal, such as the plain input, are ignored here.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            // Only the two outputs are configurable, so only positions 1 and 2 are ever replaced.
            // Position 0 always stays the terminal built in the constructor.
            if (component is ConfigurableTerminal myTerminal)
            {
                // These are two separate checks, not an else-if. The second one compares against
                // the list as it stands after the first replacement. A terminal whose identifier
                // matches neither output is dropped without being inserted.
                if (_terminals[1].TerminalIdentifier == myTerminal.TerminalIdentifier)
                {
                    // The list is read-only, so it is rebuilt with one slot replaced. The other
                    // positions stay where they were, and the index-based accessors still hold.
                    _terminals = ReadOnlyList.Create<NodeTerminal>(_terminals[0], myTerminal, _terminals[2]);
                    // The new terminal is reported as inserted only after it is in _terminals.
                    // Anything reacting to the insertion then sees it through Components.
                    OnComponentInserted(myTerminal);
                }

                if (_terminals[2].TerminalIdentifier == myTerminal.TerminalIdentifier)
                {
                    _terminals = ReadOnlyList.Create<NodeTerminal>(_terminals[0], _terminals[1], myTerminal);
                    OnComponentInserted(myTerminal);
                }
            }
        }
        #endregion
        #region Parsing

        /// <summary> Try creating a SineAndCosine object.</summary>
        /// <param name="elementCreateInfo">The elementCreateInfo object given by the persistence engine.</param>
        /// <returns> Element or specialized subclass thereof that was created.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static SineAndCosine Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is private, so this factory is the only way to create the node. The
            // default terminals exist before Initialize runs, which lets AddParsedComponent find
            // and replace them while the XML is read.
            SineAndCosine newSineAndCosine = new SineAndCosine();
            newSineAndCosine.Initialize(elementCreateInfo);
            return newSineAndCosine;
        }
        #endregion Parsing

        /// <summary>Accept visitor using specialized edit visitor method if supported.</summary>
        /// <param name="visitor">Element visitor to accept.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that know this node type get the specific callback. Any other visitor falls
            // back to the generic element handling in the base class.
            if (visitor is IVirtualInstrumentVisitor specificVisitor)
            {
                specificVisitor.VisitSineAndCosine(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>Ensures the virtual instrument element view from the various element children.</summary>
        /// <param name="hints">Modifying hints for this ensure view.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            {
                // A template hint re-lays the whole view. A bounds hint alone re-arranges only the
                // outputs, which in list view sit against the node's right edge and move when it
                // is resized. Any other hint leaves the view unchanged.
                if (hints.HasTemplateHint())
                {
                    // Ensure the element has the correct template.  If so, lay out the view.
                    // Otherwise, set the view to match the template for the element.
                    if (Template == ViewElementTemplate.None)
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
        }

        /// <summary>Set the the view geometry for iconic mode, based on the terminals.</summary>
        private void SetIconViewGeometry()
        {
            // The node keeps its Left and Top and takes a fixed 30 by 30 size. Inputs sit at x = 0
            // on the left edge and outputs at x = 30 on the right edge.
            Bounds = new SMRect(Left, Top, 30, 30);
            // Every entry is already a NodeTerminal, so the array has the same length and order as
            // _terminals. The fixed indices below depend on that.
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(0, 5);
            terminals[1].Hotspot = new SMPoint(30, 5);
            // Sine sits at y = 5 and cosine at y = 20, both on the right edge of the 30-pixel
            // icon.
            terminals[2].Hotspot = new SMPoint(30, 20);
        }

        /// <summary>Get configurable terminal capabilities for an output terminal.</summary>
        /// <param name="terminal"> Terminal whose capabilities should be retrieved.</param>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // Returns the same capability whichever output terminal is passed in, so sin and cos
            // offer identical configuration.
            return ConfigurableTerminalCapabilities.Sine;
        }
    }
}
namespace NationalInstruments.VI.SourceModel
{
    #region TypeConverter

    /// <summary>Type converter for SMWindowStartupLocation.</summary>
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(SMWindowStartupLocation), "SMWindowStartupLocation")]
    public class SMWindowStartupLocationTypeConverter : EnumSerializer<SMWindowStartupLocation>
    {
    }

    /// <summary>Type converter for SMWindowState.</summary>
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(SMWindowState), "SMWindowState")]
    public class SMWindowStateTypeConverter : EnumSerializer<SMWindowState>
    {
    }
    #endregion
}
namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A node that takes a 1D double array and outputs it sorted. Its terminal list is readonly, so
    /// parsing never replaces terminals.
    /// </summary>
    public class Sort1DArray : Primitive
    {
        /// <summary>XML element name used to persist instance of this type.</summary>
        private const String ElementName = "Sort1DArray";

        /// <summary>List of terminals ordered by their TerminalOrder.</summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>Construct a Sort1DArray node.</summary>
        private Sort1DArray()
        {
            // Output first, then input. OutputTerminal is index 0 and InputTerminal is index 1,
            // and the hotspots below follow the same order.
            NodeTerminal output = new NodeTerminal(Direction.Output, SolvaNia.DoubleArray1D, "sorted array");
            NodeTerminal input = new NodeTerminal(Direction.Input, SolvaNia.DoubleArray1D, "array");
            _terminals = ReadOnlyList.Create(output, input);
            SetIconViewGeometry();
        }

        /// <summary>The sorted array output terminal.</summary>
        public NodeTerminal OutputTerminal => _terminals[0];

        /// <summary>The array input terminal.</summary>
        public NodeTerminal InputTerminal => _terminals[1];

        /// <summary>List of components (terminals, routes) owned by this node.</summary>
        public override IEnumerable<Element> Components => _terminals;

        #region Parsing

        /// <summary><see cref="Node.XmlElementName"/></summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
        #endregion
        #region Parsing

        /// <summary> Try creating a Sort1DArray object.</summary>
        /// <param name="elementCreateInfo">The elementCreateInfo object given by the persistence engine.</param>
        /// <returns> Element or specialized subclass thereof that was created.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static Sort1DArray Create(IElementCreateInfo elementCreateInfo)
        {
            Sort1DArray newSort1DArray = new Sort1DArray();
            newSort1DArray.Initialize(elementCreateInfo);
            return newSort1DArray;
        }
        #endregion Parsing

        /// <summary>Accept visitor using specialized edit visitor method if supported.</summary>
        /// <param name="visitor">Element visitor to accept.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor specificVisitor)
            {
                specificVisitor.VisitSort1DArray(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>Ensures the virtual instrument element view from the various element children.</summary>
        /// <param name="hints">Modifying hints for this ensure view.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            {
                if (hints.HasTemplateHint())
                {
                    // Ensure the element has the correct template.  If so, lay out the view.
                    // Otherwise, set the view to match the template for the element.
                    if (Template == ViewElementTemplate.None)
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
        }

        /// <summary>Set the the view geometry for iconic mode, based on the terminals.</summary>
        private void SetIconViewGeometry()
        {
            // The icon is 40 wide by 20 high. The output goes on the right edge at (40, 5) and the
            // input on the left edge at (0, 5), so both sit at the same height.
            Bounds = new SMRect(Left, Top, 40, 20);
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(40, 5);
            terminals[1].Hotspot = new SMPoint(0, 5);
        }
    }
}
namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A node that takes an array and an Int32 index and outputs two 1D double arrays. Its terminal
    /// list is readonly and fixed at construction.
    /// </summary>
    public class Split1DArray : Primitive
    {
        /// <summary>XML element name used to persist instance of this type.</summary>
        private const String ElementName = "Split1DArray";

        /// <summary>List of terminals ordered by their TerminalOrder.</summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>Construct a Split1DArray node.</summary>
        private Split1DArray()
        {
            // The list runs "second subarray", "first subarray", "index", "array".
            // AfterArrayTerminal, BeforeArrayTerminal, IndexInTerminal and ArrayInTerminal read
            // indices 0 to 3 in that order.
            NodeTerminal outputAfter = new NodeTerminal(Direction.Output, SolvaNia.DoubleArray1D, "second subarray");
            NodeTerminal outputBefore = new NodeTerminal(Direction.Output, SolvaNia.DoubleArray1D, "first subarray");
            NodeTerminal inputIndex = new NodeTerminal(Direction.Input, SolvaNia.Int32, "index");
            NodeTerminal inputArray = new NodeTerminal(Direction.Input, SolvaNia.DoubleArray1D, "array");
            _terminals = ReadOnlyList.Create(outputAfter, outputBefore, inputIndex, inputArray);
            SetIconViewGeometry();
        }

        /// <summary>The second subarray output terminal.</summary>
        public NodeTerminal AfterArrayTerminal => _terminals[0];

        /// <summary>The first subarray output terminal.</summary>
        public NodeTerminal BeforeArrayTerminal => _terminals[1];

        /// <summary>The index input terminal.</summary>
        public NodeTerminal IndexInTerminal => _terminals[2];

        /// <summary>The array input terminal.</summary>
        public NodeTerminal ArrayInTerminal => _terminals[3];

        /// <summary>List of components (terminals, routes) owned by this node.</summary>
        public override IEnumerable<Element> Components => _terminals;

        #region Parsing

        /// <summary><see cref="Node.XmlElementName"/></summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
        #endregion
        #region Parsing

        /// <summary> Try creating a Split1DArray object.</summary>
        /// <param name="elementCreateInfo">The elementCreateInfo object given by the persistence engine.</param>
        /// <returns> Element or specialized subclass thereof that was created.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static Split1DArray Create(IElementCreateInfo elementCreateInfo)
        {
            Split1DArray newSplit1DArray = new Split1DArray();
            newSplit1DArray.Initialize(elementCreateInfo);
            return newSplit1DArray;
        }
        #endregion Parsing

        /// <summary>Accept visitor using specialized edit visitor method if supported.</summary>
        /// <param name="visitor">Element visitor to accept.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor specificVisitor)
            {
                specificVisitor.VisitSplit1DArray(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>Ensures the virtual instrument element view from the various element children.</summary>
        /// <param name="hints">Modifying hints for this ensure view.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            {
                if (hints.HasTemplateHint())
                {
                    // Ensure the element has the correct template.  If so, lay out the view.
                    // Otherwise, set the view to match the template for the element.
                    if (Template == ViewElementTemplate.None)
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
        }

        /// <summary>Set the the view geometry for iconic mode, based on the terminals.</summary>
        private void SetIconViewGeometry()
        {
            // The icon is 40 by 30. Index 0, the second subarray, sits on the right at y = 25,
            // below the first subarray at y = 5. On the left, the index is at y = 25 under the
            // array at y = 5.
            Bounds = new SMRect(Left, Top, 40, 30);
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(40, 25);
            terminals[1].Hotspot = new SMPoint(40, 5);
            terminals[2].Hotspot = new SMPoint(0, 25);
            terminals[3].Hotspot = new SMPoint(0, 5);
        }
    }
}
namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This node derives from Node, not Primitive, and has no AcceptVisitor override, so every
    /// visitor gets the base handling. It supplies its own DFIR through IDfirBuilderNodeProvider.
    /// </summary>
    public class SpreadsheetStringToArray : Node, IDfirBuilderNodeProvider
    {
        /// <summary>XML element name used to persist instance of this type.</summary>
        private const String ElementName = "SpreadsheetStringToArray";

        /// <summary>List of terminals ordered by their TerminalOrder.</summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>Construct a SpreadsheetStringToArray node.</summary>
        private SpreadsheetStringToArray()
        {
            // Each accessor and hotspot goes by position in this list, not by the local variable
            // names. Index 1 carries the label "delimiter" and is DelimiterTerminal. Index 2 is
            // the 2D double array "array type". Index 3 is "spreadsheet string" and index 4 is
            // "format string".
            NodeTerminal output = new NodeTerminal(Direction.Output, SolvaNia.DoubleArray2D, "array");
            NodeTerminal inputArrayType = new NodeTerminal(Direction.Input, SolvaNia.String, "delimiter");
            NodeTerminal inputType = new NodeTerminal(Direction.Input, SolvaNia.DoubleArray2D, "array type");
            NodeTerminal inputDelimiter = new NodeTerminal(Direction.Input, SolvaNia.String, "spreadsheet string");
            NodeTerminal formatString = new NodeTerminal(Direction.Input, SolvaNia.String, "format string");
            _terminals = ReadOnlyList.Create(output, inputArrayType, inputType, inputDelimiter, formatString);
            SetIconViewGeometry();
        }

        /// <summary>Node terminals bound to fixed references.</summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<SpreadsheetStringToArray>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>The array output terminal.</summary>
        public NodeTerminal ArrayOutTerminal => _terminals[0];

        /// <summary>The delimiter input terminal.</summary>
        public NodeTerminal DelimiterTerminal => _terminals[1];

        /// <summary>The array type input terminal.</summary>
        public NodeTerminal TypeTerminal => _terminals[2];

        /// <summary>The spreadsheet string input terminal.</summary>
        public NodeTerminal StringInTerminal => _terminals[3];

        /// <summary>The format string input terminal.</summary>
        public NodeTerminal FormatStringTerminal => _terminals[4];

        /// <summary>List of components (terminals, routes) owned by this node.</summary>
        public override IEnumerable<Element> Components => _terminals;

        #region Parsing

        /// <summary><see cref="Node.XmlElementName"/></summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
        #endregion
        #region Parsing

        /// <summary> Try creating a SpreadsheetStringToArray object.</summary>
        /// <param name="elementCreateInfo">The elementCreateInfo object given by the persistence engine.</param>
        /// <returns> Element or specialized subclass thereof that was created.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static SpreadsheetStringToArray Create(IElementCreateInfo elementCreateInfo)
        {
            SpreadsheetStringToArray newSpreadsheetStringToArray = new SpreadsheetStringToArray();
            newSpreadsheetStringToArray.Initialize(elementCreateInfo);
            return newSpreadsheetStringToArray;
        }
        #endregion Parsing

        /// <summary><see cref="Node.EnsureView"/></summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            {
                if (hints.HasTemplateHint())
                {
                    // Ensure the element has the correct template.  If so, lay out the view.
                    // Otherwise, set the view to match the template for the element.
                    if (Template == ViewElementTemplate.None)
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
        }

        /// <summary>Set the the view geometry for iconic mode, based on the terminals.</summary>
        private void SetIconViewGeometry()
        {
            // The icon is 40 by 40, with the single output on the right at y = 5. The four inputs
            // stack on the left 10 pixels apart: format string at y = 5, spreadsheet string at 15,
            // array type at 25 and delimiter at 35.
            Bounds = new SMRect(Left, Top, 40, 40);
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(40, 5);
            terminals[1].Hotspot = new SMPoint(0, 35);
            terminals[2].Hotspot = new SMPoint(0, 25);
            terminals[3].Hotspot = new SMPoint(0, 15);
            terminals[4].Hotspot = new SMPoint(0, 5);
        }

        #region IDfirBuilderNodeProvider Members

        /// <summary>Arrange for a node to provide its DFIR. Also, if any of the various DFIR passes should pay special attention to this node, provide this information as well.</summary>
        /// <param name="terminalInfo">Terminal resolver.</param>
        /// <param name="helper">Helper object which allows to create nodes and compilation information about the node.</param>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Both arguments are ignored. The DFIR node is created the same way whatever the
            // terminal wiring is.
            return SpreadsheetStringToArrayPrimitive.Create(null);
        }
        #endregion
    }
}
namespace NationalInstruments.VI.SourceModel
{
    /// <summary>Class for the Square.vi primitive.</summary>
    [ExportOverloadInformation("NI:Square")]
    public class Square : ConfigurablePrimitive
    {
        /// <summary>XML element name used to persist instance of this type.</summary>
        internal const String ElementName = "Square";

        /// <summary>List of terminals ordered by their TerminalOrder.</summary>
        private IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>Construct a Square node.</summary>
        private Square()
        {
            // Only the output is a ConfigurableTerminal. It must stay at index 0 because
            // AddParsedComponent and OutputTerminal both read that slot.
            ConfigurableTerminal output = new ConfigurableTerminal(Direction.Output, SolvaNia.Double, "x^2");
            NodeTerminal input = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
            _terminals = ReadOnlyList.Create<NodeTerminal>(output, input);
            SetIconViewGeometry();
        }

        /// <summary>The output terminal.</summary>
        public NodeTerminal OutputTerminal => _terminals[0];

        /// <summary>The input terminal.</summary>
        public NodeTerminal InputTerminal => _terminals[1];

        /// <summary>List of components (terminals, routes) owned by this node.</summary>
        public override IEnumerable<Element> Components => _terminals;

        #region Parsing

        /// <summary><see cref="Node.XmlElementName"/></summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Replaces the default output at index 0 with the parsed terminal when their
        /// TerminalIdentifier values match. Any other parsed component, including a configurable
        /// terminal with a different identifier, is not added.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            if (component is ConfigurableTerminal myTerminal)
            {
                if (_terminals[0].TerminalIdentifier == myTerminal.TerminalIdentifier)
                {
                    // The list is rebuilt because it is read-only. The input at index 1 is carried
                    // over unchanged.
                    _terminals = ReadOnlyList.Create<NodeTerminal>(myTerminal, _terminals[1]);
                    OnComponentInserted(myTerminal);
                }
            }
        }
        #endregion
        #region Parsing

        /// <summary> Try creating a Square object.</summary>
        /// <param name="elementCreateInfo">The elementCreateInfo object given by the persistence engine.</param>
        /// <returns> Element or specialized subclass thereof that was created.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static Square Create(IElementCreateInfo elementCreateInfo)
        {
            Square newSquare = new Square();
            newSquare.Initialize(elementCreateInfo);
            return newSquare;
        }
        #endregion Parsing

        /// <summary>Accept visitor using specialized edit visitor method if supported.</summary>
        /// <param name="visitor">Element visitor to accept.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor specificVisitor)
            {
                specificVisitor.VisitSquare(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>Ensures the virtual instrument element view from the various element children.</summary>
        /// <param name="hints">Modifying hints for this ensure view.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            {
                if (hints.HasTemplateHint())
                {
                    // Ensure the element has the correct template.  If so, lay out the view.
                    // Otherwise, set the view to match the template for the element.
                    if (Template == ViewElementTemplate.None)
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
        }

        /// <summary>Set the the view geometry for iconic mode, based on the terminals.</summary>
        private void SetIconViewGeometry()
        {
            // The icon is 30 by 30, with the output on the right edge and the input on the left,
            // both at the vertical middle, y = 15.
            Bounds = new SMRect(Left, Top, 30, 30);
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30, 15);
            terminals[1].Hotspot = new SMPoint(0, 15);
        }

        /// <summary>Get configurable terminal capabilities for an output terminal.</summary>
        /// <param name="terminal"> Terminal whose capabilities should be retrieved.</param>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // Returns the same capability for any terminal passed in. This node has only the one
            // configurable output.
            return ConfigurableTerminalCapabilities.Square;
        }
    }
}
namespace NationalInstruments.VI.SourceModel
{
    /// <summary> Class for the SquareRoot.vi primitive.</summary>
    [ExportOverloadInformation("NI:SquareRoot")]
    public class SquareRoot : ConfigurablePrimitive
    {
        /// <summary>XML element name used to persist instance of this type.</summary>
        internal const String ElementName = "SquareRoot";

        /// <summary>List of terminals ordered by their TerminalOrder.</summary>
        private IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>Construct a SquareRoot node.</summary>
        private SquareRoot()
        {
            // Same layout as Square: the configurable output at index 0, read by
            // AddParsedComponent and OutputTerminal, and the plain input at index 1.
            ConfigurableTerminal output = new ConfigurableTerminal(Direction.Output, SolvaNia.Double, "sqrt(x)");
            NodeTerminal input = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
            _terminals = ReadOnlyList.Create<NodeTerminal>(output, input);
            SetIconViewGeometry();
        }

        /// <summary>The output terminal.</summary>
        public NodeTerminal OutputTerminal => _terminals[0];

        /// <summary>The input terminal.</summary>
        public NodeTerminal InputTerminal => _terminals[1];

        /// <summary>List of components (terminals, routes) owned by this node.</summary>
        public override IEnumerable<Element> Components => _terminals;

        #region Parsing

        /// <summary><see cref="Node.XmlElementName"/></summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        protected override void AddParsedComponent(Element component)
        {
            if (component is ConfigurableTerminal myTerminal)
            {
                // Only index 0 can be replaced, and only on an identifier match. The input
                // terminal at index 1 is always the one built in the constructor.
                if (_terminals[0].TerminalIdentifier == myTerminal.TerminalIdentifier)
                {
                    _terminals = ReadOnlyList.Create<NodeTerminal>(myTerminal, _terminals[1]);
                    OnComponentInserted(myTerminal);
                }
            }
        }
        #endregion
        #region Parsing

        /// <summary> Try creating a SquareRoot object.</summary>
        /// <param name="elementCreateInfo">The elementCreateInfo object given by the persistence engine.</param>
        /// <returns> Element or specialized subclass thereof that was created.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static SquareRoot Create(IElementCreateInfo elementCreateInfo)
        {
            SquareRoot newSquareRoot = new SquareRoot();
            newSquareRoot.Initialize(elementCreateInfo);
            return newSquareRoot;
        }
        #endregion Parsing

        /// <summary>Accept visitor using specialized edit visitor method if supported.</summary>
        /// <param name="visitor">Element visitor to accept.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor specificVisitor)
            {
                specificVisitor.VisitSquareRoot(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>Ensures the virtual instrument element view from the various element children.</summary>
        /// <param name="hints">Modifying hints for this ensure view.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            {
                if (hints.HasTemplateHint())
                {
                    // Ensure the element has the correct template.  If so, lay out the view.
                    // Otherwise, set the view to match the template for the element.
                    if (Template == ViewElementTemplate.None)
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
        }

        /// <summary>Set the the view geometry for iconic mode, based on the terminals.</summary>
        private void SetIconViewGeometry()
        {
            // The icon is 30 by 30, with the output at (30, 15) on the right edge and the input at
            // (0, 15) on the left, facing each other across the middle.
            Bounds = new SMRect(Left, Top, 30, 30);
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30, 15);
            terminals[1].Hotspot = new SMPoint(0, 15);
        }

        /// <summary>Get configurable terminal capabilities for an output terminal.</summary>
        /// <param name="terminal"> Terminal whose capabilities should be retrieved.</param>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // Returns the same capability for any terminal passed in.
            return ConfigurableTerminalCapabilities.SquareRoot;
        }
    }
}
