using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.VI.DataTypes;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    ///     A node that reads bytes from a file.
    /// </summary>
    public class ReadFromBinaryFile : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        private const string ElementName = "ReadFromBinaryFile";

        //These have to be in the same order that CreateTerminalInfo does or else the terminalInfo won't match up with the terminals
        private readonly OwnerComponentCollection _terminals;
        /// <summary>
        /// Creates a new instance of a ReadFromBinaryFile node.
        /// </summary>
        private ReadFromBinaryFile()
        {
            //These have to be in the same order that CreateTerminalInfo does or else the terminalInfo won't match up with the terminals
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Output, SolvaNia.Error, "error out"),
                new NodeTerminal(Direction.Output, SolvaNia.Boolean, "cancelled"),
                new NodeTerminal(Direction.Output, SolvaNia.UInt8Array1D, "data"),
                new NodeTerminal(Direction.Output, VITypes.ByteStreamFileRefnum, "refnum out"),
                new NodeTerminal(Direction.Input, SolvaNia.UInt8Array1D, "data type"),
                new NodeTerminal(Direction.Input, SolvaNia.String, "prompt (open existing file)"),
                new NodeTerminal(Direction.Input, SolvaNia.Error, "error in"),
                new NodeTerminal(Direction.Input, DfirTypes.ByteOrderEnum, "byte order"),
                new NodeTerminal(Direction.Input, SolvaNia.Int32, "count"),
                new NodeTerminal(Direction.Input, SolvaNia.Path, "file (use dialog)")};
                
            // Sets bounds and hotspots at construction so a new node is laid out before any
            // EnsureView call.
            SetIconViewGeometry();
        }

        #region Terminal Properties

        /// <summary>
        /// Gets the error out terminal for this node.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => (NodeTerminal)_terminals[0];

        /// <summary>
        /// Gets the canceled terminal for this node.
        /// </summary>
        public NodeTerminal CanceledTerminal => (NodeTerminal)_terminals[1];

        /// <summary>
        /// Gets the value out terminal for this node.
        /// </summary>
        public NodeTerminal ValueOutTerminal => (NodeTerminal)_terminals[2];

        /// <summary>
        /// Gets the reference out terminal for this node.
        /// </summary>
        public NodeTerminal ReferenceOutTerminal => (NodeTerminal)_terminals[3];

        /// <summary>
        /// Gets the type terminal for this node.
        /// </summary>
        public NodeTerminal TypeTerminal => (NodeTerminal)_terminals[4];

        /// <summary>
        /// Gets the prompt terminal for this node.
        /// </summary>
        public NodeTerminal PromptTerminal => (NodeTerminal)_terminals[5];

        /// <summary>
        /// Gets the error in terminal for this node.
        /// </summary>
        public NodeTerminal ErrorInTerminal => (NodeTerminal) _terminals[6];

        /// <summary>
        /// Gets the byte order terminal for this node.
        /// </summary>
        public NodeTerminal ByteOrderTerminal => (NodeTerminal)_terminals[7];

        /// <summary>
        /// Gets the count terminal for this node.
        /// </summary>
        public NodeTerminal CountTerminal => (NodeTerminal) _terminals[8];

        /// <summary>
        /// Gets the reference in terminal for this node.
        /// </summary>
        public NodeTerminal ReferenceInTerminal => (NodeTerminal)_terminals[9];

        #endregion

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        ///     The property information for this node.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<ReadFromBinaryFile>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <inheritdoc />
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Index 8 is the count terminal, so an unwired count defaults to 1; this breaks if the
            // terminal order changes.
            if (terminal.Index == 8)
                return 1;

            return base.GetDefaultValueForTerminal(terminal);
        }

        #region Overrides from ReadFromByteStreamProperties

        /// <summary>
        /// XmlParser factory method.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ReadFromBinaryFile Create(IElementCreateInfo elementCreateInfo)
        {
            var instance = new ReadFromBinaryFile();
            instance.Initialize(elementCreateInfo);
            return instance;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change redoes the whole layout; a bounds-only change rearranges just the
            // outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                    SetIconViewGeometry();
                else
                    ArrangeListView();
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // *** IMPORTANT: If you want to update this logic, you must also update ReadFromBinaryFile.GetBounds in the NetFramework version of the VSD toolset. ***

            var height = 40.0f;
            var width = 40.0f;
            Bounds = new SMRect(Left, Top, width, height);

            var terminalArray = _terminals.OfType<NodeTerminal>().ToArray();
            // Outputs run down the right edge (x = 40) from index 3 at y = 5 to index 0 at y = 35;
            // indices 4 and 5 sit on the top edge, and the remaining inputs run down the left edge
            // from index 9 at y = 5 to index 6 at y = 35.
            terminalArray[0].Hotspot = new SMPoint(40, 35);
            terminalArray[1].Hotspot = new SMPoint(40, 25);
            terminalArray[2].Hotspot = new SMPoint(40, 15);
            terminalArray[3].Hotspot = new SMPoint(40, 5);
            terminalArray[4].Hotspot = new SMPoint(25, 0);
            terminalArray[5].Hotspot = new SMPoint(15, 0);
            terminalArray[6].Hotspot = new SMPoint(0, 35);
            terminalArray[7].Hotspot = new SMPoint(0, 25);
            terminalArray[8].Hotspot = new SMPoint(0, 15);
            terminalArray[9].Hotspot = new SMPoint(0, 5);
        }

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The DFIR primitive is built without using terminalInfo, so the terminal order above
            // must already match the primitive's.
            return Dfir.ReadFromBinaryFilePrimitive.Create(null);
        }

        /// <summary>
        /// Strings used for the help identifiers.
        /// </summary>
        public static IReadOnlyList<string> TerminalHelpIdSuffixes => _terminalHelpIdSuffixes;

        /// <summary>
        /// The actual terminal help identifier, should take the form <see cref="Node.SpecificKind" /> +
        /// <see cref="TerminalHelpIdentifier"/>
        /// </summary>
        /// <param name="terminal">
        /// Terminal to create the string for.
        /// </param>
        private string TerminalHelpIdentifier(NationalInstruments.SourceModel.Terminal terminal)
        {
            // Terminals outside this node, or past the end of the suffix table, are rejected
            // rather than yielding a wrong help id.
            int index = ListHelper.IndexOf(Terminals, terminal);
            if (index < 0 || index >= _terminalHelpIdSuffixes.Length)
                throw new System.ArgumentException("Invalid terminal passed to node " + SpecificKind);

            return _terminalHelpIdSuffixes[index];
        }

        /// <inheritdoc />
        public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            // For the count terminal this gives SpecificKind followed by ".count".
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        /// <summary>
        /// One suffix per terminal in terminal order; the last entry, ".file path", belongs to the
        /// file input at index 9 even though that terminal's label differs.
        /// </summary>
        private static readonly string[] _terminalHelpIdSuffixes = {
            ".error out",
            ".cancelled",
            ".data",
            ".refnum out",
            ".data type",
            ".prompt",
            ".error in",
            ".byte order",
            ".count",
            ".file path"
        };
        #endregion 
    }
}
