/*
 * Defines a read-from-text-file diagram node: the constructor fixes eight terminals in one order,
 * and the index accessors, icon hotspots and help-id suffixes all depend on that order. Two
 * settings, ReadLines and ConvertEndOfLine, are held in fields whose setters record undo/redo
 * entries, and they are exposed as serialized static properties. ReadLines also decides the
 * default shown for the count input. BuildDfirNode turns the node into a ReadFromTextFilePrimitive
 * that carries those two settings into compilation.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.Dfir;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Restricted;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Reads text from a text file.
    /// </summary>
    public class ReadFromTextFile : Node, IDfirBuilderNodeProvider
    {
        private const string ElementName = "ReadFromTextFile";
        private const string ElementNamespace = "http://www.ni.com/LabVIEW.VI";
        private readonly OwnerComponentCollection _terminals;
        /// <summary>
        /// These identifiers are compared against WireableTerminal.TerminalIdentifier in the
        /// default-value overrides, so they must stay equal to the names given to the count and
        /// prompt terminals in the constructor.
        /// </summary>
        private const string CountTerminalIdentifier = "count";
        private const string PromptTerminalIdentifier = "prompt (Open existing file)";

        /// <summary>
        /// Default count values: -1 is used when ReadLines is false and 1 when it is true, as
        /// chosen in GetDefaultValueForTerminal.
        /// </summary>
        private const int ReadWholeFileCountValue = -1;
        private const int ReadSingleLineCountValue = 1;

        /// <summary>
        /// One suffix per terminal, listed in the same order as the constructor's terminal list, so
        /// that entry i is the help suffix of terminal i; for example ".count" sits at index 6,
        /// matching CountTerminal.
        /// </summary>
        private static readonly string[] _terminalHelpIdSuffixes =
            new[]
            {
                ".error out",
                ".cancelled",
                ".text",
                ".refnum out",
                ".prompt",
                ".error in",
                ".count",
                ".file path"
            };

        /// <summary>
        /// The private Constructor.
        /// </summary>
        private ReadFromTextFile()
        {
            // The order of this list is load-bearing: the accessors below, SetIconViewGeometry and
            // _terminalHelpIdSuffixes all address terminals by position, so inserting or
            // reordering a terminal means updating all three.
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Output, SolvaNia.Error, "error out"),
                new NodeTerminal(Direction.Output, SolvaNia.Boolean, "cancelled"),
                new NodeTerminal(Direction.Output, SolvaNia.String, "text"),
                new NodeTerminal(Direction.Output, VITypes.ByteStreamFileRefnum, "refnum out"),
                new NodeTerminal(Direction.Input, SolvaNia.String, PromptTerminalIdentifier),
                new NodeTerminal(Direction.Input, SolvaNia.Error, "error in"),
                new NodeTerminal(Direction.Input, SolvaNia.Int32, CountTerminalIdentifier),
                new NodeTerminal(Direction.Input, SolvaNia.Path, "file (use dialog)")
            };
            SetIconViewGeometry();
        }

        #region TerminalReferencesProperty

        /// <summary>
        /// Each accessor casts the element at a fixed index, so it relies on the constructor's
        /// order; index 7 is the path input.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => (NodeTerminal)_terminals[0];

        public NodeTerminal CanceledTerminal => (NodeTerminal)_terminals[1];

        public NodeTerminal StringOutTerminal => (NodeTerminal)_terminals[2];

        public NodeTerminal ReferenceOutTerminal => (NodeTerminal)_terminals[3];

        public NodeTerminal PromptTerminal => (NodeTerminal)_terminals[4];

        public NodeTerminal ErrorInTerminal => (NodeTerminal)_terminals[5];

        public NodeTerminal CountTerminal => (NodeTerminal)_terminals[6];

        public NodeTerminal ReferenceInTerminal => (NodeTerminal)_terminals[7];

        #endregion

        #region Element Members

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, ElementNamespace);

        /// <summary>
        /// Initializes a new instance of a element from XML.
        /// </summary>
        /// <param name="elementCreateInfo">The create info.</param>
        /// <returns>The created instance</returns>
        [XmlParserFactoryMethod(ElementName, ElementNamespace)]
        public static ReadFromTextFile Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new ReadFromTextFile();
            element.Initialize(elementCreateInfo);
            return element;
        }

        #endregion

        #region Element Overrides

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the layout fully, either as icon geometry or as a list
            // view, while a bounds-only change rearranges just the list view outputs.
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
        /// Outputs sit on the right edge (x = 40) from bottom to top: error out at y = 35, then
        /// cancelled, text, and refnum out at y = 5. The prompt sits on the top edge at x = 15, and
        /// the other inputs sit on the left edge.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Icon is 40x40
            Bounds = new SMRect(Left, Top, 40.0f, 40.0f);
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            nodeTerminals[0].Hotspot = new SMPoint(40, 35);
            nodeTerminals[1].Hotspot = new SMPoint(40, 25);
            nodeTerminals[2].Hotspot = new SMPoint(40, 15);
            nodeTerminals[3].Hotspot = new SMPoint(40, 5);
            nodeTerminals[4].Hotspot = new SMPoint(15, 0);
            nodeTerminals[5].Hotspot = new SMPoint(0, 35);
            nodeTerminals[6].Hotspot = new SMPoint(0, 15);
            nodeTerminals[7].Hotspot = new SMPoint(0, 5);
        }
        #endregion

        /// <summary>
        /// Only ReadLines and ConvertEndOfLine are copied onto the new primitive; terminalInfo and
        /// helper are not read here.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            var readFromTextFile = ReadFromTextFilePrimitive.Create(null);
            readFromTextFile.ReadLines = ReadLines;
            readFromTextFile.ConvertEndOfLine = ConvertEndOfLine;
            return readFromTextFile;
        }

        /// <summary>
        /// Enumerates the suffixes that need to be appended to the node's specific kind to get all
        /// the terminal help ids on the node.
        /// </summary>
        public static IReadOnlyList<string> TerminalHelpIdSuffixes => _terminalHelpIdSuffixes;

        /// <summary>
        /// Finds the terminal's position in Terminals and returns the suffix at that position. A
        /// terminal that is not found (index -1), or an index of 8 or more, raises
        /// ArgumentException naming the node's SpecificKind.
        /// </summary>
        private string TerminalHelpIdentifier(Terminal terminal)
        {
            var terminalIndex = Terminals.IndexOf(terminal);
            if (terminalIndex < 0 || terminalIndex >= _terminalHelpIdSuffixes.Length)
                throw new ArgumentException($"Invalid terminal passed to node {SpecificKind}");
            return _terminalHelpIdSuffixes[terminalIndex];
        }

        /// <inheritdoc />
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Example: with SpecificKind "K" and the count terminal, the result is "K.count".
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        /// <inheritdoc />
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // The count default follows ReadLines: true yields 1, for a single line, and false
            // yields -1, for the whole file.
            if (terminal.TerminalIdentifier == CountTerminalIdentifier)
                return ReadLines ? ReadSingleLineCountValue : ReadWholeFileCountValue;

            if (terminal.TerminalIdentifier == PromptTerminalIdentifier)
                return ResourceBasedDocumentation.GetDefaultValueForTerminal(terminal);

            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <inheritdoc />
        public override string GetDefaultValueTextForTerminal(WireableTerminal terminal)
        {
            // Only the count terminal in ReadLines mode gets resource-based default text under the
            // "ReadLines" key; in whole-file mode it falls through to the base text.
            if (terminal.TerminalIdentifier == CountTerminalIdentifier && ReadLines)
            {
                return ResourceBasedDocumentation.GetDefaultValueTextForTerminal(terminal, "ReadLines");
            }

            return base.GetDefaultValueTextForTerminal(terminal);
        }

        private bool _readLines;

        /// <summary>
        /// Gets or sets whether to read a single line or all the file.
        /// </summary>
        public bool ReadLines
        {
            get => _readLines;
            // The field is written before enlisting, and the undo/redo callback writes the field
            // directly rather than the property, so replaying a change does not enlist a new
            // transaction.
            set
            {
                var oldReadLines = _readLines;
                _readLines = value;
                TransactionRecruiter.EnlistPropertyItem(this, nameof(ReadLines),
                    oldReadLines, _readLines,
                    (newValue, _) => _readLines = newValue, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Holds the value for the ConvertEndOfLine property.
        /// </summary>
        private bool _convertEndOfLine = true;

        /// <summary>
        /// Gets or sets whether the node converts end of line characters to platform-specific end of line characters.
        /// </summary>
        public bool ConvertEndOfLine
        {
            get => _convertEndOfLine;
            // Same pattern as ReadLines; the field starts at true, which matches the default of
            // true declared in ConvertEndOfLinePropertySymbol.
            set
            {
                var oldValue = _convertEndOfLine;
                _convertEndOfLine = value;
                TransactionRecruiter.EnlistPropertyItem(this, nameof(ConvertEndOfLine),
                    oldValue, _convertEndOfLine,
                    (newValue, _) => _convertEndOfLine = newValue, TransactionHints.Semantic);
            }
        }


        /// <summary>
        /// Gets the NodeTerminals property symbol. This property contains the current collection of terminals on the node.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<ReadFromTextFile>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Gets the ReadLines static property symbol.
        /// </summary>
        public static readonly PropertySymbol ReadLinesPropertySymbol = ExposeStaticProperty<ReadFromTextFile>
            (nameof(ReadLines), obj => obj.ReadLines, (obj, value) => obj.ReadLines = (bool)value,
                PropertySerializers.BooleanSerializer, false);

        /// <summary>
        /// Gets information about the ReadFromTextFile ConvertEndOfLine static property type.
        /// 
        /// Old name was convertEOL so this uses a custom name for property serialization compatibility.
        /// </summary>
        public static readonly PropertySymbol ConvertEndOfLinePropertySymbol = ExposeStaticProperty<ReadFromTextFile>
            ("ConvertEOL", obj => obj.ConvertEndOfLine, (obj, value) => obj.ConvertEndOfLine = (bool)value,
                PropertySerializers.BooleanSerializer, true);
    }
}
