/*
 * Runs counter-output multi-sample writes on a thread-pool thread, so a caller can start a write
 * and collect its outcome later. Each of the three classes handles one sample type (frequency,
 * time or ticks), and all follow the same pattern. The constructor stores the arguments and queues
 * WorkItem. WorkItem calls the writer's synchronous WriteMultiSample and reports completion
 * through the base class. End blocks until that report and surfaces any captured exception.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using NationalInstruments;
#pragma warning disable 1591

namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Carries one asynchronous write of frequency samples from the constructor, through WorkItem,
    /// to End.
    /// </summary>
    internal class CounterSingleChannelMultiFrequencyWriteAsyncResult : DaqAsyncWriteResult
    {
        bool                    m_autoStart;
        CODataFrequency[]           m_data;
        int                     m_writeResult;
        CounterSingleChannelWriterImpl        m_writer;

        /// <summary>
        /// The base constructor runs before the work item is queued, so the callback, state and
        /// task are in place before the worker can finish.
        /// </summary>
        internal CounterSingleChannelMultiFrequencyWriteAsyncResult(
            [MarshalAs(UnmanagedType.U1)] 
             bool synchronizeCallbacks,
             Task            task,
             CounterSingleChannelWriterImpl    writer,
             [MarshalAs(UnmanagedType.U1)] 
             bool            autoStart,
             CODataFrequency[]   data,
             AsyncCallback   callback,
             object state        )
            : base(synchronizeCallbacks, task, callback, state)
        {
            // These fields are assigned before queuing because WorkItem may start on another
            // thread as soon as it is queued, and it reads them.
            m_autoStart = autoStart;
            // Only the array reference is kept, so changes the caller makes to the array before
            // the worker reads it reach the write.
            m_data = data;
            m_writer = writer;
            // kick off async write work
            ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
        }

        internal void WorkItem(Object dummy)
        {
            try
            {
                // The write runs on the pool thread, not the caller's, so a long write does not
                // block the thread that started it.
                m_writer.WriteMultiSample( m_autoStart, m_data);
                // kickoff callbacks
                AsyncOpDone();
            }
            catch (Exception ex)
            {
                // Catching every exception keeps it from escaping on the pool thread, where it
                // would go unhandled, and hands it to the base class so End can rethrow it on the
                // calling thread.
                AsyncOpDone(ex);    // capture any thrown exception
            }
        }

        /// <summary>
        /// WorkItem passes failures to AsyncOpDone instead of letting them propagate, so End is
        /// where the caller sees a failed write.
        /// </summary>
        internal override int End()
        {
            // wait for the asynchronous operation to complete
            Wait();

            // re-throw the asynchronous write exception on 
            // the main thread if one occurred
            ThrowAsyncException();

            return m_writeResult;
        }
    }    
    /// <summary>
    /// Same flow as the frequency variant, for an array of time samples.
    /// </summary>
    internal class CounterSingleChannelMultiTimeWriteAsyncResult : DaqAsyncWriteResult
    {
        bool                    m_autoStart;
        CODataTime[]           m_data;
        int                     m_writeResult;
        CounterSingleChannelWriterImpl        m_writer;

        internal CounterSingleChannelMultiTimeWriteAsyncResult(
            [MarshalAs(UnmanagedType.U1)] 
             bool synchronizeCallbacks,
             Task            task,
             CounterSingleChannelWriterImpl    writer,
             [MarshalAs(UnmanagedType.U1)] 
             bool            autoStart,
             CODataTime[]   data,
             AsyncCallback   callback,
             object state        )
            : base(synchronizeCallbacks, task, callback, state)
        {
            m_autoStart = autoStart;
            m_data = data;
            // The writer is set before queuing because WorkItem dereferences it as soon as it
            // runs.
            m_writer = writer;
            // kick off async write work
            ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
        }

        internal void WorkItem(Object dummy)
        {
            try
            {
                m_writer.WriteMultiSample( m_autoStart, m_data);
                // kickoff callbacks
                AsyncOpDone();
            }
            catch (Exception ex)
            {
                AsyncOpDone(ex);    // capture any thrown exception
            }
        }

        internal override int End()
        {
            // wait for the asynchronous operation to complete
            Wait();

            // re-throw the asynchronous write exception on 
            // the main thread if one occurred
            ThrowAsyncException();

            return m_writeResult;
        }
    } 
    /// <summary>
    /// Same flow as the frequency variant, for an array of tick samples.
    /// </summary>
    internal class CounterSingleChannelMultiUInt32TicksWriteAsyncResult : DaqAsyncWriteResult
    {
        bool                    m_autoStart;
        CODataTicks[]           m_data;
        int                     m_writeResult;
        CounterSingleChannelWriterImpl        m_writer;

        internal CounterSingleChannelMultiUInt32TicksWriteAsyncResult(
            [MarshalAs(UnmanagedType.U1)] 
             bool synchronizeCallbacks,
             Task            task,
             CounterSingleChannelWriterImpl    writer,
             [MarshalAs(UnmanagedType.U1)] 
             bool            autoStart,
             CODataTicks[]   data,
             AsyncCallback   callback,
             object state        )
            : base(synchronizeCallbacks, task, callback, state)
        {
            m_autoStart = autoStart;
            m_data = data;
            m_writer = writer;
            // kick off async write work
            ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
        }

        internal void WorkItem(Object dummy)
        {
            try
            {
                m_writer.WriteMultiSample( m_autoStart, m_data);
                // kickoff callbacks
                AsyncOpDone();
            }
            catch (Exception ex)
            {
                // Any exception, including one from the driver call, ends up here and is raised
                // later by End.
                AsyncOpDone(ex);    // capture any thrown exception
            }
        }

        /// <summary>
        /// This blocks the calling thread until WorkItem has reported completion.
        /// </summary>
        internal override int End()
        {
            // wait for the asynchronous operation to complete
            Wait();

            // re-throw the asynchronous write exception on 
            // the main thread if one occurred
            ThrowAsyncException();

            return m_writeResult;
        }
    } 
}
#pragma warning restore 1591
