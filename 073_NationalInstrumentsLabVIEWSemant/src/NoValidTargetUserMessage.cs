using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// Represents a static user message when a node is missing its target.
    /// </summary>
    public class NoValidTargetUserMessage : SemanticUserMessage
    {
        /// <summary>
        /// Constructs a NoValidTargetUserMessage that will describe which target was missing.
        /// </summary>
        /// <param name="targetName">QualifiedName for the missing target.</param>
        public NoValidTargetUserMessage(QualifiedName targetName)
            : base(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.TypeOrSemantic,
            0,
            "The target of this methodcall, " + targetName.Leaf +
            ", could not be found.  It may have been moved, deleted, or renamed.")
            {
            }
    }
}
