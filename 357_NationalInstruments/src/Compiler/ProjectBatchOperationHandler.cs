using System;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Holds off compile triggers for as long as the project reports a batch operation in progress.
    /// </summary>
    internal sealed class ProjectBatchOperationHandler : CompileDeferringOperationHandler
    {
        private readonly Project _project;
        public ProjectBatchOperationHandler(CompilerService service)
            : base(service)
        {
            // The project is captured once, so the handler keeps watching this project even if the
            // service's project changes later; a service without a project fails here.
            _project = service.Project;
            _project.BatchOperationComplete += BatchOperationComplete;
        }

        public override bool ShouldDeferTrigger
        {
            get { return _project.BatchOperationInProgress; }
        }

        protected override bool CanDeferInvalidationDuringOperation
        {
            get
            {
                // Batch operations usually involve the addition or removal of a large
                // number of elements, so it's more overhead to clear and recreate the dependency
                // manager than just let the compiler service continue to trigger events and deal
                // with invalidation as it goes.
                return true;
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                // Unhooks from the captured project, which is the same one the constructor
                // subscribed to.
                _project.BatchOperationComplete -= BatchOperationComplete;
            }

            base.Dispose(isDisposing);
        }

        private void BatchOperationComplete(object sender, EventArgs e)
        {
            // Once the batch operation is complete, proceed to trigger
            // all pending compile errors and dependency update triggers.
            OnOperationComplete();
        }
    }
}
