using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.SourceModel.DataTypes;
using System;
using System.Diagnostics.CodeAnalysis;
using Terminal=NationalInstruments.LabVIEW.DFIR.Terminal;

namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// TerminalTypeConflictUserMessage is a specialized form of SemanticUserMessage that describes
    /// a type conflict at a terminal.
    /// </summary>
    public class TerminalTypeConflictUserMessage : SemanticUserMessage
    {
        /// <summary>
        /// Creates a new instance of the TerminalTypeConflictUserMessage.
        /// </summary>
        /// <param name="severity">The semantic severity of the newly created user message.</param>
        /// <param name="category">The semantic category of the newly created user message.</param>
        /// <param name="resourceID">The ID that maps back to the resource used for generating the description.</param>
        /// <param name="description">
        /// The default semantic description of the newly created user message. 
        /// This is what is returned if ToString is called without specifying detailed knowledge.
        /// </param>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public TerminalTypeConflictUserMessage(
            SemanticUserMessageSeverity severity,
            SemanticUserMessageCategory category,
            int resourceID,
            string description)
            : base(severity, category, resourceID, description)
        {
        }

        /// <summary>
        /// Uses no instance state; the analyzer rule is suppressed so it stays an instance member.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private string GetTypeString(IDataType dataType)
        {
            // Arrays are spelled out by rank and element type, so a two-dimensional array of
            // double reads "2D Array of double" instead of the type's own ToString.
            if (dataType.IsArray)
            {
                return dataType.GetArrayRank() +
                    "D Array of " +
                    dataType.GetElementType();
            }
            // Non-array types fall back to their own ToString. A null dataType throws at the
            // IsArray check above.
            return dataType.ToString();
        }

        /// <summary>
        /// Gets a string representation of the semantic user message.
        /// </summary>
        /// <param name="wiredType">The data type that is wired into the terminal in question.</param>
        /// <param name="expectedType">The data type of the node that the terminal is attached to.</param>
        /// <returns>string that represents the complete semantic user message.</returns>
        public string GetErrorString(IDataType wiredType, IDataType expectedType)
        {
            // The base ToString returns the static description, such as "Type conflict". This
            // gives "Type conflict: 1D Array of int is wired, but expected int".
            var returnString = ToString() + ": " + GetTypeString(wiredType) + " is wired, but expected " + GetTypeString(expectedType);

            return returnString;
        }
    }
}
