using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Converts an array of strings to a path.
    /// </summary>
    public class ArrayOfStringsToPath : Node, IDfirBuilderNodeProvider
    { 
        private const string ElementName = "ArrayOfStringsToPath";
        private readonly IReadOnlyList<NodeTerminal> _terminals;
        /// <summary>
        /// Initializes a new instance of the .NET Framework class, <see cref="ArrayOfStringsToPath"/>.
        /// </summary>
        private ArrayOfStringsToPath()
        {
            var arrayInTerminal = new NodeTerminal(Direction.Input, SolvaNia.StringArray1D, "array of strings");
            var isRelativeTerminal = new NodeTerminal(Direction.Input, SolvaNia.Boolean, "relative");
            var pathOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Path, "path");
            // Terminal order is fixed here: the array input is index 0, the relative flag index 1
            // and the path output index 2. The typed accessors and the hotspot setup both depend
            // on that order.
            _terminals = ReadOnlyList.Create(arrayInTerminal, isRelativeTerminal, pathOutTerminal);

            // Geometry is set at construction so that a node starts with icon bounds and hotspots
            // before any view hint arrives.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the input terminal for the array of strings.
        /// </summary>
        public NodeTerminal ArrayInTerminal => _terminals[0];

        /// <summary>
        /// Gets the input terminal for whether the path is relative.
        /// </summary>
        public NodeTerminal IsRelativeTerminal => _terminals[1];

        /// <summary>
        /// Gets the output terminal for the path.
        /// </summary>
        public NodeTerminal PathOutTerminal => _terminals[2];
        
        /// <summary>
        /// Enumerates the NodeTerminals on this instance.
        /// </summary>
        /// <value>contains all NodeTerminals for this node</value>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Gets top level XML element that represents the node.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Creates a ArrayOfStringsToPath from the given factory information.
        /// </summary>
        /// <param name="elementCreateInfo">The factory information for the ArrayOfStringsToPath to be created.</param>
        /// <returns>A ArrayOfStringsToPath with the specified properties set.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static ArrayOfStringsToPath Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction and Initialize are kept separate so that terminals exist before the
            // factory info is applied to them.
            var arrayOfStringsToPath = new ArrayOfStringsToPath();
            arrayOfStringsToPath.Initialize(elementCreateInfo);
            return arrayOfStringsToPath;
        }

        /// <summary>
        /// Call this method to ensure the element's views are built size or otherwise have all information as necessary.
        /// </summary>
        /// <param name="hints">Hints to be passed to this method.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                // A template change rebuilds the whole layout for the new template. A bounds-only
                // change just re-places the outputs against the new right edge.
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
        /// Sets up the view geometry of the node
        /// </summary>
        private void SetIconViewGeometry()
        {
            // The icon is a 30 by 30 square. The array enters at mid-left (0,15), the relative
            // flag at mid-top (15,0) and the path leaves at mid-right (30,15).
            Bounds = new SMRect(Left, Top, 30f, 30);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();

            terminals[0].Hotspot  = new SMPoint(0, 15);
            terminals[1].Hotspot  = new SMPoint(15, 0);
            terminals[2].Hotspot = new SMPoint(30, 15);
        }

        /// <summary>
        /// Build the DFIR implementation for this instance
        /// </summary>
        /// <param name="terminalInfo">Terminal information</param>
        /// <param name="helper">Dfir builder helper object</param>
        /// <returns>Created DFIR node</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The node builds the same primitive every time. Neither terminalInfo nor helper
            // affects the result.
            return ArrayOfStringsToPathPrimitive.Create(null);
        }

        #region Property Symbols

        /// <summary>
        /// Symbol for property NodeTerminalsProperty used to create the PropertyDescriptor.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<ArrayOfStringsToPath>(
                PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        #endregion
    }
}
