using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a logical AND node in a VI block diagram.
    /// </summary>
    public sealed class LogicalAnd : GrowableArithmeticNode
    {
        // XML serialization
        private const string ElementName = "LogicalAnd";

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="LogicalAnd"/> class.
        /// </summary>
        public LogicalAnd() : base((float) 25,(float) 20,(float) 10, SolvaNia.Boolean)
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
        /// <returns>A newly created LogicalAnd.</returns>
        [XmlParserFactoryMethod("LogicalAnd", "http://www.instruments.example/LabVIEW.VI")]
        public static LogicalAnd Create(IElementCreateInfo elementCreateInfo)
        {
            // Initialize runs after construction so that values read from XML can override the
            // defaults set in the base constructor.
            LogicalAnd element = new LogicalAnd();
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
            // Only virtual instrument visitors get VisitLogicalAnd; other visitors fall through to
            // the base behavior.
            if (visitor is IVirtualInstrumentVisitor virtualInstrumentElementVisitor)
            {
                virtualInstrumentElementVisitor.VisitLogicalAnd(this);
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
                // With the output inverted, the help kind becomes DomainName + ":LogicalAnd.Not",
                // so a NAND look-up uses its own key.
                var kind = DomainName + ":LogicalAnd";
                return OutputTerminal.Inverted ? kind + ".Not" : kind;
            }
        }

        /// <summary>
        /// Returns a terminal-level kind.  This is used mostly by loaded help, but has more generic uses
        /// as well.
        /// </summary>
        /// <param name="terminal">Terminal to retrieve a kind for.</param>
        /// <returns>Kind of terminal.</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // For example, an inverted node's input gives DomainName + ":LogicalAnd.Not.input".
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            // Every terminal that is not an input, meaning the output, shares one help suffix; all
            // inputs share ".input".
            if (terminal.Direction != Direction.Input)
            {
                return ".logical AND";
            }
            return ".input";
        }
    }
}
