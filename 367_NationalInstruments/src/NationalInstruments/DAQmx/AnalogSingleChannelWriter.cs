/*
 * Provides blocking and Begin/End asynchronous writes to one analog channel from a single double,
 * a double array or an AnalogWaveform<TData>. Every write is forwarded to an
 * IAnalogSingleChannelWriter that the constructor gets from the DaqStream. All three Begin methods
 * finish through the one EndWrite, and autoStart passes through unchanged with the data.
 */
namespace NationalInstruments.DAQmx
{
    using NationalInstruments;
    using NationalInstruments.DAQmx.Internal;
    using NationalInstruments.Restricted;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    public class AnalogSingleChannelWriter : MarshalByRefObject, ISynchronizeCallbacks, ISupportSynchronizationContext
    {
        private IAnalogSingleChannelWriter m_pImpl;

        public AnalogSingleChannelWriter(DaqStream stream)
        {
            // The argument 4 equals AnalogSingleChannelWriterImpl.Id. The cast throws
            // InvalidCastException if the returned service is of another type.
            this.m_pImpl = (IAnalogSingleChannelWriter) stream.GetService(4);
        }

        /// <summary>
        /// Unlike the reader's methods, the Begin, End and Write methods here are not virtual, so
        /// subclasses cannot override them.
        /// </summary>
        public IAsyncResult BeginWriteMultiSample([MarshalAs(UnmanagedType.I1)] bool autoStart, double[] data, AsyncCallback callback, object state)
        {
            return this.m_pImpl.BeginWriteMultiSample(autoStart, data, callback, state);
        }

        public IAsyncResult BeginWriteSingleSample([MarshalAs(UnmanagedType.I1)] bool autoStart, double data, AsyncCallback callback, object state)
        {
            return this.m_pImpl.BeginWriteSingleSample(autoStart, data, callback, state);
        }

        public IAsyncResult BeginWriteWaveform<TData>([MarshalAs(UnmanagedType.I1)] bool autoStart, AnalogWaveform<TData> data, AsyncCallback callback, object state)
        {
            return this.m_pImpl.BeginWriteWaveformGeneric<TData>(autoStart, data, callback, state);
        }

        /// <summary>
        /// Serves results from all three Begin methods. It returns nothing, so the caller sees
        /// completion only as this call returning or throwing.
        /// </summary>
        public void EndWrite(IAsyncResult asyncResult)
        {
            this.m_pImpl.EndWrite(asyncResult);
        }

        public void WriteMultiSample([MarshalAs(UnmanagedType.I1)] bool autoStart, double[] data)
        {
            this.m_pImpl.WriteMultiSample(autoStart, data);
        }

        public void WriteSingleSample([MarshalAs(UnmanagedType.I1)] bool autoStart, double data)
        {
            this.m_pImpl.WriteSingleSample(autoStart, data);
        }

        public void WriteWaveform<TData>([MarshalAs(UnmanagedType.I1)] bool autoStart, AnalogWaveform<TData> data)
        {
            this.m_pImpl.WriteWaveformGeneric<TData>(autoStart, data);
        }

        /// <summary>
        /// The getter always returns null and the setter ignores the value assigned.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Obsolete("Use SynchronizeCallbacks to specify that the object marshals callbacks across threads appropriately.")]
        public virtual ISynchronizeInvoke SynchronizingObject
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Forwarded to the implementation. AnalogSingleChannelWriterImpl starts this flag at true
        /// and reads it each time a Begin call builds its result.
        /// </summary>
        public virtual bool SynchronizeCallbacks
        {
            get
            {
                return this.m_pImpl.SynchronizeCallbacks;
            }
            set
            {
                this.m_pImpl.SynchronizeCallbacks = value;
            }
        }

        public override string ToString()
        {
            return base.GetType().Name;
        }
    }
}
