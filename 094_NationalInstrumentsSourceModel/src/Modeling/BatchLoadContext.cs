/*
 * Collects relationship work queued through BatchRelationshipWork and hands the whole list to the
 * scope it was created with when the context is disposed; EndBatchLoad is the same as disposing.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel.Modeling
{
    public sealed class BatchLoadContext : IDisposable
    {
        public BatchLoadContext(EmbeddedQualifiedScopeBase scope)
        {
            _scope = scope;
        }

        public void EndBatchLoad()
        {
            Dispose();
        }

        internal void BatchRelationshipWork(EmbeddedQualifiedScopeWork work) 
        {
            _batchedWork.Add(work);
        }

        #region IDisposable

        public void Dispose()
        {
            // The flag makes a second Dispose or EndBatchLoad call do nothing, so the scope
            // receives the batch at most once.
            if (!_disposed)
            {
                _disposed = true;
                _scope.EndBatchLoad(this, _batchedWork);
            }
        }

        #endregion

        #region Data

        private EmbeddedQualifiedScopeBase _scope;
        private bool _disposed = false;

        private List<EmbeddedQualifiedScopeWork> _batchedWork = new List<EmbeddedQualifiedScopeWork>();

        #endregion

    }
}
