/*
 * Pipeline step that passes each RenderProcessArgs to a RenderProcessor belonging to the calling
 * thread, then returns the same args object with DrawCalls filled in. Processors are created
 * lazily, one per thread, through ThreadLocal, so a processor and its device resources are used
 * only on the thread that created them.
 */
using System.Diagnostics;
using System.Threading;
using NationalInstruments.Controls.Data.Internal;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Direct3D.Internal
{
    internal sealed class RenderProcessorStep : SimpleStep<RenderProcessArgs>, IThreadAwareDisposable
    {
        private const bool TrackAllValues = false;
        /// <summary>
        /// With value tracking off, ThreadLocal keeps no list of all threads' values, so disposal
        /// reaches only the calling thread's processor.
        /// </summary>
        private readonly ThreadLocal<RenderProcessor> _processor = new ThreadLocal<RenderProcessor>(() => new RenderProcessor(), TrackAllValues);

        public RenderProcessorStep()
            : base(1)
        {
        }

        public void DisposeOnCurrentThread()
        {
            // Reading Value on a thread that has never processed first creates a processor through
            // the factory, and then disposes it.
            _processor.Value.SafeDispose();
        }

        public void Dispose()
        {
            DisposeOnCurrentThread();
            // Runs after DisposeOnCurrentThread, because the current thread's processor can no
            // longer be read once the ThreadLocal is disposed.
            _processor.Dispose();
        }

        protected override object Process(RenderProcessArgs input)
        {
            _processor.Value.Process(input);
            return input;
        }

        [Conditional("DEBUG")]
        private void DebugVerifyAllProcessorsDisposed()
        {
        }
    }
}
