using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel.Implementation;
using NationalInstruments.Dfir;
using System.Linq;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents an xnode whose job it is to express an instance of the PrimaryPrimitive class.
    /// Element of VI visual composition.  Each primitive should point to a core primitive. Primitive should only
    /// have a private list of terminals.
    /// </summary>
    public class ArrayToSpreadsheetString : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// This value corresponds to the element name matching to the directly corresponding element in the XSD, as well as 
        /// the PersistenceActionLabelAttribute on the method that constructs instances of the parsed noded, it is the actual
        /// text of the element as written in the XML.
        /// </summary>
        public new const string ElementName = "ArrayToSpreadsheetString";

        /// <summary> Defines each terminal in a FourItemNodeList.</summary>
        private readonly FourItemEnumerable<Element> _terminals;

        /// <summary>
        /// Constructs an instance of ArrayToSpreadsheetString.
        /// </summary>
        /// <remarks>If your primitive has a corecustom element, the constructor of the corecustom should reside in Primitive.cs.</remarks>
        protected ArrayToSpreadsheetString()
            : base()
        {
            // Item0 is the only output and the other three items are inputs, so the hotspot
            // indexes below follow this order.
            _terminals = new FourItemEnumerable<Element>();  // Just to document up front.
            // A terminal is an xelement that has a direction and whose parent is a node.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.String, "spreadsheet string");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.String, "delimiter");
            // The input array is typed as a two-dimensional double array.
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "array");
            _terminals.Item3 = new NodeTerminal(Direction.Input, PFTypes.String, "format string");
            // The icon geometry is set here so a new node has hotspots before any view hint
            // arrives.
            SetIconViewGeometry();
        }

        /// <inheritdoc />
        public override System.Collections.Generic.IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Parses a new instance of this primitive from file.
        /// </summary>
        /// <param name="elementCreateInfo"> XML token used to create the parsed node.  Reads the version in
        ///     LabVIEW that created the file (ProductVersion).</param>
        /// <returns>ArrayToSpreadsheetString</returns>
        [XmlParserFactoryMethodAttribute("ArrayToSpreadsheetString", "http://www.vendor.example/LabVIEW.VI")]
        public static ArrayToSpreadsheetString Create(IElementCreateInfo elementCreateInfo)
        {
            // Init must run after construction so the file's values apply to the terminals that
            // already exist.
            ArrayToSpreadsheetString arrayToSpreadsheetString = new ArrayToSpreadsheetString();
            arrayToSpreadsheetString.Init(elementCreateInfo);
            return arrayToSpreadsheetString;
        }

        /// <summary>
        /// Arranges the node according to the hints, e.g. directional, bounds and template hints.
        /// </summary>
        /// <param name="hints"> Indicates which elements of the layout have been changed.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout, while a bounds-only change just
            // rearranges the list view outputs.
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
            else if (hints.HasBoundsHint())
            {
                // If the primitives in a VI are moved using the X and Y properties, the hints indicate a change
                // in bounds.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// The icon is 40 by 40. The output sits at the top right, (40, 5). The inputs run up the
        /// left edge in reverse order: delimiter at y = 25, array at y = 15 and format string at y
        /// = 5.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40, 40);

            // This relies on the enumerable yielding Item0 to Item3 in order, with all four items
            // being NodeTerminals.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(40, 5);
            terminals[1].Hotspot = new SMPoint(0, 25);
            terminals[2].Hotspot = new SMPoint(0, 15);
            terminals[3].Hotspot = new SMPoint(0, 5);
        }

        /// <inheritdoc />
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compiled primitive takes nothing from terminalInfo or helper.
            return ArrayToSpreadsheetStringPrimitive.Create();
        }

        /// <summary>
        /// A property that exposes terminals that should be set or unset by toggling their value in the <see cref="Node.TerminalFixedStates"/>.
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<ArrayToSpreadsheetString>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
