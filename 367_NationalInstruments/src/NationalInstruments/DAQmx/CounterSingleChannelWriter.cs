using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using NationalInstruments;
using NationalInstruments.Restricted;
#pragma warning disable 1591

namespace NationalInstruments.DAQmx
{
    /// <summary>Used to attach a counter output single channel to a stream and write samples to it.</summary> 
    public class CounterSingleChannelWriter : MarshalByRefObject, ISynchronizeCallbacks, ISupportSynchronizationContext
    {
        /// <summary>
        /// Every public member forwards to this object. It is obtained once, from the stream, and
        /// is never replaced afterwards.
        /// </summary>
        NationalInstruments.Restricted.ICounterSingleChannelWriter m_pImpl;   

        /// <summary>Initializes a new instance of the <see cref="NationalInstruments.DAQmx.CounterSingleChannelWriter"/> class with a <see cref="DaqStream"/> object.</summary> 
        public CounterSingleChannelWriter(DaqStream stream)
        {
              // The stream supplies the implementation through GetService. The cast throws
              // InvalidCastException if the returned service does not implement the expected
              // interface.
              m_pImpl = (NationalInstruments.Restricted.ICounterSingleChannelWriter)stream.GetService(NationalInstruments.DAQmx.Internal.CounterSingleChannelWriterImpl.Id);
        }

        //Synchronous Operations

        /// <summary>Writes a single sample to the counter channel as ticks.</summary>
        /// <param name="autoStart">Specifies whether or not this write begins the task if it is not already running.</param>
        /// <param name="data">Specifies a low time, high time, and initial delay time in units of ticks to write to the counter channel.</param>
        public void WriteSingleSample(
            [MarshalAs(UnmanagedType.U1)] 
            bool autoStart,
            CODataTicks data)
        {
            // Ticks sample. No conversion happens in this class. It is forwarded as given.
            m_pImpl.WriteSingleSample(autoStart, data);
        }

        /// <summary>Writes a single sample to the counter channel as time, which the method converts to ticks using the following equation: SCALED (TIME)=TICKS.</summary>
        /// <param name="autoStart">Specifies whether or not this write begins the task if it is not already running.</param>
        /// <param name="data">Specifies a low time and high time in seconds to write to the counter channel.</param>
        public void WriteSingleSample(
            [MarshalAs(UnmanagedType.U1)] 
            bool autoStart,
            CODataTime data)
        {
            // Time sample, forwarded unchanged. Conversion to ticks is not done here.
            m_pImpl.WriteSingleSample(autoStart, data);
        }

        /// <summary>Writes a single sample to the counter channel as frequency, which the method converts to ticks using the following equation: SCALED (FREQUENCY)=TICKS.</summary>
        /// <param name="autoStart">Specifies whether or not this write begins the task if it is not already running.</param>
        /// <param name="data">Specifies a frequency in Hz, a duty cycle as a percentage of time the pulse is high, and an initial delay value in seconds to write to the counter channel.</param>
        public void WriteSingleSample(
            [MarshalAs(UnmanagedType.U1)] 
            bool autoStart,
            CODataFrequency data)
        {
            // Frequency sample, forwarded unchanged. Conversion to ticks is not done here.
            m_pImpl.WriteSingleSample(autoStart, data);
        }

        // Overloaded Multi-Sample Write Methods

        /// <summary>Writes multiple samples to the counter output channel as ticks.</summary>
        /// <param name="autoStart">Specifies whether or not this write begins the task if it is not already running.</param>
        /// <param name="data">Specifies a low time, high time, and an initial delay time in units of ticks to write to the counter channel.</param>
         public void WriteMultiSample(
            [MarshalAs(UnmanagedType.U1)] 
            bool autoStart,
            CODataTicks[] data)
        {
            // The array is passed by reference to the implementation. How an empty or null array
            // is handled is decided there, not in this class.
            m_pImpl.WriteMultiSample(autoStart, data);
        }

