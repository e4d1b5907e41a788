using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// Describes semantic user message constants specific to virtual instruments.
    /// </summary>
    public static class VirtualInstrumentSpecificUserMessages
    {
        /// <summary>
        /// Describes that there is a bad link to a sub vi.
        /// </summary>
        public static readonly SemanticUserMessage BadSubVILink = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.TypeOrSemantic,
            0,
            "BadSubVILink");

        /// <summary>
        /// Describes that there is an unknown direction problem.
        /// </summary>
        public static readonly SemanticUserMessage UnknownDirectionProblem = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.Direction,
            0,
            "There is an unknown direction problem");

        /// <summary>
        /// Describes that type prop could not converge all of the types for this vi.
        /// </summary>
        public static readonly SemanticUserMessage TypePropCouldNotConverge = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.TypeOrSemantic,
            0,
            "Type Prop could not converge all of the types for this vi.  Perhaps there are some inconsistencies in shift registers or bound data items.");
    }
}
