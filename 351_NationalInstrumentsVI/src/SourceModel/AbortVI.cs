using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Dfir;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Node that aborts the VI identified by the reference wired to its 'reference in' terminal.
    /// </summary>
    public class AbortVI : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Also the XML element name used by the parser factory attribute on Create.
        /// </summary>
        private const string ElementName = "AbortVI";
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// Constructs a default AbortVI with a referecne in & out and error in & out
        /// </summary>
        protected AbortVI()
        {
            // You need to define terminals in your constructor.  You must
            // always construct them in the same order.  See below.
            NodeTerminal errorOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
            // Index order in _terminals is relied on by the terminal properties and by
            // SetIconViewGeometry; reordering would bind hotspots and accessors to the wrong
            // terminals.
            NodeTerminal referenceOutTerminal = new NodeTerminal(Direction.Output, DfirTypes.VIReference, "reference out");
            NodeTerminal errorInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in");
            NodeTerminal referenceInTerminal = new NodeTerminal(Direction.Input, DfirTypes.VIReference, "reference in");

            // Outputs first, then inputs, which matches the clockwise hotspot order in
            // SetIconViewGeometry.
            _terminals = ReadOnlyList.Create(errorOutTerminal,
                                             referenceOutTerminal,
                                             errorInTerminal,
                                             referenceInTerminal);

            // Called after _terminals is filled, because the geometry code indexes into it.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Associates a property symbol with a property serializer. Required because the terminals may need to be serialized
        /// in a specific order.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<AbortVI>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Gets a read-only enumerable containing all non-null components within the element.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");
            }
        }

        /// <summary>
        /// 'error out' terminal on node
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            // Fixed indices into the order set in the constructor.
            get { return _terminals[0]; }
        }

        /// <summary>
        /// reference out terminal on node
        /// </summary>
        public NodeTerminal ReferenceOutTerminal
        {
            get { return _terminals[1]; }
        }

        /// <summary>
        /// 'error in' terminal on node
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            get { return _terminals[2]; }
        }

        /// <summary>
        /// 'reference in' terminal on node
        /// </summary>
        public NodeTerminal ReferenceInTerminal
        {
            get { return _terminals[3]; }
        }

        /// <summary>
        /// Factory Method with a static address so that we can use reflection to load an instance of the node from disk.
        /// </summary>
        /// <param name="elementCreateInfo"></param>
        /// <returns>Initialized AbortVI instance</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static AbortVI Create(IElementCreateInfo elementCreateInfo)
        {
            // Initialize runs after construction, so the terminals and icon geometry already exist
            // when the serialized state is applied.
            AbortVI abortVI = new AbortVI();
            abortVI.Initialize(elementCreateInfo);
            return abortVI;
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change sets the whole layout again; a bounds change only rearranges the
            // list view outputs.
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
        /// The 40x40 icon puts outputs on the right edge (x = 40) and inputs on the left (x = 0),
        /// with y = 5 and y = 35 for the top and bottom rows.
        /// </summary>
        private void SetIconViewGeometry()
        {
            //The size of the icon.
            Bounds = new SMRect(Left, Top, 40, 40);

            // Indices 0 through 3 below follow the constructor order: error out, reference out,
            // error in, reference in.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Set the offset of the terminals so that the origins line up properly on the corners of the node
            // You must define hotspots in top-level clockwhise (starting at terminal zero)
            terminals[0].Hotspot = new SMPoint(40, 35);
            terminals[1].Hotspot = new SMPoint(40, 5);
            terminals[2].Hotspot = new SMPoint(0, 35);
            terminals[3].Hotspot = new SMPoint(0, 5);
        }

        #region IDfirBuilderNodeProvider Members

        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The DFIR node is built without arguments from the terminal info or helper.
            return AbortVINode.Create(null);
        }

        #endregion
    }
}
