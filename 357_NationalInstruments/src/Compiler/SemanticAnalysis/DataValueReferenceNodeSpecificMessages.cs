using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// The user messages of data value references and the in-place element structure's data value reference posers.
    /// </summary>
    public static class DataValueReferenceNodeSpecificMessages
    {
        /// <summary>
        /// A terminal or constant whose type is an external data value reference of a type such references don't hold.
        /// </summary>
        public static readonly DfirMessage UnsupportedExternalDataValueReferenceType =
            new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.WireBreaking,
                AllModelsOfComputationErrorMessages.InvalidExternalDataValueReferenceType);

        /// <summary>
        /// The class object written back into a data value reference may not be the one read from it (the write poser's
        /// value doesn't all come from the paired read poser).
        /// </summary>
        public static readonly DfirMessage ClassObjectInsideReferenceCannotBeExchangedWithAnotherClass =
            new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.ClassObjectInsideReferenceCannotBeExchangedWithAnotherClass);

        /// <summary>
        /// A node merging the class read from a data value reference with another class input: one of its class inputs
        /// doesn't come from the data value reference read poser.
        /// </summary>
        public static readonly DfirMessage ClassInputDoesNotOriginateAtDataValueReferenceReadPoser =
            new DfirMessage(
                MessageSeverity.Error,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.OneClassInputDoesNotOriginateAtDataValueReferenceReadPoser);
    }
}
