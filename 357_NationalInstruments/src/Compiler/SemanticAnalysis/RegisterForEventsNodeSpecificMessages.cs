using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Set of constant messages used from the semantic analysis of register/unregister for events nodes
    /// </summary>
    public static class RegisterForEventsNodeSpecificMessages
    {
        /// <summary>
        /// "All terminals other than Value In must be unwired when Dynamic Event Registration/Unregistration is disabled."
        /// </summary>
        public static readonly DfirMessage InvalidTerminalWired = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, AllModelsOfComputationErrorMessages.InvalidRegisterForEventsTerminalWired);
    }
}
