/*
 * Performs one Write of a UInt16 array through an AnalogUnscaledWriterImpl on a thread-pool thread
 * queued by the constructor. The array is held by reference until WorkItem writes it. Exceptions
 * are caught and given to AsyncOpDone. End blocks in Wait and then calls ThrowAsyncException, so a
 * write that failed on the pool thread is handled when End is called.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace NationalInstruments.DAQmx.Internal
{  
    internal class AnalogUnscaledUInt16WriteAsyncResult: DaqAsyncWriteResult
    {
        internal AnalogUnscaledUInt16WriteAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, AnalogUnscaledWriterImpl writer,   [MarshalAs(UnmanagedType.U1)] bool autoStart,
            UInt16[,] data, AsyncCallback callback, object state)
            : base(synchronizeCallbacks, task, callback, state)
        {
            m_autoStart = autoStart;
            m_data = data;
            m_writer = writer;
            // Queued after every field is stored, because WorkItem may run at once.
            ThreadPool.QueueUserWorkItem(WorkItem);
        }
         
        internal void WorkItem(System.Object stateObject)
        {
            try
            {
                m_writer.Write(m_autoStart, m_data);
                AsyncOpDone();
            }
            catch(Exception ex)
            {
                AsyncOpDone(ex);
            }
        }
        
        internal override int End()
        {
            Wait();
            ThrowAsyncException();
            return m_writeResult;
        }
        
        AnalogUnscaledWriterImpl m_writer;
        UInt16[,] m_data;
        int m_writeResult;
        bool m_autoStart;
    }
}
