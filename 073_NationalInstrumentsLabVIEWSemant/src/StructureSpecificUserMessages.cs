using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// Describes semantic user message constants specific to structures.
    /// </summary>
    public static class StructureSpecificUserMessages
    {
        /// <summary>
        /// Describes that there is no loop limit on a loop.
        /// </summary>
        public static readonly SemanticUserMessage NoLoopLimit = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.Connection,
            0,
            "The loop limit for this loop is not wired nor is there an input indexing tunnel.");

        /// <summary>
        /// Describes that a range is specified that has a type not compatible with the case selector type.
        /// </summary>
        public static readonly SemanticUserMessage RangeCaseSelectorTypeMismatch = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.TypeOrSemantic,
            0,
            "A range has a type incompatible with the case selector type. ");

        /// <summary>
        /// Describes that some case selector ranges overlap.
        /// </summary>
        public static readonly SemanticUserMessage CaseRangeOverlap = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.TypeOrSemantic,
            0,
            "Some ranges overlap in value");

        /// <summary>
        /// Describes that some case selector range has no cases.
        /// </summary>
        public static readonly SemanticUserMessage CaseMissingRangeValueAndNoDefaultDiagram = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.TypeOrSemantic,
            0,
            "No case for some possible values (and no default diagram)");

        /// <summary>
        /// Describes that some case selector has no ranges.
        /// </summary>
        public static readonly SemanticUserMessage CaseWithNoRange = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.TypeOrSemantic,
            0,
            "Some case has no ranges");
    }
}
