/*
 * Runs a waveform read on a thread-pool thread, by duration or by sample count. The reader either
 * creates the waveform or fills one the caller supplies under a ReallocationPolicy. Each of the
 * four constructors records its inputs and m_isMemoryOptimized, then queues
 * DurationBasedReadWorkItem or SampleBasedReadWorkItem, with the caller's waveform as work-item
 * state. The work item puts the waveform in m_data and calls AsyncOpDone, with the exception if it
 * caught one. End waits, calls ThrowAsyncException and returns m_data.
 */
namespace NationalInstruments.DAQmx.Internal
{
    using NationalInstruments.DAQmx;
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal class AnalogSingleChannelWaveformGenericReadAsyncResult : DaqAsyncResult
    {
        /// <summary>
        /// Written only by the work items and read by End.
        /// </summary>
        private AnalogWaveform<double> m_data;
        private ReallocationPolicy m_policy;
        private AnalogSingleChannelReaderImpl m_reader;
        private TimeSpan m_duration;
        private int m_numberOfSamples;
        /// <summary>
        /// Selects the branch in both work items. True means state holds the caller's waveform and
        /// m_policy applies; false means the reader creates the result. Every constructor sets it
        /// before queuing.
        /// </summary>
        private bool m_isMemoryOptimized;

        internal AnalogSingleChannelWaveformGenericReadAsyncResult([MarshalAs(UnmanagedType.I1)] bool synchronizeCallbacks, Task task, AnalogSingleChannelReaderImpl reader, TimeSpan duration, AsyncCallback callback, object state, AnalogWaveform<double> data, ReallocationPolicy policy) : base(synchronizeCallbacks, task, callback, state)
        {
            this.m_policy = policy;
            this.m_reader = reader;
            this.m_duration = duration;
            this.m_isMemoryOptimized = true;
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.DurationBasedReadWorkItem), data);
        }

        /// <summary>
        /// m_policy stays at its default here, and the work item does not read it on this path.
        /// </summary>
        internal AnalogSingleChannelWaveformGenericReadAsyncResult([MarshalAs(UnmanagedType.I1)] bool synchronizeCallbacks, Task task, AnalogSingleChannelReaderImpl reader, TimeSpan duration, AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
        {
            this.m_reader = reader;
            this.m_duration = duration;
            this.m_isMemoryOptimized = false;
            // Queued with no state, so state is null, and the false flag keeps the work item from
            // using it.
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.DurationBasedReadWorkItem));
        }

        internal AnalogSingleChannelWaveformGenericReadAsyncResult([MarshalAs(UnmanagedType.I1)] bool synchronizeCallbacks, Task task, AnalogSingleChannelReaderImpl reader, int numberOfSamples, AsyncCallback callback, object state, AnalogWaveform<double> data, ReallocationPolicy policy) : base(synchronizeCallbacks, task, callback, state)
        {
            this.m_policy = policy;
            this.m_reader = reader;
            this.m_numberOfSamples = numberOfSamples;
            this.m_isMemoryOptimized = true;
            // The caller's waveform goes in as state, matching the duration-based memory-optimized
            // constructor.
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.SampleBasedReadWorkItem), data);
        }

        internal AnalogSingleChannelWaveformGenericReadAsyncResult([MarshalAs(UnmanagedType.I1)] bool synchronizeCallbacks, Task task, AnalogSingleChannelReaderImpl reader, int numberOfSamples, AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
        {
            this.m_reader = reader;
            this.m_numberOfSamples = numberOfSamples;
            this.m_isMemoryOptimized = false;
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.SampleBasedReadWorkItem));
        }

        internal void DurationBasedReadWorkItem(object state)
        {
            try
            {
                // The negative-duration check runs in the work item, not the constructor. A
                // duration such as TimeSpan.FromSeconds(-1) therefore does not fail the Begin
                // call; the error is caught below and handed to AsyncOpDone. TimeSpan.Zero passes
                // the check.
                if (this.m_duration < TimeSpan.Zero)
                {
                    throw ExceptionBuilder.InvalidNegativeTimeSpan("duration");
                }
                if (!this.m_isMemoryOptimized)
                {
                    this.m_data = this.m_reader.ReadWaveformGeneric(this.m_duration);
                }
                else
                {
                    // m_data is set to the caller's waveform before the read, and the value
                    // ReadWaveformGeneric returns is discarded. End therefore returns the same
                    // object the caller passed. A null or wrong-typed state makes the as-cast give
                    // null, which is stored and passed on.
                    AnalogWaveform<double> waveform = state as AnalogWaveform<double>;
                    this.m_data = waveform;
                    this.m_reader.ReadWaveformGeneric(this.m_duration, waveform, this.m_policy);
                }
                base.AsyncOpDone();
            }
            catch (Exception exception)
            {
                base.AsyncOpDone(exception);
            }
        }

        internal AnalogWaveform<double> End()
        {
            base.Wait();
            base.ThrowAsyncException();
            return this.m_data;
        }

        internal void SampleBasedReadWorkItem(object state)
        {
            try
            {
                // Unlike the duration path, the sample count is not checked here. Any limit on it
                // is left to the reader.
                if (!this.m_isMemoryOptimized)
                {
                    this.m_data = this.m_reader.ReadWaveformGeneric(this.m_numberOfSamples);
                }
                else
                {
                    AnalogWaveform<double> waveform = state as AnalogWaveform<double>;
                    // Same in-place handling as the duration path: End returns the caller's
                    // waveform object, not the reader's return value.
                    this.m_data = waveform;
                    this.m_reader.ReadWaveformGeneric(this.m_numberOfSamples, waveform, this.m_policy);
                }
                base.AsyncOpDone();
            }
            catch (Exception exception)
            {
                base.AsyncOpDone(exception);
            }
        }
    }
}
