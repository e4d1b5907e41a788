/*
 * Models the Close File node with four fixed terminals: error out, path out, error in and a byte
 * stream file refnum in. The constructor builds them and lays out the 40 by 40 icon, EnsureView
 * redoes the layout on template or bounds hints, and BuildDfirNode produces a CloseFilePrimitive
 * for the compiler. A table of help id suffixes, kept in the same order as the terminals, lets
 * TerminalSpecificKind give each terminal its own identifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the Close File Server method node.
    /// </summary>
    public class CloseFile : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        private const string ElementName = "CloseFile";
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<CloseFile>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// The order is 0 error out, 1 path, 2 error in, 3 refnum; the accessors, the hotspots and
        /// _terminalHelpIdSuffixes all index by these positions.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// Entry i is the suffix for the terminal at index i, so reordering the terminals means
        /// reordering this array as well.
        /// </summary>
        private static readonly string[] _terminalHelpIdSuffixes = new string[] { ".error out", ".path", ".error in", ".refnum" };

        #region Construction
        /// <summary>
        /// Constructor
        /// </summary>
        private CloseFile()
        {
            var errorOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
            var pathOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Path, "path");
            var errorInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in");
            var referenceInTerminal = new NodeTerminal(Direction.Input, VITypes.ByteStreamFileRefnum, "refnum");

            _terminals = ReadOnlyList.Create(errorOutTerminal, pathOutTerminal, errorInTerminal, referenceInTerminal);
            // Called after _terminals is set, because the layout reads the terminals through
            // Components.
            SetIconViewGeometry();
        }

        #endregion

        #region Components
        /// <summary>
        /// The error out terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => _terminals[0];

        /// <summary>
        /// The path out terminal.
        /// </summary>
        public NodeTerminal PathOutTerminal => _terminals[1];

        /// <summary>
        /// The error in terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal => _terminals[2];

        /// <summary>
        /// The reference in terminal.
        /// </summary>
        public NodeTerminal ReferenceInTerminal => _terminals[3];

        /// <summary>
        /// Gets the components.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;
        #endregion

        #region Properties

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Gets terminal help identifier suffixes.
        /// </summary>
        public static IReadOnlyList<string> TerminalHelpIdSuffixes => _terminalHelpIdSuffixes;
        #endregion

        #region Methods

        /// <summary>
        /// The parser calls this factory for a CloseFile element in the VI namespace. It constructs
        /// the node, which builds its terminals, and then applies the create info through
        /// Initialize.
        /// </summary>
        [XmlParserFactoryMethod("CloseFile", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]

        /// <inheritdoc />
        public new static CloseFile Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new CloseFile();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint gives either the icon geometry or the full list layout; a bounds
            // hint on its own only rearranges the list view outputs.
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
            // Outputs sit on the right edge at x 40 and inputs on the left edge at x 0. The path
            // and refnum share the top row at y 5, and the error pair shares the lower row at y
            // 35.
            Bounds = new SMRect(Left, Top, 40, 40);
            var insideTerminals = Components.OfType<NodeTerminal>().ToArray();
            insideTerminals[0].Hotspot = new SMPoint(40, 35);
            insideTerminals[1].Hotspot = new SMPoint(40, 5);
            insideTerminals[2].Hotspot = new SMPoint(0, 35);
            insideTerminals[3].Hotspot = new SMPoint(0, 5);
        }

        #region IDfirBuilderNodeProvider Members

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return Dfir.CloseFilePrimitive.Create(null);
        }
        #endregion IDfirBuilderNodeProvider Members

        #region public overrides

        private string TerminalHelpIdentifier(NationalInstruments.SourceModel.Terminal terminal)
        {
            // Looks up the terminal's position in Terminals. A terminal that is not found gives
            // -1, and it falls to the exception just like an index past the end of the table; for
            // example, index 1 yields ".path".
            int terminalIndex = ListHelper.IndexOf(Terminals, terminal);
            if ((terminalIndex >= 0) && (terminalIndex < _terminalHelpIdSuffixes.Length))
            {
                return _terminalHelpIdSuffixes[terminalIndex];
            }
            else
            {
                throw new ArgumentException("Invalid terminal passed to node " + SpecificKind);
            }
        }

        /// <inheritdoc />
        public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            // Appends the suffix to the node's SpecificKind, so the terminal at index 3 gets
            // SpecificKind followed by ".refnum"; an unknown terminal throws ArgumentException
            // instead.
            return this.SpecificKind + TerminalHelpIdentifier(terminal);
        }

        #endregion

        #endregion
    }
}
