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
    public class SpreadsheetStringToArray : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// This value corresponds to the element name matching to the directly corresponding element in the XSD, as well as 
        /// the PersistenceActionLabelAttribute on the method that constructs instances of the parsed noded, it is the actual
        /// text of the element as written in the XML.
        /// </summary>
        public new const string ElementName = "SpreadsheetStringToArray";

        /// <summary> Defines each terminal in a FiveItemNodeList.</summary>
        private readonly FiveItemEnumerable<Element> _terminals;

        /// <summary>
        /// Constructs an instance of SpreadsheetStringToArray.
        /// </summary>
        /// <remarks>If your primitive has a corecustom element, the constructor of the corecustom should reside in Primitive.cs.</remarks>
        protected SpreadsheetStringToArray()
            : base()
        {
            // Item0 is the only output and Items 1 to 4 are inputs; the hotspot indexes depend on
            // this order.
            _terminals = new FiveItemEnumerable<Element>();  // Just to document up front.
            // A terminal is an xelement that has a direction and whose parent is a node.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "array");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.String, "delimiter");
            // "array type" is an input typed as a two-dimensional double array, like the output
            // "array".
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "array type");
            _terminals.Item3 = new NodeTerminal(Direction.Input, PFTypes.String, "spreadsheet string");
            _terminals.Item4 = new NodeTerminal(Direction.Input, PFTypes.String, "format string");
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
        /// <returns>SpreadsheetStringToArray</returns>
        [XmlParserFactoryMethodAttribute("SpreadsheetStringToArray", "http://www.vendor.example/LabVIEW.VI")]
        public static SpreadsheetStringToArray Create(IElementCreateInfo elementCreateInfo)
        {
            // The protected constructor sets up the terminals, then Init applies the values read
            // from the file.
            SpreadsheetStringToArray matchfirstString = new SpreadsheetStringToArray();
            matchfirstString.Init(elementCreateInfo);
            return matchfirstString;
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
        /// The icon is 40 by 40 with the output at the top right, (40, 5). The four inputs stack 10
        /// units apart on the left edge, from the delimiter at y = 35 up to the format string at y
        /// = 5.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40, 40);

            // This needs five NodeTerminals in Item0 to Item4 order.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(40, 5);
            terminals[1].Hotspot = new SMPoint(0, 35);
            terminals[2].Hotspot = new SMPoint(0, 25);
            terminals[3].Hotspot = new SMPoint(0, 15);
            terminals[4].Hotspot = new SMPoint(0, 5);
        }

        /// <inheritdoc />
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Each call returns a new compiled primitive and takes no settings from the source
            // node.
            return SpreadsheetStringToArrayPrimitive.Create();
        }

        /// <summary>
        /// A property that exposes terminals that should be set or unset by toggling their value in the <see cref="Node.TerminalFixedStates"/>.
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<SpreadsheetStringToArray>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
