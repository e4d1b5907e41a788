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
    /// A VI.Lib Set File Size node
    /// </summary>
    public class SetFileSize : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        private const string ElementName = @"SetFileSize";
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private SetFileSize()
        {
            var errorOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
            var refnumOutTerminal = new NodeTerminal(Direction.Output, VITypes.ByteStreamFileRefnum, "refnum out");

            var errorInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in");
            // Size is a signed 64-bit byte count.
            var sizeInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Int64, "size (in bytes)");
            var filepathInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Path, "file");
            // Only five terminals: the input is a file path while the output is a byte-stream
            // refnum, so the types differ on each side and the index properties depend on this
            // order.
            _terminals = ReadOnlyList.Create(errorOutTerminal, refnumOutTerminal, errorInTerminal, sizeInTerminal, filepathInTerminal);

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
        /// Gets the size to set NodeTerminal
        /// </summary>
        public NodeTerminal SizeTerminal => _terminals[3];

        /// <summary>
        /// Gets the file NodeTerminal
        /// </summary>
        public NodeTerminal ReferenceInTerminal => _terminals[4];

        #endregion

        /// <see cref = "Element.Components" />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        #region Create

        /// <summary>
        /// Create a VI.Lib Set File Size node
        /// </summary>
        /// <param name="elementCreateInfo">For internal use</param>
        /// <returns>VI.Lib Set File Size node</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static SetFileSize Create(IElementCreateInfo elementCreateInfo)
        {
            // Factory used by the XML parser for this element name in the VI namespace.
            var setFileSizeNode = new SetFileSize();
            setFileSizeNode.Initialize(elementCreateInfo);
            return setFileSizeNode;
        }

        #endregion

        #region Public Methods

        /// <see cref = "Element.EnsureView(EnsureViewHints)" />
        public override void EnsureView(EnsureViewHints hints)
        {
            // Template hints rebuild the layout; bounds hints only re-place outputs.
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
            // Keeps Left and Top and forces the 40 x 40 icon size.
            Bounds = new SMRect(Left, Top, 40.0f, 40.0f);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // With five terminals the left column uses y = 35, 15 and 5, leaving y = 25 empty.
            terminals[0].Hotspot = new SMPoint(40.0f, 35.0f);
            terminals[1].Hotspot = new SMPoint(40.0f, 5.0f);
            terminals[2].Hotspot = new SMPoint(0.0f, 35.0f);
            terminals[3].Hotspot = new SMPoint(0.0f, 15.0f);
            // The file path input sits at the top left, opposite the refnum output at y = 5.
            terminals[4].Hotspot = new SMPoint(0.0f, 5.0f);
        }

        #region IDfirBuilderNodeProvider Members

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The primitive is created without using terminal info or the helper.
            return SetFileSizePrimitive.Create(null);
        }
        #endregion
        #endregion // Private Methods

        #region Property Symbols

        /// <summary>
        /// Property symbol for <see cref="NodeTerminals"/> but with no direct persistence settings.
        /// Reference order is important for this node.
        /// Use this if you expose NodeTerminals in a derived class.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<SetFileSize>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion // Property Symbols
    }
}
