/*
 * Wraps a pipeline step so that it runs only for data sets whose Tag is the very same object as a
 * given sentinel; all other data sets are passed through unchanged.
 */
using System;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data.Internal
{
    internal sealed class ConditionalStep : IPipelineStep, IProxy<IPipelineStep>
    {
        private readonly object _conditionSentinel;

        public ConditionalStep(object conditionSentinel, IPipelineStep step)
        {
            _conditionSentinel = conditionSentinel;
            this.Step = step;
        }

        public IPipelineStep Step { get; }
        public PipelineContractCollection Contracts { get { return this.Step.Contracts; } }
        public bool IsDisposed { get; private set; }
        public void Dispose()
        {
            (this.Step as IDisposable).SafeDispose();
            IsDisposed = true;
        }
        public void Invoke(PipelineDataSet data)
        {
            // The test is reference identity, so an equal but distinct tag still passes the data
            // through.
            if (ReferenceEquals(data.Tag, _conditionSentinel))
            {
                this.Step.Invoke(data);
            }
            else
            {
                data.PassThru();
            }
        }

        public override string ToString()
        {
            string mark = this.IsDisposed ? "(Disposed) " : null;
            return "{0}if \"{1}\" then {2}".FormatWithCurrentCulture(mark, _conditionSentinel, this.Step);
        }
        /// <summary>
        /// The wrapped step is fixed at construction, so the proxy reports that it cannot be
        /// updated and Update throws NotSupported.
        /// </summary>
        bool IProxy<IPipelineStep>.CanUpdate { get { return false; } }
        IPipelineStep IProxy<IPipelineStep>.Value { get { return this.Step; } }
        void IProxy<IPipelineStep>.Update(IPipelineStep value)
        {
            throw ExceptionBuilderBase.NotSupported();
        }
    }
}
