using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a logical XOR node in a VI block diagram.
    /// </summary>
    public sealed class LogicalExclusiveOr : GrowableArithmeticNode
    {
        // XML serialization
        private const string ElementName = "LogicalExclusiveOr";

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="LogicalExclusiveOr"/> class.
        /// </summary>
        public LogicalExclusiveOr() : base((float) 30,(float) 20,(float) 10, SolvaNia.Boolean)
        {
        }
        #endregion

        #region Serialization Methods

        /// <summary>
        /// Gets the XML element name for this element.
        /// </summary>
        /// <returns>The name of the XML element.</returns>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.instruments.example/LabVIEW.VI");

        /// <summary>
        /// Factory method required for all elements to be automatically parsed from XML.
        /// </summary>
        /// <param name="elementCreateInfo">Element creation information.</param>
        /// <returns>A newly created LogicalExclusiveOr.</returns>
        [XmlParserFactoryMethod("LogicalExclusiveOr", "http://www.instruments.example/LabVIEW.VI")]
        public static LogicalExclusiveOr Create(IElementCreateInfo elementCreateInfo)
        {
            // Initialize runs after construction so that values read from XML can override the
            // defaults set in the base constructor.
            LogicalExclusiveOr element = new LogicalExclusiveOr();
            element.Initialize(elementCreateInfo);
            return element;
        }
        #endregion Serialization Methods

        #region Source Model Element Methods
        /// <summary>
        /// Implement the visitor pattern (as outlined in the Gang of Four's Design Patterns)
        /// by passing ourselves to the Visitor object passed in by the client.
        /// </summary>
        /// <param name="visitor">Visitor for this element.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Only virtual instrument visitors get VisitLogicalExclusiveOr; other visitors fall
            // through to the base behavior.
            if (visitor is IVirtualInstrumentVisitor virtualInstrumentElementVisitor)
            {
                virtualInstrumentElementVisitor.VisitLogicalExclusiveOr(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        # endregion Source Model Element Methods

        /// <summary>
        /// This property specifies the kind that should be used to search for help.  
        /// This may give loaded help output terminals special kinds.
        /// </summary>
        public override string SpecificKind
        {
            get
            {
                // With the output inverted, the help kind gains ".Not", so the inverted form looks
                // up its own help entry.
                var kind = DomainName + ":LogicalExclusiveOr";
                return OutputTerminal.Inverted ? kind + ".Not" : kind;
            }
        }
        /// <summary>
        /// Create terminals for this node's vertical chunk specified here.
        /// </summary>
        /// <param name="chunkIndex">Chunk index.</param>
        /// <returns>New terminals to add to the Node.</returns>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // Inputs added while the node has fewer than two vertical chunks start 2 units to the
            // right; later inputs start at x 0.
            float x = 0;
            if (VerticalChunkCount < 2)
            {
                x = 2;
            }
            // Each chunk adds one input whose data type matches the first output terminal, so a
            // grown node keeps a single type throughout.
            return new List<WireableTerminal>
            {
                new ConfigurableTerminal(Direction.Input,
                    OutputTerminals.First().DataType, "i", new SMPoint(x, 0))
            };
        }
        /// <summary>
        /// Method use to ensure a valid view exists for this element.
        /// </summary>
        /// <param name="hints">A flag containing hints about the view being loaded.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // The base layout runs first, and the icon-specific hotspots below then overwrite what
            // it set.
            base.EnsureView(hints);

            // Only an icon template hint re-places the inputs; a bounds hint alone leaves the base
            // layout as it is.
            if (hints.HasTemplateHint() && Template == ViewElementTemplate.Icon)
            {
                // Force nice layout of this node when first instantiated as an icon.
                uint index = 0;
                // All inputs are sized from the shared terminal height, so they stack at a uniform
                // pitch.
                TerminalSize terminalSize = TerminalHotspots.TerminalSizeFromHeight(TerminalHeight);
                foreach (ConfigurableTerminal t in InvertibleInputTerminals)
                {
                    float xOffset = 0;
                    // The first two inputs (index 0 and 1) are shifted 2 units right, matching the
                    // offset CreateTerminalsForVerticalChunk gives early chunks.
                    if (index < 2)
                    {
                        xOffset = 2;
                    }
                    t.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(terminalSize, index, xOffset, 0.0f);
                    ++index;
                }
            }
        }
        private string TerminalHelpIdentifier(Terminal terminal)
        {
            // Every terminal that is not an input gets the output's help suffix.
            if (terminal.Direction != Direction.Input)
            {
                return ".logical XOR";
            }
            return ".input";
        }

        /// <summary>
        /// Returns a terminal-level kind.  This is used mostly by loaded help, but has more generic uses
        /// as well.
        /// </summary>
        /// <param name="terminal">Terminal to retrieve a kind for.</param>
        /// <returns>Kind of terminal.</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // For example, a plain node's output gives DomainName + ":LogicalExclusiveOr.logical
            // XOR".
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }
    }
}
