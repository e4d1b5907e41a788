using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// Describes semantic user messages specific to method call nodes.
    /// </summary>
    public static class MethodCallSpecificUserMessages
    {
        /// <summary>
        /// Describes that there is not a single chosen overload to call from a methodcall.
        /// </summary>
        public static readonly SemanticUserMessage NoChosenOverload = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.TypeOrSemantic,
            0,
            "No single chosen overload to call");
    }
}
