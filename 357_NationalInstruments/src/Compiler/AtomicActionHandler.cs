/*
 * Holds back compile triggers while the compilable model's transaction manager is in a transaction
 * or an atomic action, and releases them through OnOperationComplete when that manager raises
 * AtomicActionComplete. The manager is looked up from the service on every access, so when the
 * model or its manager is null nothing is deferred and nothing is subscribed.
 */
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    internal sealed class AtomicActionHandler : CompileDeferringOperationHandler
    {
        private readonly CompilerService _service;
        
        public AtomicActionHandler(CompilerService service)
            : base(service)
        {
            _service = service;
            if (ModelTransactionManager != null)
            {
                ModelTransactionManager.AtomicActionComplete += AtomicActionComplete;
            }
        }

        public override bool ShouldDeferTrigger
        {
            get { return ModelTransactionManager != null && (ModelTransactionManager.IsTransacting || ModelTransactionManager.InAtomicAction); }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && ModelTransactionManager != null)
            {
                ModelTransactionManager.AtomicActionComplete -= AtomicActionComplete;
            }

            base.Dispose(isDisposing);
        }

        private SourceModel.ITransactionManager ModelTransactionManager
        {
            // Yields null when there is no compilable model, which every caller checks before use.
            get { return _service.CompilableModel?.TransactionManager; }
        }

        private void AtomicActionComplete(object sender, SourceModel.AtomicActionCompleteEventArgs e)
        {
            OnOperationComplete();
        }
    }
}