        /// <summary>Writes multiple samples to the counter output channel as time which the method converts to ticks using the following equation: SCALED (TIME)=TICKS.</summary>
        /// <param name="autoStart">Specifies whether or not this write begins the task if it is not already running.</param>
        /// <param name="data">Specifies a low time and high time in seconds to write to the counter channel.</param>
        public void WriteMultiSample(
            [MarshalAs(UnmanagedType.U1)] 
            bool autoStart,
            CODataTime[] data)
        {
            // Time array, forwarded without copying.
            m_pImpl.WriteMultiSample(autoStart, data);
        }

        /// <summary>Writes multiple samples to the counter output channel as frequency, which the method converts to ticks using the following equation: SCALED (FREQUENCY)=TICKS.</summary>
        /// <param name="autoStart">Specifies whether or not this write begins the task if it is not already running.</param>
        /// <param name="data">Specifies a frequency in Hz, a duty cycle as a percentage of time the pulse is high, and an initial delay value in seconds to write to the counter channel.</param>
        public void WriteMultiSample(
            [MarshalAs(UnmanagedType.U1)] 
            bool autoStart,
            CODataFrequency[] data)
        {
            // Frequency array, forwarded without copying.
            m_pImpl.WriteMultiSample(autoStart, data);
        }

        //Asynchronous Operations

        // CounterSingleChannel Asynchronous Write Methods

        /// <summary>Writes a single sample to the channel as ticks.</summary>
        /// <param name="autoStart">Specifies whether or not this write begins the task if it is not already running.</param>
        /// <param name="data">Specifies a low time, high time, and initial delay time in units of ticks to write to the channel.</param>
        /// <param name="callback">Specifies which method to call when the asynchronous write operation completes.</param>
        /// <param name="state">A user-defined object to pass to the callback procedure when the asynchronous write operation completes.</param>
        public System.IAsyncResult BeginWriteSingleSample(
            [MarshalAs(UnmanagedType.U1)] 
            bool autoStart,
            CODataTicks data,
            AsyncCallback callback,
            object state)
        {
            // Returns the implementation's IAsyncResult unchanged. Pass this same object to
            // EndWrite on this writer.
            return m_pImpl.BeginWriteSingleSample( autoStart, data, callback, state);
        }

        /// <summary>Writes a single sample to the channel as time, which the method converts to ticks using the following equation: SCALED (TIME)=TICKS.</summary>
        /// <param name="autoStart">Specifies whether or not this write begins the task if it is not already running.</param>
        /// <param name="data">Specifies a low time and high time in seconds to write to the channel.</param>
        /// <param name="callback">Specifies which method to call when the asynchronous write operation completes.</param>
        /// <param name="state">A user-defined object to pass to the callback procedure when the asynchronous write operation completes.</param>
        public System.IAsyncResult BeginWriteSingleSample(
            [MarshalAs(UnmanagedType.U1)] 
            bool autoStart,
            CODataTime data,
            AsyncCallback callback,
            object state)
        {
            // Single time sample, started in the background by the implementation.
            return m_pImpl.BeginWriteSingleSample( autoStart, data, callback, state);
        }

        /// <summary>Writes a single sample to the channel as frequency, which the method converts to ticks using the following equation: SCALED (FREQUENCY)=TICKS.</summary>
        /// <param name="autoStart">Specifies whether or not this write begins the task if it is not already running.</param>
        /// <param name="data">Specifies a frequency in Hz, a duty cycle as a percentage of time the pulse is high, and an initial delay value in seconds to write to the channel.</param>
        /// <param name="callback">Specifies which method to call when the asynchronous write operation completes.</param>
        /// <param name="state">A user-defined object to pass to the callback procedure when the asynchronous write operation completes.</param>
        public System.IAsyncResult BeginWriteSingleSample(
            [MarshalAs(UnmanagedType.U1)] 
            bool autoStart,
            CODataFrequency data,
            AsyncCallback callback,
            object state)
        {
            // Single frequency sample, started in the background by the implementation.
            return m_pImpl.BeginWriteSingleSample( autoStart, data, callback, state);
        }

        // Overloaded Asynchronous Multi-Sample Write Methods

