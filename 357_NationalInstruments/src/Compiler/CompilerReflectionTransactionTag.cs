using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Tag associated with transactions that do not modify the model, like reflection.
    /// These transactions do not participate in undo/redo.
    /// </summary>
    internal sealed class CompilerReflectionTransactionTag : BasicTag
    {
        public CompilerReflectionTransactionTag() : base(nameof(CompilerReflectionTransactionTag))
        {
        }

        /// <summary>
        /// Transactions with this tag are kept out of the undo/redo history, because reflection
        /// does not modify the model.
        /// </summary>
        public override bool ParticipatesInUndoRedo => false;
    }
}
