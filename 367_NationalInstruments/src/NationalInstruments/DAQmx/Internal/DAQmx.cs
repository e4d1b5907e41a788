/*
 * Runs multi-channel digital writes in the background. Each of the four classes takes a writer, an
 * auto-start flag and a block of data: a two-dimensional UInt16, Int32 or UInt32 array, or a
 * DigitalWaveform array. Its constructor stores these and queues its own WorkItem on the .NET
 * thread pool. WorkItem passes the stored flag and data to the writer, then calls AsyncOpDone on
 * the DaqAsyncWriteResult base, passing the caught exception if the write threw. End calls the
 * base's Wait and ThrowAsyncException before returning m_writeResult, and the classes differ only
 * in data type and in which writer method they call.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Windows.Forms;
using NationalInstruments;
using NationalInstruments.Restricted;
using System.Threading;
using System.Xml.Schema;
using System.Security;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Internal;
namespace NationalInstruments.DAQmx.Internal 
{
    #region Digital Multi Channel Write Async Operation
    internal class DigitalMultiChannelMultiSamplePortUInt16WriteAsyncResult : DaqAsyncWriteResult
    {
        internal DigitalMultiChannelMultiSamplePortUInt16WriteAsyncResult(bool synchronizeCallbacks, Task task, DigitalMultiChannelWriterImpl writer, bool autoStart, UInt16[,] data, AsyncCallback callback, Object state)
            :base(synchronizeCallbacks, task, callback, state)
        {
            // The fields are assigned before the work item is queued because the pool thread may
            // start WorkItem at once, and it reads them.
            m_autoStart = autoStart;
            m_data = data;
            m_writer = writer;

            // The constructor returns as soon as the item is queued, so the caller can hold this
            // result object before the write has begun.
            ThreadPool.QueueUserWorkItem (new WaitCallback(WorkItem));
        }


        /// <summary>
        /// stateInfo is null because the item is queued without a state object, so the stored
        /// fields carry everything the write needs.
        /// </summary>
        internal void WorkItem (Object stateInfo)
        {
            try
            {
                m_writer.WriteMultiSamplePort(m_autoStart, m_data);
                AsyncOpDone();
            }
            catch (Exception e)
            {
                // Catching every exception keeps it off the pool thread, where an unhandled
                // exception would end the process, and hands it to the base through AsyncOpDone(e)
                // instead.
                AsyncOpDone(e);
            }
        }


        internal override int End ()
        {
            Wait ();
            ThrowAsyncException ();

            return m_writeResult;
        }


        private bool m_autoStart;
        /// <summary>
        /// Only the array reference is stored, not a copy, so changes the caller makes before the
        /// pool thread runs the write are seen by the write.
        /// </summary>
        private UInt16[,] m_data;
        private int m_writeResult;
        private DigitalMultiChannelWriterImpl m_writer;
    }
    internal class DigitalMultiChannelMultiSamplePortInt32WriteAsyncResult : DaqAsyncWriteResult
    {
        internal DigitalMultiChannelMultiSamplePortInt32WriteAsyncResult(bool synchronizeCallbacks, Task task, DigitalMultiChannelWriterImpl writer, bool autoStart, Int32[,] data, AsyncCallback callback, Object state)
            :base(synchronizeCallbacks, task, callback, state)
        {
            m_autoStart = autoStart;
            m_data = data;
            m_writer = writer;

            ThreadPool.QueueUserWorkItem (new WaitCallback(WorkItem));
        }


        internal void WorkItem (Object stateInfo)
        {
            try
            {
                // Same flow as the UInt16 class, and the Int32[,] element type picks the matching
                // WriteMultiSamplePort overload.
                m_writer.WriteMultiSamplePort(m_autoStart, m_data);
                AsyncOpDone();
            }
            catch (Exception e)
            {
                AsyncOpDone(e);
            }
        }


        internal override int End ()
        {
            Wait ();
            ThrowAsyncException ();

            return m_writeResult;
        }


        private bool m_autoStart;
        private Int32[,] m_data;
        private int m_writeResult;
        private DigitalMultiChannelWriterImpl m_writer;
    }
    internal class DigitalMultiChannelMultiSamplePortUInt32WriteAsyncResult : DaqAsyncWriteResult
    {
        internal DigitalMultiChannelMultiSamplePortUInt32WriteAsyncResult(bool synchronizeCallbacks, Task task, DigitalMultiChannelWriterImpl writer, bool autoStart, UInt32[,] data, AsyncCallback callback, Object state)
            :base(synchronizeCallbacks, task, callback, state)
        {
            m_autoStart = autoStart;
            m_data = data;
            m_writer = writer;

            ThreadPool.QueueUserWorkItem (new WaitCallback(WorkItem));
        }


        internal void WorkItem (Object stateInfo)
        {
            try
            {
                // The UInt32[,] element type picks the UInt32 overload of WriteMultiSamplePort,
                // and everything else matches the other port-array classes.
                m_writer.WriteMultiSamplePort(m_autoStart, m_data);
                AsyncOpDone();
            }
            catch (Exception e)
            {
                AsyncOpDone(e);
            }
        }


        internal override int End ()
        {
            Wait ();
            ThrowAsyncException ();

            return m_writeResult;
        }


        private bool m_autoStart;
        private UInt32[,] m_data;
        private int m_writeResult;
        private DigitalMultiChannelWriterImpl m_writer;
    }
    internal class DigitalMultiChannelWaveformWriteAsyncResult : DaqAsyncWriteResult
    {
        internal DigitalMultiChannelWaveformWriteAsyncResult(bool synchronizeCallbacks, Task task, DigitalMultiChannelWriterImpl writer, bool autoStart, DigitalWaveform[] data, AsyncCallback callback, Object state)
            :base(synchronizeCallbacks, task, callback, state)
        {
            m_autoStart = autoStart;
            m_data = data;
            m_writer = writer;

            ThreadPool.QueueUserWorkItem (new WaitCallback(WorkItem));
        }


        internal void WorkItem (Object stateInfo)
        {
            try
            {
                // Waveform data goes through WriteWaveform rather than WriteMultiSamplePort, with
                // the same completion reporting as the port-array classes.
                m_writer.WriteWaveform(m_autoStart, m_data);
                AsyncOpDone();
            }
            catch (Exception e)
            {
                AsyncOpDone(e);
            }
        }


        internal override int End ()
        {
            Wait ();
            ThrowAsyncException ();

            return m_writeResult;
        }


        private bool m_autoStart;
        /// <summary>
        /// As with the port arrays, the waveform array reference is kept as given, so the caller
        /// should leave it unchanged until End returns.
        /// </summary>
        private DigitalWaveform[] m_data;
        private int m_writeResult;
        private DigitalMultiChannelWriterImpl m_writer;
    }
    #endregion
}
