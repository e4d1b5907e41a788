/*
 * Holds back compile triggers while the project's linker defers or is processing exports-changed
 * handling, and releases them when the linker raises BatchedExportsChangedComplete. Once deferral
 * is seen it is latched until that event arrives, after which the semantic cache re-evaluates
 * staleness for the associated envoy.
 */
using System;

namespace NationalInstruments.Compiler
{
    internal sealed class BatchedExportsChangedHandler : CompileDeferringOperationHandler
    {
        private readonly CompilerService _service;

        /// <summary>
        /// Latch set by ShouldDeferTrigger; it keeps deferral on after the linker's own flags
        /// clear, until the completion event resets it.
        /// </summary>
        private bool _deferringOnExportsChanged = false;

        public BatchedExportsChangedHandler(CompilerService service)
            : base(service)
        {
            _service = service;
            if (Linker != null)
            {
                Linker.BatchedExportsChangedComplete += OnBatchedExportsChangedComplete;
            }
        }
        
        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && Linker != null)
            {
                Linker.BatchedExportsChangedComplete -= OnBatchedExportsChangedComplete;
            }

            base.Dispose(isDisposing);
        }

        public override bool ShouldDeferTrigger
        {
            get
            {
                // This check comes before the latch, so a latched flag is ignored while no linker
                // is present.
                if (Linker == null)
                {
                    return false;
                }

                if (_deferringOnExportsChanged)
                {
                    return true;
                }

                var shouldDefer = Linker.ShouldDeferOnExportsChangedHandling ||
                    Linker.ProcessingOnExportsChanged;
                if (shouldDefer)
                {
                    // Reading this property has a side effect: a true answer commits the handler
                    // to waiting for the completion event.
                    _deferringOnExportsChanged = true;
                }
                return shouldDefer;
            }
        }

        private NationalInstruments.Linking.Linker Linker
        {
            get
            {
                return _service.Project?.Linker;
            }
        }

        private void OnBatchedExportsChangedComplete(object sender, EventArgs args)
        {
            // Completion events with no latched deferral are ignored, so deferred operations are
            // released once per deferred batch.
            if (_deferringOnExportsChanged)
            {
                _deferringOnExportsChanged = false;
                OnOperationComplete();
                UpdateSemanticCacheEntriesForDependencyUpdateComplete();
            }
        }

        private void UpdateSemanticCacheEntriesForDependencyUpdateComplete()
        {
            // The staleness update is skipped in an invalid service state, but the deferred
            // operations were already released above.
            if (!_service.IsCompilerServiceInValidState)
            {
                return;
            }

            var semanticCache = _service.SemanticCacheService.SemanticCache;
            var envoy = _service.AssociatedEnvoy;
            var compilableEnvoyName = envoy.GetCompilableEnvoyName();
            semanticCache.EvaluateAndUpdateStalenessForHasPendingDependencyUpdatesChanged(compilableEnvoyName);
        }
    }
}
