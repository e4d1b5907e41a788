using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    ///  Contains error messages for the Register Event Callback node
    /// </summary>
    public static class RegisterEventCallbackNodeMessages
    {
        /// <summary>
        /// "No event has been selected."
        /// </summary>
        public static readonly DfirMessage RegisterEventCallbackNoEventSelected = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.RegisterEventCallbackNoEventSelected);

        /// <summary>
        /// "&lt;item path&gt; has no events."
        /// </summary>
        public static readonly DfirMessage EventSourceHasNoEvents = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, AllModelsOfComputationErrorMessages.EventSourceHasNoEvents);
    }
}
