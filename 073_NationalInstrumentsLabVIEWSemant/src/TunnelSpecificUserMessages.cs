using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// Describes semantic user message constants specific to tunnels.
    /// </summary>
    public static class TunnelSpecificUserMessages
    {
        /// <summary>
        /// Describes that there is no source wired to this tunnel.
        /// </summary>
        public static readonly SemanticUserMessage NoSource = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.Direction,
            0,
            "There is no valid source wired to this tunnel.");

        /// <summary>
        /// Describes that there are too many sources wired to this tunnel.
        /// </summary>
        public static readonly SemanticUserMessage TooManySources = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.Direction,
            0,
            "There are too many sources wired to this tunnel.");
    }
}
