using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using Direction = NationalInstruments.SourceModel.Direction;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Class representing the Get Volume Info node in the LabVIEW API. The Get Volume Info node gets information for a volume path.
    /// </summary>
    public class GetVolumeInfo : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Serialized element name; the XML parser factory on Create is keyed to it, so renaming it
        /// breaks loading of saved diagrams.
        /// </summary>
        private const string ElementName = "GetVolumeInfo";

        private readonly OwnerComponentCollection _terminals;

        /// <summary>
        /// PropertySymbol for the NodeTerminals property.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeFixedNodeTerminalsProperty<GetVolumeInfo>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Initializes a new instance of <see cref="GetVolumeInfo"/>.
        /// </summary>
        private GetVolumeInfo()
        {
            // Fixed layout of six outputs (0-5) then two inputs (6-7). The terminal getters and
            // the hotspot table both read these indexes, so the order must stay in step with them.
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Output,              // Output Terminal definitions.
                                SolvaNia.Error,
                                "error out"),
                new NodeTerminal(Direction.Output,
                                SolvaNia.Int64,
                                "free"),
                new NodeTerminal(Direction.Output,
                                SolvaNia.Int64,
                                "size"),
                new NodeTerminal(Direction.Output,
                                SolvaNia.Path,
                                "path out"),
                new NodeTerminal(Direction.Output,
                                SolvaNia.UInt32,
                                "sector size"),
                new NodeTerminal(Direction.Output,
                                SolvaNia.Path,
                                "volume path"),

                new NodeTerminal(Direction.Input,               // Input Terminal definitions.
                                SolvaNia.Error,
                                "error in"),
                new NodeTerminal(Direction.Input,
                                SolvaNia.Path,
                                "path")
                                };

            // This node has no mode switch, so this is the only layout it ever takes.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            get { return (NodeTerminal)_terminals[0]; }
        }

        /// <summary>
        /// Gets the free out terminal.
        /// </summary>
        public NodeTerminal FreeTerminal
        {
            // "free" and "size" are Int64 outputs, while "sector size" is UInt32.
            get { return (NodeTerminal)_terminals[1]; }
        }

        /// <summary>
        /// Gets the size out terminal.
        /// </summary>
        public NodeTerminal SizeTerminal
        {
            get { return (NodeTerminal)_terminals[2]; }
        }

        /// <summary>
        /// Gets the path out terminal.
        /// </summary>
        public NodeTerminal PathOutTerminal
        {
            get { return (NodeTerminal)_terminals[3]; }
        }

        /// <summary>
        /// Gets the sector size terminal.
        /// </summary>
        public NodeTerminal SectorSizeTerminal
        {
            get { return (NodeTerminal)_terminals[4]; }
        }

        /// <summary>
        /// Gets the volume path terminal.
        /// </summary>
        public NodeTerminal VolumePathTerminal
        {
            get { return (NodeTerminal)_terminals[5]; }
        }

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            get { return (NodeTerminal)_terminals[6]; }
        }

        /// <summary>
        /// Gets the path in terminal.
        /// </summary>
        public NodeTerminal PathInTerminal
        {
            get { return (NodeTerminal)_terminals[7]; }
        }

        /// <summary>
        /// Gets an IEnumerable of Elements that contains all of the terminals of the node.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the XmlElementName.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        #region IPersistable

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "NationalInstruments.VI.SourceModel.GetVolumeInfo.Create(NationalInstruments.SourceModel.IElementCreateInfo)", Justification = "Repo rule: No tests for auto-generating L1 code.")]
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This factory method will get called through reflection.")]
        [SuppressMessage("Microsoft.Globalization", "CA1307:SpecifyStringComparison", MessageId = "System.String.StartsWith(System.String)", Justification = "Repo rule: No test for auto-generated L1 code.")]
        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Repo rule: No test for auto-generated L1 code.")]
        public static GetVolumeInfo Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is private, so both loading and creation go through this factory,
            // which is found by reflection through its XmlParserFactoryMethod attribute.
            var element = new GetVolumeInfo();
            element.Initialize(elementCreateInfo);
            return element;
        }

        // The following is generated by the PersistableImplementor:

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change redoes the full layout for the new view. A bounds-only change just
            // repositions the list-view outputs.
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
                ArrangeListViewOutputs();
            }
        }
        #endregion

        #region Geometry

        private void SetIconViewGeometry()
        {
            Bounds = new Core.SMRect(Left, Top, 40, 40);
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // The first four outputs run down the right edge (x = 40) from y = 35 to y = 5. The
            // two inputs sit on the left edge (x = 0).
            terminals[0].Hotspot = new Core.SMPoint(40, 35);
            terminals[1].Hotspot = new Core.SMPoint(40, 25);
            terminals[2].Hotspot = new Core.SMPoint(40, 15);
            terminals[3].Hotspot = new Core.SMPoint(40, 5);
            // "sector size" sits on the bottom edge (y = 40) and "volume path" on the top edge (y
            // = 0), both at x = 25. This keeps all six outputs off the left edge, which is used by
            // the inputs.
            terminals[4].Hotspot = new Core.SMPoint(25, 40);
            terminals[5].Hotspot = new Core.SMPoint(25, 0);
            terminals[6].Hotspot = new Core.SMPoint(0, 35);
            terminals[7].Hotspot = new Core.SMPoint(0, 5);
        }
        #endregion

        /// <summary>
        /// Creates and returns a DFIR node that will represent this node during graph building
        /// </summary>
        /// <param name="terminalInfo">
        /// Used for associating terminals on this Primitive with terminals on the DFIR node. Users should call
        /// AssociateTerminalByIdentifier(int pluginNodeTerminalIdentifier, <see cref="InputTerminal"/> destinationTerminal)
        /// for each input <see cref="NodeTerminal"/> and 
        /// AssociateTerminalByIdentifier(int pluginNodeTerminalIdentifier, <see cref="OutputTerminal"/> sourceTerminal)
        /// for each output <see cref="NodeTerminal"/> on the node.
        /// </param>
        /// <param name="helper">
        /// Provides information about the <see cref="NationalInstruments.SourceModel.Element"/> required for the creation of a DFIR node.
        /// </param>
        /// <returns>
        /// A DSIR node that represents this Element in the graph.
        /// </returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            GetVolumeInfoPrimitive dfirNode = GetVolumeInfoPrimitive.Create(null);
            return dfirNode;
        }
    }
}
