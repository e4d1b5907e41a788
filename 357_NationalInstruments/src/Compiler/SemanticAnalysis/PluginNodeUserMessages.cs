using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Contains definitions for plugin node messages.
    /// </summary>
    public static class PluginNodeUserMessages
    {
        /// <summary>
        /// DFIR message for a node whose scripted types might not be correct and cause
        /// a DFIR emit failure.
        /// </summary>        
        public static readonly DfirMessage ScriptedNodeHasErrors = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.ScriptedNodeHasErrors);

        /// <summary>
        /// General message that gets added when a scripted type isn't what we expect.
        /// </summary>        
        public static readonly DfirMessage ScriptedTypeError = new DfirMessage(
            MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.ScriptedTypeError);
    }
}
