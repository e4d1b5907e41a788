using System.Diagnostics.CodeAnalysis;
using Terminal=NationalInstruments.LabVIEW.DFIR.Terminal;
using Direction=NationalInstruments.LabVIEW.DFIR.Direction;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// TerminalConnectionUserMessage is a specialized form of SemanticUserMessage that describes
    /// a missing connection at a terminal.
    /// </summary>
    public class TerminalConnectionUserMessage : SemanticUserMessage
    {
        /// <summary>
        /// Creates a new instance of the TerminalConnectionUserMessage.
        /// </summary>
        /// <param name="severity">The semantic severity of the newly created user message.</param>
        /// <param name="category">The semantic category of the newly created user message.</param>
        /// <param name="resourceID">The ID that maps back to the resource used for generating the description.</param>
        /// <param name="description">
        /// The default semantic description of the newly created user message. 
        /// This is what is returned if ToString is called without specifying detailed knowledge.
        /// </param>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public TerminalConnectionUserMessage(SemanticUserMessageSeverity severity, SemanticUserMessageCategory category, int resourceID, string description)
            : base(severity, category, resourceID, description)
        {
        }

        /// <summary>
        /// Gets a string representation of the semantic user message.
        /// </summary>
        /// <param name="terminalDirection">The direction of the terminal.</param>
        /// <returns>string that represents the complete semantic user message.</returns>
        public string GetErrorString(Direction terminalDirection)
        {
            // Any direction other than Input is worded as "output". The stored description begins
            // with lower-case "terminal", so the result reads "This input terminal is unwired; you
            // may want to wire it."
            var returnString = "This " + (terminalDirection == Direction.Input ? "input" : "output") + " " + ToString();

            return returnString;
        }
    }
}
