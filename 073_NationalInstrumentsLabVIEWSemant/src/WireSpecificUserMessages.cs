using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// Describes semantic user messages specific to wires such as invalid connection problems.
    /// </summary>
    public static class WireSpecificUserMessages
    {
        /// <summary>
        /// Describes that there is no source for a wire.
        /// </summary>
        public static readonly SemanticUserMessage NoSource = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.Direction,
            0,
            "This wire has no source.");

        /// <summary>
        /// Describes that there are too many sources for a wire.
        /// </summary>
        public static readonly SemanticUserMessage TooManySources = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.Direction,
            0,
            "This wire has too many sources.");

        /// <summary>
        /// Describes that a cycle backedge's direction conflicts with the rest of the cycle.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Backedge", Justification = "TODO")]
        public static readonly SemanticUserMessage CycleBackedge = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.Cycle,
            0,
            "CycleBackedge");

        /// <summary>
        /// Describes that a wire is branched with no connection to the end of the branch.
        /// </summary>
        public static readonly SemanticUserMessage LooseEnds = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.Direction,
            0,
            "This wire has unconnected branches.");

        /// <summary>
        /// Describes that the wire has an asynchronous connection mismatch.
        /// </summary>
        public static readonly SemanticUserMessage AsynchronousMismatch = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.Direction,
            0,
            "AsynchronousMismatch");

        /// <summary>
        /// Describes that a wire has a problem with the direction of one or more tunnels.
        /// </summary>
        public static readonly SemanticUserMessage DirectionConflictError = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.Direction,
            0,
            "This wire connects to an improperly directed tunnel.");

    }
}