        /// <summary>Writes multiple samples to the channel as ticks.</summary>
        /// <param name="autoStart">Specifies whether or not this write begins the task if it is not already running.</param>
        /// <param name="data">Specifies a low time, high time, and an initial delay time in units of ticks to write to the channel.</param>
        /// <param name="callback">Specifies which method to call when the asynchronous write operation completes.</param>
        /// <param name="state">A user-defined object to pass to the callback procedure when the asynchronous write operation completes.</param>
        public System.IAsyncResult BeginWriteMultiSample(
            [MarshalAs(UnmanagedType.U1)] 
            bool autoStart,
            CODataTicks[] data,
            AsyncCallback callback,
            object state)
        {
            // The array is not copied here, so it should stay unchanged until EndWrite returns.
            return m_pImpl.BeginWriteMultiSample( autoStart, data, callback, state);
        }

        /// <summary>Writes multiple samples to the channel as time which the method converts to ticks using the following equation: SCALED (TIME)=TICKS.</summary>
        /// <param name="autoStart">Specifies whether or not this write begins the task if it is not already running.</param>
        /// <param name="data">Specifies a low time and high time in seconds to write to the channel.</param>
        /// <param name="callback">Specifies which method to call when the asynchronous write operation completes.</param>
        /// <param name="state">A user-defined object to pass to the callback procedure when the asynchronous write operation completes.</param>
        public System.IAsyncResult BeginWriteMultiSample(
            [MarshalAs(UnmanagedType.U1)] 
            bool autoStart,
            CODataTime[] data,
            AsyncCallback callback,
            object state)
        {
            // Time array, handed to the implementation as is.
            return m_pImpl.BeginWriteMultiSample( autoStart, data, callback, state);
        }

        /// <summary>Writes multiple samples to the channel as frequency, which the method converts to ticks using the following equation: SCALED (FREQUENCY)=TICKS.</summary>
        /// <param name="autoStart">Specifies whether or not this write begins the task if it is not already running.</param>
        /// <param name="data">Specifies a frequency in Hz, a duty cycle as a percentage of time the pulse is high, and an initial delay value in seconds to write to the channel.</param>
        /// <param name="callback">Specifies which method to call when the asynchronous write operation completes.</param>
        /// <param name="state">A user-defined object to pass to the callback procedure when the asynchronous write operation completes.</param>
        public System.IAsyncResult BeginWriteMultiSample(
            [MarshalAs(UnmanagedType.U1)] 
            bool autoStart,
            CODataFrequency[] data,
            AsyncCallback callback,
            object state)
        {
            // Frequency array, handed to the implementation as is.
            return m_pImpl.BeginWriteMultiSample( autoStart, data, callback, state);
        }

        /// <summary>Completes an asynchronous write operation.</summary>
        /// <param name="asyncResult">References the asynchronous write operation to complete.</param>
        public void EndWrite( System.IAsyncResult asyncResult)
        {
            // Any error raised by the background write surfaces from this call. Call it once for
            // each Begin call.
            m_pImpl.EndWrite(asyncResult);
        }

        /// <summary>Gets or sets the ISynchronizeInvoke object.</summary>
        [Obsolete("Use SynchronizeCallbacks to specify that the object marshals callbacks across threads appropriately.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual ISynchronizeInvoke SynchronizingObject
        {
            // Always returns null, whatever was assigned. This property is kept only so existing
            // code still compiles.
            get { return null;}
            // The value is discarded. Callback marshaling is controlled only by
            // SynchronizeCallbacks.
            set {    }
        }

        /// <summary>Gets or sets a value indicating whether the object marshals callbacks across threads appropriately.</summary>
        public virtual  bool SynchronizeCallbacks
        {
            // Reads the implementation's setting directly, so the value can never drift out of
            // step with it.
            [return: MarshalAs(UnmanagedType.U1)]
            get{  return m_pImpl.SynchronizeCallbacks; }
            // The setting is stored in the implementation and marshaled as a one-byte bool.
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_pImpl.SynchronizeCallbacks = value;}
        }
        /// <summary>Returns a <see cref="System.String"/> that represents the current <see cref="System.Object"/>.</summary>
        /// <returns>A <see cref="System.String"/> that represents the current <see cref="System.Object"/>.</returns>
        public override string ToString()
        {
            // Reports the type name only, not channel or task details.
            return this.GetType().Name;
        }
#pragma warning restore 1591
    }
    #pragma warning restore 1591
}
