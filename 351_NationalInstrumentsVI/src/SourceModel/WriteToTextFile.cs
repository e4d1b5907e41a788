/*
 * Defines a diagram node with seven fixed terminals for writing text to a file: outputs for error,
 * a cancelled flag and a refnum, and inputs for a prompt, error, the text and a file path. The
 * constructor builds the terminals in a set order, and the index-based terminal properties, the
 * icon hotspots and the help-suffix table all rely on that order. BuildDfirNode passes the
 * ConvertEndOfLine setting to a WriteToTextFilePrimitive, and the setting is persisted under the
 * ConvertEOL attribute.
 */
namespace NationalInstruments.VI.SourceModel
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments;
    using NationalInstruments.CommonModel;
    using NationalInstruments.Compiler;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Dfir;
    using NationalInstruments.Dfir.Plugin;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.Linking;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.VI;
    using NationalInstruments.VI.DataTypes;
    using NationalInstruments.VI.Dfir;
    using Node = NationalInstruments.SourceModel.Node;
    using Direction = NationalInstruments.SourceModel.Direction;

    public class WriteToTextFile : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        private const string ElementName = "WriteToTextFile";

        /// <summary>
        /// Serializes the node's fixed terminal set, whose terminal objects are the seven built in
        /// the constructor.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeFixedNodeTerminalsProperty<WriteToTextFile>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Stored as ConvertEOL with a default of true, which must match the field initializer so
        /// an absent attribute reads back as the value a new node starts with.
        /// </summary>
        public static readonly PropertySymbol ConvertEndOfLinePropertySymbol = Element.ExposeStaticProperty<WriteToTextFile>("ConvertEOL", obj => obj.ConvertEndOfLine, (obj, value) => obj.ConvertEndOfLine = (bool)value, PropertySerializers.BooleanSerializer, true);

        private readonly OwnerComponentCollection _terminals;

        private bool _convertEndOfLine = true;

        private WriteToTextFile()
        {
            // Order matters. Indexes 0 to 2 are the outputs and 3 to 6 the inputs. The accessor
            // properties, SetIconViewGeometry, GetDefaultValueForTerminal and
            // _terminalHelpIdSuffixes all address terminals by these positions, so a reorder must
            // update each of them.
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Output, SolvaNia.Error, "error out"),
                new NodeTerminal(Direction.Output, SolvaNia.Boolean, "cancelled"),
                new NodeTerminal(Direction.Output, VITypes.ByteStreamFileRefnum, "refnum out"),
                new NodeTerminal(Direction.Input, SolvaNia.String, "prompt (Choose or enter file path)"),
                new NodeTerminal(Direction.Input, SolvaNia.Error, "error in"),
                new NodeTerminal(Direction.Input, SolvaNia.String, "text"),
                new NodeTerminal(Direction.Input, SolvaNia.Path, "file (use dialog)")
            };
            // Gives a freshly built node its 40 by 40 icon layout before Initialize runs.
            SetIconViewGeometry();
        }

        public NodeTerminal ErrorOutTerminal => (NodeTerminal)_terminals[0];

        public NodeTerminal CanceledTerminal => (NodeTerminal)_terminals[1];

        public NodeTerminal ReferenceOutTerminal => (NodeTerminal)_terminals[2];

        public NodeTerminal PromptTerminal => (NodeTerminal)_terminals[3];

        public NodeTerminal ErrorInTerminal => (NodeTerminal)_terminals[4];

        public NodeTerminal StringInTerminal => (NodeTerminal)_terminals[5];

        /// <summary>
        /// The input labelled "file (use dialog)" is the one exposed here, and its help suffix is
        /// ".file path".
        /// </summary>
        public NodeTerminal ReferenceInTerminal => (NodeTerminal)_terminals[6];

        public override IEnumerable<Element> Components => _terminals;

        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Index 3 is the prompt input. Its default comes from resource-based documentation
            // instead of the base node.
            if (terminal.Index == 3)
            {
                return ResourceBasedDocumentation.GetDefaultValueForTerminal(terminal);
            }

            return base.GetDefaultValueForTerminal(terminal);
        }

        [XmlParserFactoryMethod("WriteToTextFile", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static WriteToTextFile Create(IElementCreateInfo elementCreateInfo)
        {
            WriteToTextFile writeToTextFile = new WriteToTextFile();
            writeToTextFile.Initialize(elementCreateInfo);
            return writeToTextFile;
        }

        /// <summary>
        /// A template hint rebuilds the layout for the chosen template, icon or list. A bounds hint
        /// alone only calls ArrangeListViewOutputs, and any other hint does nothing.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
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

        private void SetIconViewGeometry()
        {
            // Keeps the current Left and Top and forces a 40 by 40 size. Outputs sit on the right
            // edge at x 40 and inputs on the left edge at x 0, except the prompt, which sits on
            // the top edge at (15, 0).
            Bounds = new SMRect(Left, Top, 40, 40);

            var fixedNodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Set up the Error Out terminal
            fixedNodeTerminals[0].Hotspot = new SMPoint(40, 35);

            // Set up the Cancelled terminal
            fixedNodeTerminals[1].Hotspot = new SMPoint(40, 15);

            // Set up the Refnum Out terminal
            fixedNodeTerminals[2].Hotspot = new SMPoint(40, 5);

            // Set up the Prompt terminal
            fixedNodeTerminals[3].Hotspot = new SMPoint(15, 00);

            // Set up the Error In terminal
            fixedNodeTerminals[4].Hotspot = new SMPoint(0, 35);

            // Set up the In String terminal
            fixedNodeTerminals[5].Hotspot = new SMPoint(0, 15);

            // Set up the Ref In terminal
            fixedNodeTerminals[6].Hotspot = new SMPoint(0, 5);
        }

        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // A new primitive is created on each build, and ConvertEndOfLine is the only node
            // setting copied onto it.
            var primitive = WriteToTextFilePrimitive.Create(null);
            primitive.ConvertEndOfLine = ConvertEndOfLine;
            return primitive;
        }

        public static IReadOnlyList<string> TerminalHelpIdSuffixes => _terminalHelpIdSuffixes;

        /// <summary>
        /// Finds the terminal's position in Terminals and returns the suffix at that same position.
        /// A terminal not on this node (index -1), or one past the seven suffixes, raises
        /// ArgumentException naming SpecificKind.
        /// </summary>
        private string TerminalHelpIdentifier(NationalInstruments.SourceModel.Terminal terminal)
        {
            int terminalIndex = ListHelper.IndexOf(Terminals, terminal);
            if (terminalIndex < 0 || terminalIndex >= _terminalHelpIdSuffixes.Length)
            {
                throw new ArgumentException("Invalid terminal passed to node " + SpecificKind);
            }

            return _terminalHelpIdSuffixes[terminalIndex];
        }

        public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            // For the cancelled terminal at index 1 this yields SpecificKind followed by
            // ".cancelled".
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        public bool ConvertEndOfLine
        {
            get => _convertEndOfLine;

            set
            {
                // The previous value is captured before the assignment so the enlisted item
                // records both the old and the new value.
                var finalValue = _convertEndOfLine;
                _convertEndOfLine = value;
                TransactionRecruiter.EnlistPropertyItem(this, nameof(ConvertEndOfLine), finalValue, _convertEndOfLine, (c, _) => _convertEndOfLine = c);
            }
        }

        /// <summary>
        /// Runs parallel to the terminal order set in the constructor, with one suffix per
        /// terminal; TerminalHelpIdentifier indexes it by terminal position.
        /// </summary>
        private static readonly string[] _terminalHelpIdSuffixes = new string[]
        {
            ".error out",
            ".cancelled",
            ".refnum out",
            ".prompt",
            ".error in",
            ".text",
            ".file path"
        };
    }
}
