using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// Describes user facing messages about scripted node types.
    /// </summary>
    public static class PluginNodeUserMessages
    {
        /// <summary>
        /// Describes that there is an unresolved configuration error and the scripted node cannot be compiled.
        /// </summary>
        public static readonly SemanticUserMessage ScriptedNodeHasErrors = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.TypeOrSemantic,
            0,
            "This node has a configuration problem and cannot be compiled."); 

        /// <summary>
        /// Describes that types that were wired on the node were not the expected types.
        /// </summary>
        public static readonly SemanticUserMessage ScriptedTypeError = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.TypeOrSemantic,
            0,
            "One or more of the wired types on this node are incorrect."); 
    }
}
