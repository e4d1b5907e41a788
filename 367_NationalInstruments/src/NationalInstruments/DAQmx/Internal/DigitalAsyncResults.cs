using System;
using System.Runtime.InteropServices;
using System.Threading;
using NationalInstruments;
using NationalInstruments.Internal;

namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Runs a single-sample, one-line-per-channel read on a thread-pool thread; End hands back one
    /// bool per channel, or rethrows the read's failure on the caller's thread.
    /// </summary>
    internal class DigitalMultiChannelSingleSampleSingleLineReadAsyncResult : DaqAsyncResult
    {
        private bool[] m_data;
        private DigitalMultiChannelReaderImpl m_reader;

        internal DigitalMultiChannelSingleSampleSingleLineReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalMultiChannelReaderImpl reader, AsyncCallback callback, object state)
            : base(synchronizeCallbacks, task, callback, state)
        {
            m_reader = reader;

            // The work item is queued last so the reader is stored before the worker reads it;
            // queuing earlier could let the worker see a null reader.
            ThreadPool.QueueUserWorkItem(SampleBasedReadWorkItem);
        }

        /// <summary>
        /// Every exception is caught and passed to AsyncOpDone, because an exception that escapes a
        /// thread-pool callback would end the process instead of reaching the caller of End.
        /// </summary>
        internal void SampleBasedReadWorkItem(object foo)
        {
            // Do all the acquisition work outside the lock so other things can
            // happen (for example, sample based reads can be cancelled)
            try
            {
                // The result is stored before AsyncOpDone so a caller released by Wait always
                // finds the data in place.
                m_data = m_reader.ReadSingleSampleSingleLine();
                // We are done so end the async operation
                AsyncOpDone();
            }
            catch (Exception exception)
            {
                // There was a problem so we need to stop the task
                AsyncOpDone(exception);
            }
        }

        /// <summary>
        /// Blocks until the worker finishes. The order matters: waiting first makes m_data final,
        /// and rethrowing before the return means a failed read never returns stale or null data.
        /// </summary>
        internal bool[] End()
        {
            // Ensure that the work item is complete
            Wait();

            // Throw any exceptions
            ThrowAsyncException();

            return m_data;
        }
    }

    /// <summary>
    /// Single-sample, multi-line read with two modes. One fills a caller-supplied bool[,] in place.
    /// The other lets the reader allocate the array.
    /// </summary>
    internal class DigitalMultiChannelSingleSampleMultiLineReadAsyncResult : DaqAsyncResult
    {
        private bool[,] m_data;
        private DigitalMultiChannelReaderImpl m_reader;
        /// <summary>
        /// Fixed in the constructor and read only by the worker, which uses it to choose the
        /// fill-in-place path or the allocating path.
        /// </summary>
        private bool m_MemoryOptimizedRead;

        /// <summary>
        /// This overload reuses the caller's buffer, which is passed to the worker as its state
        /// object rather than stored in a field.
        /// </summary>
        internal DigitalMultiChannelSingleSampleMultiLineReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalMultiChannelReaderImpl reader, AsyncCallback callback, object state, bool[,] data)
            : base(synchronizeCallbacks, task, callback, state)
        {
            m_reader = reader;
            m_MemoryOptimizedRead = true;

            // The buffer goes through the work item state, so it reaches the worker only as an
            // object and is cast back there.
            ThreadPool.QueueUserWorkItem(SampleBasedReadWorkItem, data);
        }

        /// <summary>
        /// This overload lets the reader allocate the result array; null is passed as the work item
        /// state because this path never reads it.
        /// </summary>
        internal DigitalMultiChannelSingleSampleMultiLineReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalMultiChannelReaderImpl reader, AsyncCallback callback, object state)
            : base(synchronizeCallbacks, task, callback, state)
        {
            m_reader = reader;
            m_MemoryOptimizedRead = false;

            ThreadPool.QueueUserWorkItem(SampleBasedReadWorkItem, null);
        }

        internal void SampleBasedReadWorkItem(object foo)
        {
            // Do all the acquisition work outside the lock so other things can
            // happen (for example, sample based reads can be cancelled)
            try
            {
                // The flag decides whether the state object is the caller's buffer or unused.
                if (m_MemoryOptimizedRead == true)
                {
                    var foo2 = foo as bool[,];
                    // m_data is set to the caller's buffer before the read, so End returns that
                    // same array, filled in place, and no new one.
                    m_data = foo2;
                    m_reader.ReadSingleSampleMultiLine(foo2);
                }
                else
                {
                    // Here the reader allocates and returns a new array, which becomes the result.
                    m_data = m_reader.ReadSingleSampleMultiLine();
                }
                // We are done so end the async operation
                AsyncOpDone();
            }
            catch (Exception exception)
            {
                // There was a problem so we need to stop the task
                AsyncOpDone(exception);
            }
        }

        /// <summary>
        /// Waits for the worker, rethrows any read failure, then returns either the caller's buffer
        /// or the newly allocated array, depending on the constructor used.
        /// </summary>
        internal bool[,] End()
        {
            // Ensure that the work item is complete
            Wait();

            // Throw any exceptions
            ThrowAsyncException();

            return m_data;
        }
    }

    /// <summary>
    /// Single-sample port read returning one byte per channel. The same queue, complete, wait and
    /// rethrow pattern is used by every class in this file.
    /// </summary>
    internal class DigitalMultiChannelSingleSamplePortByteReadAsyncResult : DaqAsyncResult
    {
        private byte[] m_data;
        private DigitalMultiChannelReaderImpl m_reader;

        internal DigitalMultiChannelSingleSamplePortByteReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalMultiChannelReaderImpl reader, AsyncCallback callback, object state)
            : base(synchronizeCallbacks, task, callback, state)
        {
            m_reader = reader;

            ThreadPool.QueueUserWorkItem(SampleBasedReadWorkItem);
        }

        internal void SampleBasedReadWorkItem(object foo)
        {
            // Do all the acquisition work outside the lock so other things can
            // happen (for example, sample based reads can be cancelled)
            try
            {
                m_data = m_reader.ReadSingleSamplePortByte();
                // We are done so end the async operation
                AsyncOpDone();
            }
            catch (Exception exception)
            {
                // There was a problem so we need to stop the task
                AsyncOpDone(exception);
            }
        }

        internal byte[] End()
        {
            // Ensure that the work item is complete
            Wait();

            // Throw any exceptions
            ThrowAsyncException();

            return m_data;
        }
    }

    /// <summary>
    /// Single-sample port read returning one Int16 per channel.
    /// </summary>
    internal class DigitalMultiChannelSingleSamplePortInt16ReadAsyncResult : DaqAsyncResult
    {
        private Int16[] m_data;
        private DigitalMultiChannelReaderImpl m_reader;

        internal DigitalMultiChannelSingleSamplePortInt16ReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalMultiChannelReaderImpl reader, AsyncCallback callback, object state)
            : base(synchronizeCallbacks, task, callback, state)
        {
            m_reader = reader;

            ThreadPool.QueueUserWorkItem(SampleBasedReadWorkItem);
        }

        internal void SampleBasedReadWorkItem(object foo)
        {
            // Do all the acquisition work outside the lock so other things can
            // happen (for example, sample based reads can be cancelled)
            try
            {
                m_data = m_reader.ReadSingleSamplePortInt16();
                // We are done so end the async operation
                AsyncOpDone();
            }
            catch (Exception exception)
            {
                // There was a problem so we need to stop the task
                AsyncOpDone(exception);
            }
        }

        internal Int16[] End()
        {
            // Ensure that the work item is complete
            Wait();

            // Throw any exceptions
            ThrowAsyncException();

            return m_data;
        }
    }

    /// <summary>
    /// Single-sample port read returning one UInt16 per channel.
    /// </summary>
    internal class DigitalMultiChannelSingleSamplePortUInt16ReadAsyncResult : DaqAsyncResult
    {
        private UInt16[] m_data;
        private DigitalMultiChannelReaderImpl m_reader;

        internal DigitalMultiChannelSingleSamplePortUInt16ReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalMultiChannelReaderImpl reader, AsyncCallback callback, object state)
            : base(synchronizeCallbacks, task, callback, state)
        {
            m_reader = reader;

            ThreadPool.QueueUserWorkItem(SampleBasedReadWorkItem);
        }

        internal void SampleBasedReadWorkItem(object foo)
        {
            // Do all the acquisition work outside the lock so other things can
            // happen (for example, sample based reads can be cancelled)
            try
            {
                m_data = m_reader.ReadSingleSamplePortUInt16();
                // We are done so end the async operation
                AsyncOpDone();
            }
            catch (Exception exception)
            {
                // There was a problem so we need to stop the task
                AsyncOpDone(exception);
            }
        }

        internal UInt16[] End()
        {
            // Ensure that the work item is complete
            Wait();

            // Throw any exceptions
            ThrowAsyncException();

            return m_data;
        }
    }

    /// <summary>
    /// Single-sample port read returning one Int32 per channel.
    /// </summary>
    internal class DigitalMultiChannelSingleSamplePortInt32ReadAsyncResult : DaqAsyncResult
    {
        private Int32[] m_data;
        private DigitalMultiChannelReaderImpl m_reader;

        internal DigitalMultiChannelSingleSamplePortInt32ReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalMultiChannelReaderImpl reader, AsyncCallback callback, object state)
            : base(synchronizeCallbacks, task, callback, state)
        {
            m_reader = reader;

            ThreadPool.QueueUserWorkItem(SampleBasedReadWorkItem);
        }

        internal void SampleBasedReadWorkItem(object foo)
        {
            // Do all the acquisition work outside the lock so other things can
            // happen (for example, sample based reads can be cancelled)
            try
            {
                m_data = m_reader.ReadSingleSamplePortInt32();
                // We are done so end the async operation
                AsyncOpDone();
            }
            catch (Exception exception)
            {
                // There was a problem so we need to stop the task
                AsyncOpDone(exception);
            }
        }

        internal Int32[] End()
        {
            // Ensure that the work item is complete
            Wait();

            // Throw any exceptions
            ThrowAsyncException();

            return m_data;
        }
    }

    /// <summary>
    /// Single-sample port read returning one UInt32 per channel.
    /// </summary>
    internal class DigitalMultiChannelSingleSamplePortUInt32ReadAsyncResult : DaqAsyncResult
    {
        private UInt32[] m_data;
        private DigitalMultiChannelReaderImpl m_reader;

        internal DigitalMultiChannelSingleSamplePortUInt32ReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalMultiChannelReaderImpl reader, AsyncCallback callback, object state)
            : base(synchronizeCallbacks, task, callback, state)
        {
            m_reader = reader;

            ThreadPool.QueueUserWorkItem(SampleBasedReadWorkItem);
        }

        internal void SampleBasedReadWorkItem(object foo)
        {
            // Do all the acquisition work outside the lock so other things can
            // happen (for example, sample based reads can be cancelled)
            try
            {
                m_data = m_reader.ReadSingleSamplePortUInt32();
                // We are done so end the async operation
                AsyncOpDone();
            }
            catch (Exception exception)
            {
                // There was a problem so we need to stop the task
                AsyncOpDone(exception);
            }
        }

        internal UInt32[] End()
        {
            // Ensure that the work item is complete
            Wait();

            // Throw any exceptions
            ThrowAsyncException();

            return m_data;
        }
    }

    /// <summary>
    /// Multi-sample port read into a new byte[,] holding m_samplesPerChannel samples for each
    /// channel.
    /// </summary>
    internal class DigitalMultiChannelMultiSamplePortByteReadAsyncResult : DaqAsyncResult
    {
        private byte[,] m_data;
        private int m_samplesPerChannel;
        private DigitalMultiChannelReaderImpl m_reader;

        internal DigitalMultiChannelMultiSamplePortByteReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalMultiChannelReaderImpl reader, int samplesPerChannel, AsyncCallback callback, object state)
            : base(synchronizeCallbacks, task, callback, state)
        {
            // The sample count is stored before the work item is queued, because the worker reads
            // it from the field.
            m_samplesPerChannel = samplesPerChannel;
            m_reader = reader;

            ThreadPool.QueueUserWorkItem(SampleBasedReadWorkItem);
        }

        internal void SampleBasedReadWorkItem(object foo)
        {
            // Do all the acquisition work outside the lock so other things can
            // happen (for example, sample based reads can be cancelled)
            try
            {
                m_data = m_reader.ReadMultiSamplePortByte(m_samplesPerChannel);
                // We are done so end the async operation
                AsyncOpDone();
            }
            catch (Exception exception)
            {
                // There was a problem so we need to stop the task
                AsyncOpDone(exception);
            }
        }

        internal byte[,] End()
        {
            // Ensure that the work item is complete
            Wait();

            // Throw any exceptions
            ThrowAsyncException();

            return m_data;
        }
    }

    /// <summary>
    /// Multi-sample port read into a new Int16[,].
    /// </summary>
    internal class DigitalMultiChannelMultiSamplePortInt16ReadAsyncResult : DaqAsyncResult
    {
        private Int16[,] m_data;
        private int m_samplesPerChannel;
        private DigitalMultiChannelReaderImpl m_reader;

        internal DigitalMultiChannelMultiSamplePortInt16ReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalMultiChannelReaderImpl reader, int samplesPerChannel, AsyncCallback callback, object state)
            : base(synchronizeCallbacks, task, callback, state)
        {
            // The sample count must be set before queuing, since the worker reads it.
            m_samplesPerChannel = samplesPerChannel;
            m_reader = reader;

            ThreadPool.QueueUserWorkItem(SampleBasedReadWorkItem);
        }

        internal void SampleBasedReadWorkItem(object foo)
        {
            // Do all the acquisition work outside the lock so other things can
            // happen (for example, sample based reads can be cancelled)
            try
            {
                m_data = m_reader.ReadMultiSamplePortInt16(m_samplesPerChannel);
                // We are done so end the async operation
                AsyncOpDone();
            }
            catch (Exception exception)
            {
                // There was a problem so we need to stop the task
                AsyncOpDone(exception);
            }
        }

        internal Int16[,] End()
        {
            // Ensure that the work item is complete
            Wait();

            // Throw any exceptions
            ThrowAsyncException();

            return m_data;
        }
    }

    /// <summary>
    /// Multi-sample port read into a new UInt16[,].
    /// </summary>
    internal class DigitalMultiChannelMultiSamplePortUInt16ReadAsyncResult : DaqAsyncResult
    {
        private UInt16[,] m_data;
        private int m_samplesPerChannel;
        private DigitalMultiChannelReaderImpl m_reader;

        internal DigitalMultiChannelMultiSamplePortUInt16ReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalMultiChannelReaderImpl reader, int samplesPerChannel, AsyncCallback callback, object state)
            : base(synchronizeCallbacks, task, callback, state)
        {
            // The sample count must be set before queuing, since the worker reads it.
            m_samplesPerChannel = samplesPerChannel;
            m_reader = reader;

            ThreadPool.QueueUserWorkItem(SampleBasedReadWorkItem);
        }

        internal void SampleBasedReadWorkItem(object foo)
        {
            // Do all the acquisition work outside the lock so other things can
            // happen (for example, sample based reads can be cancelled)
            try
            {
                m_data = m_reader.ReadMultiSamplePortUInt16(m_samplesPerChannel);
                // We are done so end the async operation
                AsyncOpDone();
            }
            catch (Exception exception)
            {
                // There was a problem so we need to stop the task
                AsyncOpDone(exception);
            }
        }

        internal UInt16[,] End()
        {
            // Ensure that the work item is complete
            Wait();

            // Throw any exceptions
            ThrowAsyncException();

            return m_data;
        }
    }

    /// <summary>
    /// Multi-sample port read into a new Int32[,].
    /// </summary>
    internal class DigitalMultiChannelMultiSamplePortInt32ReadAsyncResult : DaqAsyncResult
    {
        private Int32[,] m_data;
        private int m_samplesPerChannel;
        private DigitalMultiChannelReaderImpl m_reader;

        internal DigitalMultiChannelMultiSamplePortInt32ReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalMultiChannelReaderImpl reader, int samplesPerChannel, AsyncCallback callback, object state)
            : base(synchronizeCallbacks, task, callback, state)
        {
            // The sample count must be set before queuing, since the worker reads it.
            m_samplesPerChannel = samplesPerChannel;
            m_reader = reader;

            ThreadPool.QueueUserWorkItem(SampleBasedReadWorkItem);
        }

        internal void SampleBasedReadWorkItem(object foo)
        {
            // Do all the acquisition work outside the lock so other things can
            // happen (for example, sample based reads can be cancelled)
            try
            {
                m_data = m_reader.ReadMultiSamplePortInt32(m_samplesPerChannel);
                // We are done so end the async operation
                AsyncOpDone();
            }
            catch (Exception exception)
            {
                // There was a problem so we need to stop the task
                AsyncOpDone(exception);
            }
        }

        internal Int32[,] End()
        {
            // Ensure that the work item is complete
            Wait();

            // Throw any exceptions
            ThrowAsyncException();

            return m_data;
        }
    }

    /// <summary>
    /// Multi-sample port read into a new UInt32[,].
    /// </summary>
    internal class DigitalMultiChannelMultiSamplePortUInt32ReadAsyncResult : DaqAsyncResult
    {
        private UInt32[,] m_data;
        private int m_samplesPerChannel;
        private DigitalMultiChannelReaderImpl m_reader;

        internal DigitalMultiChannelMultiSamplePortUInt32ReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalMultiChannelReaderImpl reader, int samplesPerChannel, AsyncCallback callback, object state)
            : base(synchronizeCallbacks, task, callback, state)
        {
            // The sample count must be set before queuing, since the worker reads it.
            m_samplesPerChannel = samplesPerChannel;
            m_reader = reader;

            ThreadPool.QueueUserWorkItem(SampleBasedReadWorkItem);
        }

        internal void SampleBasedReadWorkItem(object foo)
        {
            // Do all the acquisition work outside the lock so other things can
            // happen (for example, sample based reads can be cancelled)
            try
            {
                m_data = m_reader.ReadMultiSamplePortUInt32(m_samplesPerChannel);
                // We are done so end the async operation
                AsyncOpDone();
            }
            catch (Exception exception)
            {
                // There was a problem so we need to stop the task
                AsyncOpDone(exception);
            }
        }

        internal UInt32[,] End()
        {
            // Ensure that the work item is complete
            Wait();

            // Throw any exceptions
            ThrowAsyncException();

            return m_data;
        }
    }


    /// <summary>
    /// Waveform read that is bounded either by a time span or by a sample count per channel. Each
    /// constructor sets only its own bound and queues the matching work item, so the bound left
    /// unset is never read.
    /// </summary>
    internal class DigitalMultiChannelWaveformReadAsyncResult : DaqAsyncResult
    {
        private DigitalWaveform[] m_data;
        private DigitalMultiChannelReaderImpl m_reader;
        private TimeSpan m_duration;
        private int m_samplesPerChannel;
        private bool m_isMemoryOptimized;

        /// <summary>
        /// This is the duration-bounded form: m_samplesPerChannel stays 0, and only
        /// DurationBasedReadWorkItem runs.
        /// </summary>
        internal DigitalMultiChannelWaveformReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalMultiChannelReaderImpl reader, TimeSpan duration, AsyncCallback callback, object state)
            : base(synchronizeCallbacks, task, callback, state)
        {
            m_reader = reader;
            m_duration = duration;
            m_isMemoryOptimized = false;

            // m_duration is set above before this queue call, because the worker reads it.
            ThreadPool.QueueUserWorkItem(DurationBasedReadWorkItem);
        }

        /// <summary>
        /// This is the sample-count form: m_duration stays at its default, and only
        /// SampleBasedReadWorkItem runs.
        /// </summary>
        internal DigitalMultiChannelWaveformReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalMultiChannelReaderImpl reader, int samplesPerChannel, AsyncCallback callback, object state)
            : base(synchronizeCallbacks, task, callback, state)
        {
            m_reader = reader;
            m_samplesPerChannel = samplesPerChannel;
            m_isMemoryOptimized = false;

            ThreadPool.QueueUserWorkItem(SampleBasedReadWorkItem);
        }

        internal void SampleBasedReadWorkItem(object foo)
        {
            // Do all the acquisition work outside the lock so other things can
            // happen (for example, sample based reads can be cancelled)
            try
            {
                if (!m_isMemoryOptimized)
                {
                    // The result is stored before completion is signalled, so End sees it after
                    // Wait returns.
                    m_data = m_reader.ReadWaveform(m_samplesPerChannel);
                    // We are done so end the async operation
                    AsyncOpDone();
                }
            }
            catch (Exception exception)
            {
                // There was a problem so we need to stop the task
                AsyncOpDone(exception);
            }
        }

        /// <summary>
        /// Reads for m_duration instead of a fixed number of samples. Failures go to AsyncOpDone
        /// the same way as in the sample-based path.
        /// </summary>
        internal void DurationBasedReadWorkItem(object foo)
        {
            // Do all the acquisition work outside the lock so other things can
            // happen (for example, sample based reads can be cancelled)
            try
            {
                m_data = m_reader.ReadWaveform(m_duration);
                // We are done so end the async operation
                AsyncOpDone();
            }
            catch (Exception exception)
            {
                // There was a problem so we need to stop the task
                AsyncOpDone(exception);
            }
        }

        /// <summary>
        /// Returns one waveform array, after waiting and rethrowing any failure, whichever bound
        /// started the read.
        /// </summary>
        internal DigitalWaveform[] End()
        {
            // Ensure that the work item is complete
            Wait();

            // Throw any exceptions
            ThrowAsyncException();

            return m_data;
        }
    }

    /// <summary>
    /// Buffer-reusing multi-sample byte read. The reader may fill the caller's array or replace it
    /// as m_policy allows, and it reports how many samples per channel it actually read.
    /// </summary>
    internal class DigitalMultiChannelMemoryOptimizedReadMultiSamplePortByteAsyncResult : DaqAsyncResult
    {
        private byte[,] m_data;
        private int m_samplesPerChannel;
        private DigitalMultiChannelReaderImpl m_reader;
        /// <summary>
        /// Written only by the worker through a ref argument, and read by End only after Wait, so
        /// End never sees a partial value.
        /// </summary>
        private int m_actualNumberOfSamplesPerChannelRead;
        private ReallocationPolicy m_policy;

        internal DigitalMultiChannelMemoryOptimizedReadMultiSamplePortByteAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalMultiChannelReaderImpl reader, int samplesPerChannel,
            AsyncCallback callback, object state, byte[,] data, ReallocationPolicy policy)
            : base(synchronizeCallbacks, task, callback, state)
        {
            m_samplesPerChannel = samplesPerChannel;
            m_reader = reader;
            m_policy = policy;

            // The caller's buffer travels as the work item state; the other fields above are
            // assigned first because the worker uses them.
            ThreadPool.QueueUserWorkItem(SampleBasedReadWorkItem, data);
        }

        internal void SampleBasedReadWorkItem(object foo)
        {
            // Do all the acquisition work outside the lock so other things can
            // happen (for example, sample based reads can be cancelled)
            try
            {
                // m_data is set to the caller's buffer here. The read below takes it by ref, so
                // afterwards m_data may be a different array if the reallocation policy required
                // one.
                m_data = foo as byte[,];
                // Both ref arguments are fields, so the reader's results land directly where End
                // reads them.
                m_reader.ReadMultiSamplePortByte(m_samplesPerChannel, ref m_data, m_policy, ref m_actualNumberOfSamplesPerChannelRead);
                // We are done so end the async operation
                AsyncOpDone();
            }
            catch (Exception exception)
            {
                // There was a problem so we need to stop the task
                AsyncOpDone(exception);
            }
        }

        /// <summary>
        /// After waiting and rethrowing, copies out the actual count read. That count can be
        /// smaller than m_samplesPerChannel, so the caller should use it and not assume the whole
        /// buffer is valid. The returned array may not be the one passed in.
        /// </summary>
        internal byte[,] End(ref int actualNumberOfSamplesPerChannelRead)
        {
            // Ensure that the work item is complete
            Wait();

            // Throw any exceptions
            ThrowAsyncException();

            actualNumberOfSamplesPerChannelRead = m_actualNumberOfSamplesPerChannelRead;

            return m_data;
        }
    }

    /// <summary>
    /// Buffer-reusing multi-sample UInt16 read, with the same ref-buffer and actual-count contract
    /// as the byte form.
    /// </summary>
    internal class DigitalMultiChannelMemoryOptimizedReadMultiSamplePortUInt16AsyncResult : DaqAsyncResult
    {
        private UInt16[,] m_data;
        private int m_samplesPerChannel;
        private DigitalMultiChannelReaderImpl m_reader;
        private int m_actualNumberOfSamplesPerChannelRead;
        private ReallocationPolicy m_policy;

        internal DigitalMultiChannelMemoryOptimizedReadMultiSamplePortUInt16AsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalMultiChannelReaderImpl reader, int samplesPerChannel,
            AsyncCallback callback, object state, UInt16[,] data, ReallocationPolicy policy)
            : base(synchronizeCallbacks, task, callback, state)
        {
            m_samplesPerChannel = samplesPerChannel;
            m_reader = reader;
            m_policy = policy;

            ThreadPool.QueueUserWorkItem(SampleBasedReadWorkItem, data);
        }

        internal void SampleBasedReadWorkItem(object foo)
        {
            // Do all the acquisition work outside the lock so other things can
            // happen (for example, sample based reads can be cancelled)
            try
            {
                // The caller's buffer is taken from the state object; the ref read below may swap
                // it for a reallocated array.
                m_data = foo as UInt16[,];
                m_reader.ReadMultiSamplePortUInt16(m_samplesPerChannel, ref m_data, m_policy, ref m_actualNumberOfSamplesPerChannelRead);
                // We are done so end the async operation
                AsyncOpDone();
            }
            catch (Exception exception)
            {
                // There was a problem so we need to stop the task
                AsyncOpDone(exception);
            }
        }

        /// <summary>
        /// Returns the buffer that may have been reallocated, and sets the caller's count to the
        /// number of samples actually read per channel.
        /// </summary>
        internal UInt16[,] End(ref int actualNumberOfSamplesPerChannelRead)
        {
            // Ensure that the work item is complete
            Wait();

            // Throw any exceptions
            ThrowAsyncException();

            actualNumberOfSamplesPerChannelRead = m_actualNumberOfSamplesPerChannelRead;

            return m_data;
        }
    }

    /// <summary>
    /// Buffer-reusing multi-sample Int32 read, with the same ref-buffer and actual-count contract
    /// as the byte form.
    /// </summary>
    internal class DigitalMultiChannelMemoryOptimizedReadMultiSamplePortInt32AsyncResult : DaqAsyncResult
    {
        private Int32[,] m_data;
        private int m_samplesPerChannel;
        private DigitalMultiChannelReaderImpl m_reader;
        private int m_actualNumberOfSamplesPerChannelRead;
        private ReallocationPolicy m_policy;

        internal DigitalMultiChannelMemoryOptimizedReadMultiSamplePortInt32AsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalMultiChannelReaderImpl reader, int samplesPerChannel,
            AsyncCallback callback, object state, Int32[,] data, ReallocationPolicy policy)
            : base(synchronizeCallbacks, task, callback, state)
        {
            m_samplesPerChannel = samplesPerChannel;
            m_reader = reader;
            m_policy = policy;

            ThreadPool.QueueUserWorkItem(SampleBasedReadWorkItem, data);

        }

        internal void SampleBasedReadWorkItem(object foo)
        {
            // Do all the acquisition work outside the lock so other things can
            // happen (for example, sample based reads can be cancelled)
            try
            {
                // The caller's buffer is taken from the state object; the ref read below may swap
                // it for a reallocated array.
                m_data = foo as Int32[,];
                m_reader.ReadMultiSamplePortInt32(m_samplesPerChannel, ref m_data, m_policy, ref m_actualNumberOfSamplesPerChannelRead);
                // We are done so end the async operation
                AsyncOpDone();
            }
            catch (Exception exception)
            {
                // There was a problem so we need to stop the task
                AsyncOpDone(exception);
            }
        }

        /// <summary>
        /// Returns the buffer that may have been reallocated, and sets the caller's count to the
        /// number of samples actually read per channel.
        /// </summary>
        internal Int32[,] End(ref int actualNumberOfSamplesPerChannelRead)
        {
            // Ensure that the work item is complete
            Wait();

            // Throw any exceptions
            ThrowAsyncException();

            actualNumberOfSamplesPerChannelRead = m_actualNumberOfSamplesPerChannelRead;

            return m_data;
        }
    }


    /// <summary>
    /// Buffer-reusing multi-sample UInt32 read, with the same ref-buffer and actual-count contract
    /// as the byte form.
    /// </summary>
    internal class DigitalMultiChannelMemoryOptimizedReadMultiSamplePortUInt32AsyncResult : DaqAsyncResult
    {
        private UInt32[,] m_data;
        private int m_samplesPerChannel;
        private DigitalMultiChannelReaderImpl m_reader;
        private int m_actualNumberOfSamplesPerChannelRead;
        private ReallocationPolicy m_policy;

        internal DigitalMultiChannelMemoryOptimizedReadMultiSamplePortUInt32AsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalMultiChannelReaderImpl reader, int samplesPerChannel,
            AsyncCallback callback, object state, UInt32[,] data, ReallocationPolicy policy)
            : base(synchronizeCallbacks, task, callback, state)
        {
            m_samplesPerChannel = samplesPerChannel;
            m_reader = reader;
            m_policy = policy;

            ThreadPool.QueueUserWorkItem(SampleBasedReadWorkItem, data);
        }

        internal void SampleBasedReadWorkItem(object foo)
        {
            // Do all the acquisition work outside the lock so other things can
            // happen (for example, sample based reads can be cancelled)
            try
            {
                // The caller's buffer is taken from the state object; the ref read below may swap
                // it for a reallocated array.
                m_data = foo as UInt32[,];
                m_reader.ReadMultiSamplePortUInt32(m_samplesPerChannel, ref m_data, m_policy, ref m_actualNumberOfSamplesPerChannelRead);
                // We are done so end the async operation
                AsyncOpDone();
            }
            catch (Exception exception)
            {
                // There was a problem so we need to stop the task
                AsyncOpDone(exception);
            }
        }

        /// <summary>
        /// Returns the buffer that may have been reallocated, and sets the caller's count to the
        /// number of samples actually read per channel.
        /// </summary>
        internal UInt32[,] End(ref int actualNumberOfSamplesPerChannelRead)
        {
            // Ensure that the work item is complete
            Wait();

            // Throw any exceptions
            ThrowAsyncException();

            actualNumberOfSamplesPerChannelRead = m_actualNumberOfSamplesPerChannelRead;

            return m_data;
        }
    }
}
