/*
 * Runs one ReadUInt16 call of an AnalogUnscaledReaderImpl on a thread-pool thread that the
 * constructor queues at once. WorkItem catches any exception and passes it to AsyncOpDone instead
 * of letting it escape the pool thread. End waits for completion, calls ThrowAsyncException, and
 * then returns the array.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace NationalInstruments.DAQmx.Internal
{  
    internal class AnalogUnscaledUInt16ReadAsyncResult: DaqAsyncResult
    {
        internal AnalogUnscaledUInt16ReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, AnalogUnscaledReaderImpl reader, int samplesPerChannel, AsyncCallback callback, object state)
            : base(synchronizeCallbacks, task, callback, state)
        {
            m_reader = reader;
            m_samplesPerChannel = samplesPerChannel;
            // WorkItem reads the fields set just above, so they must be assigned before this call.
            ThreadPool.QueueUserWorkItem(WorkItem);
        }
         
        internal void WorkItem(System.Object stateObject)
        {
            try
            {
                m_data = m_reader.ReadUInt16(m_samplesPerChannel);
                AsyncOpDone();
            }
            catch(Exception ex)
            {
                AsyncOpDone(ex);
            }
        }
        
        internal UInt16[,] End()
        {
            Wait();
            ThrowAsyncException();
            return m_data;
        }
        
        AnalogUnscaledReaderImpl m_reader;
        int m_samplesPerChannel;
        UInt16[,] m_data;
    }
}
