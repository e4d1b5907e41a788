/*
 * Runs one ReadInt16Power call of an AnalogUnscaledReaderImpl on a thread-pool thread and keeps
 * its result for End. WorkItem stores the array, or catches the exception, and signals completion
 * through AsyncOpDone. End waits for that signal and then calls ThrowAsyncException before
 * returning the array.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Internal
{  
    internal class AnalogUnscaledInt16PowerReadAsyncResult: DaqAsyncResult
    {
        internal AnalogUnscaledInt16PowerReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, AnalogUnscaledReaderImpl reader, int samplesPerChannel, AsyncCallback callback, object state)
            : base(synchronizeCallbacks, task, callback, state)
        {
            m_reader = reader;
            m_samplesPerChannel = samplesPerChannel;
            // The reader and count are stored before queueing because the queued WorkItem may
            // start before this constructor returns.
            ThreadPool.QueueUserWorkItem(WorkItem);
        }
         
        internal void WorkItem(System.Object stateObject)
        {
            try
            {
                m_data = m_reader.ReadInt16Power(m_samplesPerChannel);
                AsyncOpDone();
            }
            catch(Exception ex)
            {
                AsyncOpDone(ex);
            }
        }
        
        internal AIUnscaledPowerMeasurement[,] End()
        {
            Wait();
            ThrowAsyncException();
            return m_data;
        }
        
        AnalogUnscaledReaderImpl m_reader;
        int m_samplesPerChannel;
        AIUnscaledPowerMeasurement[,] m_data;
    }
}
