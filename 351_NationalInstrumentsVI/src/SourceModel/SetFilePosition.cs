using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.DataTypes;
using System.Collections.Generic;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A VI.Lib Set File Position node
    /// </summary>
    public class SetFilePosition : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        private const string ElementName = @"SetFilePosition";
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private SetFilePosition()
        {
            var errorOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
            var refnumOutTerminal = new NodeTerminal(Direction.Output, VITypes.ByteStreamFileRefnum, "refnum out");

            var errorInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in");
            // The label records the default of 0, meaning offset from the start, when this input
            // is left unwired.
            var offsetKindInTerminal = new NodeTerminal(Direction.Input, VITypes.FilePositionOffsetFromEnum, "from (0:start)");
            // Offset is a signed 64-bit byte count, so negative values are representable on this
            // terminal.
            var offsetInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Int64, "offset (in bytes) (0)");
            var refnumInTerminal = new NodeTerminal(Direction.Input, VITypes.ByteStreamFileRefnum, "refnum");

            // This order is what the index properties, the hotspots and the fixed-reference
            // serializer all expect; reordering changes which saved wire lands on which terminal.
            _terminals = ReadOnlyList.Create(errorOutTerminal, refnumOutTerminal, errorInTerminal, offsetKindInTerminal, offsetInTerminal, refnumInTerminal);

            SetIconViewGeometry();
        }

        #region Properties

        /// <summary>
        /// Gets the error out NodeTerminal
        /// </summary>
        public NodeTerminal ErrorOutTerminal => _terminals[0];

        /// <summary>
        /// Gets the reference out NodeTerminal
        /// </summary>
        public NodeTerminal ReferenceOutTerminal => _terminals[1];

        /// <summary>
        /// Gets the error in NodeTerminal
        /// </summary>
        public NodeTerminal ErrorInTerminal => _terminals[2];

        /// <summary>
        /// Gets the offset kind (from start or end of stream) NodeTerminal
        /// </summary>
        public NodeTerminal OffsetKindTerminal => _terminals[3];

        /// <summary>
        /// Gets the offset in the data stream in bytes NodeTerminal
        /// </summary>
        public NodeTerminal OffsetInTerminal => _terminals[4];

        /// <summary>
        /// Gets the reference in NodeTerminal
        /// </summary>
        public NodeTerminal ReferenceInTerminal => _terminals[5];

        #endregion // Properties

        /// <see cref = "Element.Components" />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        #region Create

        /// <summary>
        /// Create a VI.Lib Set File Position node
        /// </summary>
        /// <param name="elementCreateInfo">For internal use</param>
        /// <returns>VI.Lib Set File Position node</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static SetFilePosition Create(IElementCreateInfo elementCreateInfo)
        {
            // Initialize runs after the terminals are built so the create info can reach them.
            var setFilePositionNode = new SetFilePosition();
            setFilePositionNode.Initialize(elementCreateInfo);
            return setFilePositionNode;
        }

        #endregion

        #region Public Methods

        /// <see cref = "Element.EnsureView(EnsureViewHints)" />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A bounds-only hint touches just the list-view outputs; a template hint redoes the
            // full layout.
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

        #endregion

        #region Private Methods

        private void SetIconViewGeometry()
        {
            // The icon is always 40 x 40 and keeps its current Left and Top.
            Bounds = new SMRect(Left, Top, 40.0f, 40.0f);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Outputs on the right at x = 40, inputs on the left at x = 0 stepping by 10 from y =
            // 35 down to y = 5.
            terminals[0].Hotspot = new SMPoint(40.0f, 35.0f);
            terminals[1].Hotspot = new SMPoint(40.0f, 5.0f);
            terminals[2].Hotspot = new SMPoint(0.0f, 35.0f);
            // From and offset sit at y = 25 and y = 15, between error in and the refnum input at
            // the top.
            terminals[3].Hotspot = new SMPoint(0.0f, 25.0f);
            terminals[4].Hotspot = new SMPoint(0.0f, 15.0f);
            terminals[5].Hotspot = new SMPoint(0.0f, 5.0f);
        }

        #region IDfirBuilderNodeProvider Members

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Terminal info and helper are ignored when building the primitive.
            return SetFilePositionPrimitive.Create(null);
        }
        #endregion
        #endregion // Private Methods

        #region Property Symbols

        /// <summary>
        /// Property symbol for <see cref="NodeTerminals"/> but with no direct persistence settings.
        /// Reference order is important for this node.
        /// Use this if you expose NodeTerminals in a derived class.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<SetFilePosition>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion // Property Symbols
    }
}
