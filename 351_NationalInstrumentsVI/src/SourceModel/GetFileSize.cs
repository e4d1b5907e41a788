using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.DataTypes;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Gets size of the file in bytes
    /// </summary>
    public class GetFileSize : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        // Element name
        private const string ElementName = "GetFileSize";

        // Terminals
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        #region Constructor

        /// <summary>
        /// private constructor to force create method use.
        /// </summary>
        private GetFileSize()        
        {
            // Creation order fixes the indexes: outputs error out 0, size 1, refnum out 2; inputs
            // error in 3, file 4.
            var errorOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
            var sizeTerminal = new NodeTerminal(Direction.Output, SolvaNia.Int64, "size (in bytes)");
            var refOutTerminal = new NodeTerminal(Direction.Output, VITypes.ByteStreamFileRefnum, "refnum out");
            var errorInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in");
            // The input at index 4 carries a Path and is typed differently from the refnum output
            // at index 2.
            var fileInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Path, "file");

            // Terminals
            _terminals = ReadOnlyList.Create(errorOutTerminal, sizeTerminal, refOutTerminal, errorInTerminal, fileInTerminal);

            // Geometry must come after _terminals is set because it indexes all five terminals.
            SetIconViewGeometry();
        }
        #endregion

        #region Public properties
        
        /// <summary>
        /// The error out terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => _terminals[0];

        /// <summary>
        /// Size terminal
        /// </summary>
        public NodeTerminal SizeTerminal => _terminals[1];

        /// <summary>
        /// Reference out terminal
        /// </summary>
        public NodeTerminal ReferenceOutTerminal => _terminals[2];

        /// <summary>
        /// The error in.
        /// </summary>
        public NodeTerminal ErrorInTerminal => _terminals[3];

        /// <summary>
        /// File in terminal
        /// </summary>
        public NodeTerminal ReferenceInTerminal => _terminals[4];

        #endregion
        #region NodeModel Implementation
        /// <summary>
        /// the terminals
        /// </summary>
        public override IEnumerable<Element> Components
        {
            // Only the terminals are exposed as child components.
            get { return _terminals; }
        }

        /// <summary>
        /// Returns the element name registered with the XML serializer.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
        #endregion

        #region Create Method
        /// <summary>
        /// Factory method used by fx parser to create elements.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static GetFileSize Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction builds terminals and icon geometry before Initialize applies the
            // creation info.
            var node = new GetFileSize();
            node.Initialize(elementCreateInfo);
            return node;
        }
        #endregion

        /// <summary>
        /// Called to update various aspects.
        /// </summary>
        /// <param name="hints"></param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes priority; a bounds hint is handled only without one.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    // Reset the icon view in case we switched back to it.
                    SetIconViewGeometry();
                }
                else
                {
                    // Any non-icon template uses the list view layout.
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // On a bounds-only change just the outputs are rearranged.
                ArrangeListViewOutputs();
            }
        }

        #region Geometry
        /// <summary>
        /// Set the default geometry based on icon view
        /// </summary>
        private void SetIconViewGeometry()
        {
            // The icon is 40 by 40 and keeps its current Left and Top.
            Bounds = new SMRect(
                Left,
                Top,
                40,
                40);

            // Slots follow creation order: 0 error out, 1 size, 2 refnum out, 3 error in, 4 file.
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Outputs are on the right edge at x 40, inputs on the left at x 0; error terminals
            // share y 35 and the file and refnum terminals share y 5.
            nodeTerminals[0].Hotspot = new SMPoint(40, 35);
            nodeTerminals[1].Hotspot = new SMPoint(40, 15);
            nodeTerminals[2].Hotspot = new SMPoint(40, 5);
            nodeTerminals[3].Hotspot = new SMPoint(0, 35);
            nodeTerminals[4].Hotspot = new SMPoint(0, 5);
        }
        #endregion

        #region Property Symbols
        /// <summary>
        /// Used internally for the optimized Terminals binding (not in the DFIR)
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<GetFileSize>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        #endregion

        #region IDfirNodeBuilderProvider Members

        /// <summary>
        /// Create the DFIR representation of this primitive.
        /// </summary>
        /// <returns>DFIR representation of this primitive.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler node is built without reading terminalInfo or helper.
            return GetFileSizePrimitive.Create(null);
        }

        #endregion
    }
}
