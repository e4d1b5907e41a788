/*
 * Defines the diagram node for Open/Create/Replace File, which has nine fixed terminals (three
 * outputs, six inputs) and compiles to OpenOrCreateOrReplaceFilePrimitive. The private constructor
 * fills a component collection owned by the node and lays out a 40 by 40 icon. Create, the parser
 * entry point, then runs Initialize. The accessors, SetIconViewGeometry and
 * GetDefaultValueForTerminal all index the collection by position, and TerminalSpecificKind finds
 * one terminal by its identifier string. Reordering or renaming terminals in the constructor
 * therefore has to be mirrored in each of them.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;
using System.Xml.Linq;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// SourceModel node for the Open/Create/Replace File <see cref="OpenOrCreateOrReplaceFilePrimitive"/> primitive.
    /// </summary>
    public class OpenOrCreateOrReplaceFile : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// NodeTerminalsPropertySymbol exposed to the property system.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<OpenOrCreateOrReplaceFile>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Shared by XmlElementName and the XmlParserFactoryMethod attribute on Create, so writing
        /// and parsing use the same element name.
        /// </summary>
        private const string ElementName = "OpenOrCreateOrReplaceFile";
        /// <summary>
        /// Holds the terminals with this node as owner; its indexer does not yield NodeTerminal
        /// directly, which is why every accessor casts.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;

        /// <summary>
        /// Creates a new instance of OpenOrCreateOrReplaceFile.
        /// </summary>
        private OpenOrCreateOrReplaceFile()
            : base()
        {
            // The initializer order fixes the positions: outputs error out, cancelled and refnum
            // out at 0 to 2, then inputs disable buffering, prompt, error in, access, operation
            // and file path at 3 to 8.
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Output, SolvaNia.Error, "error out"),
                new NodeTerminal(Direction.Output, SolvaNia.Boolean, "cancelled"),
                new NodeTerminal(Direction.Output, VITypes.ByteStreamFileRefnum, "refnum out"),
                new NodeTerminal(Direction.Input, SolvaNia.Boolean, "disable buffering (F)"),
                new NodeTerminal(Direction.Input, SolvaNia.String, "prompt"),
                new NodeTerminal(Direction.Input, SolvaNia.Error, "error in"),
                new NodeTerminal(Direction.Input, VITypes.FileAccessEnum, "access (0:read/write)"),
                new NodeTerminal(Direction.Input, VITypes.FileOperationEnum, "operation (0:open)"),
                new NodeTerminal(Direction.Input, SolvaNia.Path, "file path (use dialog)"),
            };

            // Runs before Create calls Initialize, so a new node starts with icon geometry already
            // applied.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Terminal for error out.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => (NodeTerminal)_terminals[0];

        /// <summary>
        /// Terminal for canceled.
        /// </summary>
        public NodeTerminal CanceledTerminal => (NodeTerminal)_terminals[1];

        /// <summary>
        /// Terminal for refnum output.
        /// </summary>
        public NodeTerminal ReferenceOutTerminal => (NodeTerminal)_terminals[2];

        /// <summary>
        /// Terminal for disable buffering (F).
        /// </summary>
        public NodeTerminal DisableBufferingTerminal => (NodeTerminal)_terminals[3];

        /// <summary>
        /// Terminal for prompt.
        /// </summary>
        public NodeTerminal PromptTerminal => (NodeTerminal)_terminals[4];

        /// <summary>
        /// Terminal for error in.
        /// </summary>
        public NodeTerminal ErrorInTerminal => (NodeTerminal)_terminals[5];

        /// <summary>
        /// Terminal for access.
        /// </summary>
        public NodeTerminal AccessTerminal => (NodeTerminal)_terminals[6];

        /// <summary>
        /// Terminal for access operation.
        /// </summary>
        public NodeTerminal OperationTerminal => (NodeTerminal)_terminals[7];

        /// <summary>
        /// Terminal for input path.
        /// </summary>
        public NodeTerminal PathInTerminal => (NodeTerminal)_terminals[8];

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc />
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Only index 4, the prompt input, gets a special default; every other terminal uses
            // the base default.
            switch (terminal.Index)
            {
                case 4: 
                    // The prompt default is looked up through ResourceBasedDocumentation for this
                    // terminal rather than written here as a literal.
                    return ResourceBasedDocumentation.GetDefaultValueForTerminal(terminal);
                default: return base.GetDefaultValueForTerminal(terminal);
            }
        }

        /// <summary>
        /// Element create factory method used by LabVIEW's XML Element Serialization Architecture.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation information used in serializing.</param>
        /// <returns>The new instance.</returns>
        [XmlParserFactoryMethod(OpenOrCreateOrReplaceFile.ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static OpenOrCreateOrReplaceFile Create(IElementCreateInfo elementCreateInfo)
        {
            var e = new OpenOrCreateOrReplaceFile();
            e.Initialize(elementCreateInfo);
            return e;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint wins over a bounds hint; with neither hint nothing changes.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // When only the bounds change, ArrangeListViewOutputs runs rather than the full
                // ArrangeListView.
                this.ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Keeps Left and Top and forces a 40 by 40 box; the hotspots are offsets inside it.
            this.Bounds = new SMRect(this.Left, this.Top, 40, 40);

            // OfType keeps only NodeTerminal entries. All nine constructor entries are
            // NodeTerminal, so array positions equal collection positions 0 to 8, and any other
            // entry type would shift the indices below.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The three outputs run down the right edge (x = 40) at y 35, 25 and 5.
            terminals[0].Hotspot = new SMPoint(40, 35);
            terminals[1].Hotspot = new SMPoint(40, 25);
            terminals[2].Hotspot = new SMPoint(40, 5);
            // Disable buffering sits on the bottom edge at (15, 40) and prompt on the top edge at
            // (15, 0), off the two side columns.
            terminals[3].Hotspot = new SMPoint(15, 40);
            terminals[4].Hotspot = new SMPoint(15, 0);
            // The remaining four inputs line the left edge (x = 0) from y 35 to 5, so error in
            // faces error out at y 35.
            terminals[5].Hotspot = new SMPoint(0, 35);
            terminals[6].Hotspot = new SMPoint(0, 25);
            terminals[7].Hotspot = new SMPoint(0, 15);
            terminals[8].Hotspot = new SMPoint(0, 5);
        }

        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The arguments are ignored; the primitive is created from Create(null) only.
            return OpenOrCreateOrReplaceFilePrimitive.Create(null);
        }

        /// <inheritdoc/>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Matches on the same identifier string passed to the constructor, so renaming that
            // terminal there makes this branch stop matching.
            if (terminal.TerminalIdentifier == "disable buffering (F)")
            {
                // The suffix omits the "(F)": a SpecificKind of K yields "K.disable buffering".
                return SpecificKind + ".disable buffering";
            }

            // Every other terminal, including those with a different identifier, gets the base
            // kind.
            return base.TerminalSpecificKind(terminal);
        }
    }
}
