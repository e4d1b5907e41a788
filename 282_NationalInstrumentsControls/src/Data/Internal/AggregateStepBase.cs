/*
 * Runs an ordered set of pipeline steps as one step, giving each step only the slice of the
 * incoming data set that matches its own contracts. Derived classes decide how the steps'
 * contracts combine into the group's contract, and how the group's name is shown. The combined
 * contracts are computed once and cached. Disposing the group disposes every step that is
 * disposable.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Data.Internal
{
    internal abstract class AggregateStepBase : IPipelineStep, IIndicateDisposed, IDisposable
    {
        /// <summary>
        /// Holds the combined contracts after the first read; Steps cannot change after
        /// construction, so the cached value stays valid.
        /// </summary>
        private PipelineContractCollection _contractCache;

        protected AggregateStepBase(string name, IEnumerable<IPipelineStep> steps)
        {
            Name = name;
            // ToArray copies the sequence, so later changes to the caller's collection do not
            // reach Steps.
            Steps = steps.ToArray().ToReadOnlyCollection();
        }

        public string Name { get; }

        public ReadOnlyCollection<IPipelineStep> Steps { get; }

        /// <inheritdoc />
        public PipelineContractCollection Contracts
        {
            get
            {
                // Derived class provides behaviors to compute aggregate contracts using the contracts from each step.
                return _contractCache ?? (_contractCache = AggregateContracts(Steps.Select(step => step.Contracts)));
            }
        }
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only steps that implement IDisposable are disposed; the others are left alone.
                Steps.OfType<IDisposable>().DisposeAll();
            }

            IsDisposed = true;
        }

        void IPipelineStep.Invoke(PipelineDataSet data)
        {
            Invoke(data);
        }

        public virtual void Invoke(PipelineDataSet data)
        {
            var verbose = Log.IsVerboseEnabled;

            if (verbose)
            {
                data.LogInvoke(this, true);
            }

            // Steps run in list order, and the loop stops early once the data set is disposed, so
            // no later step is handed disposed data.
            for (int i = 0; !data.IsDisposed && i < Steps.Count; i++)
            {
                var step = Steps[i];
                // A null subset means the data lacks what this step's contracts require, so the
                // step is skipped; with verbose logging on, the skip is recorded.
                var subset = data.ExtractSubset(step.Contracts);
                if (subset != null)
                {
                    step.Invoke(subset.Value);
                }
                else if (verbose)
                {
                    data.LogSkip(step);
                }
            }

            if (verbose)
            {
                data.LogInvoke(this, false);
            }
        }

        public override string ToString()
        {
            var displayName = GetDisplayName(Name);
            var disposed = IsDisposed ? "(Disposed) " : null;
            return "{0}{1}, Steps={2}, {3}".FormatWithCurrentCulture(disposed, displayName, Steps.Count, Contracts.Summary);
        }

        protected abstract string GetDisplayName(string name);

        protected abstract PipelineContractCollection AggregateContracts(IEnumerable<PipelineContractCollection> contracts);
    }
}
