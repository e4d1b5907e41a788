/*
 * Groups a series of property edit contexts into one all-or-nothing edit. Contexts are opened one
 * at a time with BeginCurrent and then either committed with CommitCurrent, which keeps them for a
 * later rollback, or abandoned with CancelCurrent. Commit finishes the open context and keeps all
 * the earlier ones. Fail cancels the open context and rolls back the kept ones. After either call
 * the transaction is closed: Commit, Fail and Dispose then do nothing and BeginCurrent throws.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.PropertyEditing.Design
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace",
        Justification = "TODO")]
    internal sealed class PropertyEditorTransaction : IDisposable
    {
        public PropertyEditorTransaction()
        {
            _committedContexts = new Stack<IPropertyEditContext>();
        }

        public void Dispose()
        {
            if (!_closed)
            {
                // Disposing a transaction that was never committed or failed rolls it back, so a
                // using block left early by an exception undoes the edits already committed.
                Fail();
            }
            GC.SuppressFinalize(this);
        }

        public void Fail()
        {
            if (!_closed)
            {
                if (_openContext != null)
                {
                    _openContext.Cancel();
                    _openContext = null;
                }
                // The stack unwinds newest first: with A, B and C committed in that order, C is
                // rolled back, then B, then A.
                while (_committedContexts.Count != 0)
                {
                    IPropertyEditContext ctx = _committedContexts.Pop();
                    ctx.Rollback();
                }
                _closed = true;
            }
        }

        public void Commit()
        {
            if (!_closed)
            {
                if (_openContext != null)
                {
                    _openContext.Commit();
                    _openContext = null;
                }
                // A successful commit only drops the references to the committed contexts; none of
                // them is rolled back.
                _committedContexts.Clear();
                _closed = true;
            }
        }

        public void BeginCurrent(IPropertyEditContext context)
        {
            Verifier.Verify(!_closed, () => { throw new InvalidOperationException("cannot add to a closed property edit"); });
            Verifier.VerifyValueIsNotNull(context, "context");
            // Only one context may be open at a time, so callers must call CommitCurrent or
            // CancelCurrent before beginning the next.
            Verifier.Verify(_openContext == null, () => { throw new InvalidOperationException("cannot add to a property edit with a pending batch"); });
            _openContext = context;
            _openContext.BeginEdit();
        }

        public void CommitCurrent()
        {
            // With nothing open this is a no-op. That includes any call after Commit or Fail,
            // since both leave the open context null.
            if (_openContext != null)
            {
                _openContext.Commit();
                // The context is kept only after its own Commit returns, so Fail later rolls back
                // just the contexts that finished committing.
                _committedContexts.Push(_openContext);
                _openContext = null;
            }
        }

        public void CancelCurrent()
        {
            if (_openContext != null)
            {
                _openContext.Cancel();
                _openContext = null;
            }
        }

        private IPropertyEditContext _openContext;
        private readonly Stack<IPropertyEditContext> _committedContexts;
        private bool _closed;
    }
}
