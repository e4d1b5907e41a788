namespace NationalInstruments.DAQmx
{
    using System;
    using System.Linq;

    using System.ComponentModel;

    using System.Runtime.InteropServices;

    using NationalInstruments;
    using NationalInstruments.Restricted;

    /// <summary>
    /// Writes a single digital sample to a single digital line (a lowest-level digital terminal) or multiple digital ports.
    /// 
    /// </summary>
    public class DigitalSingleChannelWriter : MarshalByRefObject, ISynchronizeCallbacks, ISupportSynchronizationContext
    {
        /// <summary>
        /// Every public member forwards to this object. It is set only in the constructor, tying
        /// the writer to one stream.
        /// </summary>
        private NationalInstruments.Restricted.IDigitalSingleChannelWriter m_pImpl;

        /// <summary>
        /// Constructs an instance of this class with the specified <see cref="NationalInstruments.DAQmx.DaqStream"/>.
        /// 
        /// </summary>
        public DigitalSingleChannelWriter(DaqStream stream)
        {
            // The explicit cast throws InvalidCastException at construction if the service has the
            // wrong type. A null service instead surfaces as NullReferenceException on the first
            // write.
            m_pImpl = (NationalInstruments.Restricted.IDigitalSingleChannelWriter)stream.GetService(NationalInstruments.DAQmx.Internal.DigitalSingleChannelWriterImpl.Id);
        }

        /// <summary>
        /// Writes a single digital sample to a single digital line. 
        /// 
        /// </summary>
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param>
        public void WriteSingleSampleSingleLine([MarshalAs(UnmanagedType.U1)] bool autoStart, [MarshalAs(UnmanagedType.U1)] bool data)
        {
            // With autoStart false and the task not started, starting the task is left to the
            // caller. The implementation decides what a write does in that state.
            m_pImpl.WriteSingleSampleSingleLine(autoStart, data);
        }

        /// <summary>
        /// Writes a single digital sample to multiple digital lines. 
        /// 
        /// </summary>
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param>
        public void WriteSingleSampleMultiLine([MarshalAs(UnmanagedType.U1)] bool autoStart, bool[] data)
        {
            // The array's length should match the number of lines in the channel. This wrapper
            // does not check it.
            m_pImpl.WriteSingleSampleMultiLine(autoStart, data);
        }

        /// <summary>
        /// Writes a single digital sample to ports between 0 and 7.
        /// 
        /// </summary>
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param>
        public void WriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, byte data)
        {
            // The byte width matches ports between 0 and 7. Overload resolution picks the form
            // from the static type of data, so a literal like 5 binds to the int form, not this
            // one.
            m_pImpl.WriteSingleSamplePort(autoStart, data);
        }

        /// <summary>
        /// Writes a single digital sample to ports between 8 and 15.
        /// 
        /// </summary>
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param>
        public void WriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, short data)
        {
            // Signed 16-bit form for ports between 8 and 15.
            m_pImpl.WriteSingleSamplePort(autoStart, data);
        }

        /// <summary>
        /// Writes a single digital sample to ports between 8 and 15.
        /// 
        /// </summary>
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param>
        [CLSCompliant(false)]
        public void WriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, ushort data)
        {
            // Unsigned 16-bit form. It is a separate overload because ushort is not CLS compliant.
            m_pImpl.WriteSingleSamplePort(autoStart, data);
        }

        /// <summary>
        /// Writes a single digital sample to ports greater than 15.
        /// 
        /// </summary>
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param>
        public void WriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, int data)
        {
            // Signed 32-bit form for the widest ports. This is also the overload an untyped
            // integer literal selects.
            m_pImpl.WriteSingleSamplePort(autoStart, data);
        }

        /// <summary>
        /// Writes a single digital sample to ports greater than 15.
        /// 
        /// </summary>
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param>
        [CLSCompliant(false)]
        public void WriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, uint data)
        {
            // Unsigned 32-bit form. It is a separate overload because uint is not CLS compliant.
            m_pImpl.WriteSingleSamplePort(autoStart, data);
        }
        /// <summary>
        /// Writes one or more digital samples to ports between 0 and 7, this method is overloaded.
        /// 
        /// </summary>
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param>
        public void WriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, byte[] data)
        {
            // Each element is one sample, and the array length is the sample count. An empty array
            // goes to the implementation unchecked.
            m_pImpl.WriteMultiSamplePort(autoStart, data);
        }

        /// <summary>
        /// Writes one or more digital samples to ports between 8 and 15, this method is overloaded.
        /// 
        /// </summary>
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param>
        public void WriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, short[] data)
        {
            // Each element is a 16-bit signed sample.
            m_pImpl.WriteMultiSamplePort(autoStart, data);
        }

        /// <summary>
        /// Writes one or more digital samples to ports between 8 and 15, this method is overloaded.
        /// 
        /// </summary>
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param>
        [CLSCompliant(false)]
        public void WriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, ushort[] data)
        {
            // Each element is a 16-bit unsigned sample.
            m_pImpl.WriteMultiSamplePort(autoStart, data);
        }
        /// <summary>
        /// Writes one or more digital samples to ports greater than 15, this method is overloaded.
        /// 
        /// </summary>
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param>
        public void WriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, int[] data)
        {
            // Each element is a 32-bit signed sample.
            m_pImpl.WriteMultiSamplePort(autoStart, data);
        }

        /// <summary>
        /// Writes one or more digital samples to ports greater than 15, this method is overloaded.
        /// 
        /// </summary>
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param>
        [CLSCompliant(false)]
        public void WriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, uint[] data)
        {
            // Each element is a 32-bit unsigned sample.
            m_pImpl.WriteMultiSamplePort(autoStart, data);
        }

        /// <summary>
        /// Writes a waveform to a task.
        /// 
        /// </summary>
        /// 
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param>
        public void WriteWaveform([MarshalAs(UnmanagedType.U1)] bool autoStart, DigitalWaveform data)
        {
            // The waveform is forwarded whole. Its length and timing are used as the
            // implementation reads them.
            m_pImpl.WriteWaveform(autoStart, data);
        }

        #region Async Methods
        /// <summary>
        /// Writes a single digital sample to a single digital line asynchronously.
        /// 
        /// </summary>
        /// 
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        public IAsyncResult BeginWriteSingleSampleSingleLine([MarshalAs(UnmanagedType.U1)] bool autoStart, [MarshalAs(UnmanagedType.U1)] bool data, AsyncCallback callback, object state)
        {
            // All write Begin methods finish through the one EndWrite, since a write returns no
            // data.
            return m_pImpl.BeginWriteSingleSampleSingleLine(autoStart, data, callback, state);
        }
        
        /// <summary>
        /// Writes a single digital sample to multiple digital lines asynchronously.
        /// 
        /// </summary>
        /// 
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        public IAsyncResult BeginWriteSingleSampleMultiLine([MarshalAs(UnmanagedType.U1)] bool autoStart, bool[] data, AsyncCallback callback, object state)
        {
            // Do not change the array until EndWrite returns, because the operation may still read
            // it.
            return m_pImpl.BeginWriteSingleSampleMultiLine(autoStart, data, callback, state);
        }

        /// <summary>
        /// Writes a single digital sample to ports between 0 and 7 asynchronously.
        /// 
        /// </summary>
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        public IAsyncResult BeginWriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, byte data, AsyncCallback callback, object state)
        {
            // End with EndWrite.
            return m_pImpl.BeginWriteSingleSamplePort(autoStart, data, callback, state);
        }

        /// <summary>
        /// Writes a single digital sample to ports between 8 and 15 asynchronously.
        /// 
        /// </summary>
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        public IAsyncResult BeginWriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, short data, AsyncCallback callback, object state)
        {
            // End with EndWrite.
            return m_pImpl.BeginWriteSingleSamplePort(autoStart, data, callback, state);
        }

        /// <summary>
        /// Writes a single digital sample to ports between 8 and 15 asynchronously.
        /// 
        /// </summary>
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        [CLSCompliant(false)]
        public IAsyncResult BeginWriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, ushort data, AsyncCallback callback, object state)
        {
            // End with EndWrite.
            return m_pImpl.BeginWriteSingleSamplePort(autoStart, data, callback, state);
        }

        /// <summary>
        /// Writes a single digital sample to ports greater than 15 asynchronously.
        /// 
        /// </summary>
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        public IAsyncResult BeginWriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, int data, AsyncCallback callback, object state)
        {
            // End with EndWrite. An untyped integer literal binds to this overload.
            return m_pImpl.BeginWriteSingleSamplePort(autoStart, data, callback, state);
        }

        /// <summary>
        /// Writes a single digital sample to ports greater than 15 asynchronously.
        /// 
        /// </summary>
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        [CLSCompliant(false)]
        public IAsyncResult BeginWriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, uint data, AsyncCallback callback, object state)
        {
            // End with EndWrite.
            return m_pImpl.BeginWriteSingleSamplePort(autoStart, data, callback, state);
        }
        /// <summary>
        /// Writes one or more digital samples to ports between 0 and 7 asynchronously, this method is overloaded.
        /// 
        /// </summary>
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        public IAsyncResult BeginWriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, byte[] data, AsyncCallback callback, object state)
        {
            // Do not change the array until EndWrite returns.
            return m_pImpl.BeginWriteMultiSamplePort(autoStart, data, callback, state);
        }

        /// <summary>
        /// Writes one or more digital samples to ports between 8 and 15 asynchronously, this method is overloaded.
        /// 
        /// </summary>
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        public IAsyncResult BeginWriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, short[] data, AsyncCallback callback, object state)
        {
            // Do not change the array until EndWrite returns.
            return m_pImpl.BeginWriteMultiSamplePort(autoStart, data, callback, state);
        }

        /// <summary>
        /// Writes one or more digital samples to ports between 8 and 15 asynchronously, this method is overloaded.
        /// 
        /// </summary>
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        [CLSCompliant(false)]
        public IAsyncResult BeginWriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, ushort[] data, AsyncCallback callback, object state)
        {
            // Do not change the array until EndWrite returns.
            return m_pImpl.BeginWriteMultiSamplePort(autoStart, data, callback, state);
        }
        /// <summary>
        /// Writes one or more digital samples to ports greater than 15 asynchronously, this method is overloaded.
        /// 
        /// </summary>
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        public IAsyncResult BeginWriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, int[] data, AsyncCallback callback, object state)
        {
            // Do not change the array until EndWrite returns.
            return m_pImpl.BeginWriteMultiSamplePort(autoStart, data, callback, state);
        }

        /// <summary>
        /// Writes one or more digital samples to ports greater than 15 asynchronously, this method is overloaded.
        /// 
        /// </summary>
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        [CLSCompliant(false)]
        public IAsyncResult BeginWriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, uint[] data, AsyncCallback callback, object state)
        {
            // Do not change the array until EndWrite returns.
            return m_pImpl.BeginWriteMultiSamplePort(autoStart, data, callback, state);
        }
        /// <summary>
        /// Writes a waveform to a task asynchronously.
        /// 
        /// </summary>
        /// 
        /// <param name="autoStart">Specifies whether or not this method automatically starts the task if you did not explicitly call the <see cref="NationalInstruments.DAQmx.Task.Start"/> method to start the task. </param><param name="data">Specifies the data to write.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        public IAsyncResult BeginWriteWaveform([MarshalAs(UnmanagedType.U1)] bool autoStart, DigitalWaveform data, AsyncCallback callback, object state)
        {
            // Do not change the waveform until EndWrite returns.
            return m_pImpl.BeginWriteWaveform(autoStart, data, callback, state);
        }

        /// <summary>
        /// Ends the asynchronous digital write operation and waits for it to complete.
        /// 
        /// </summary>
        /// <param name="asyncResult">Represents an asynchronous write operation that might not be completed. </param>
        public void EndWrite(IAsyncResult asyncResult)
        {
            // Accepts the result of any BeginWrite method on this writer. Errors from the write
            // are expected to surface here, not in Begin.
            m_pImpl.EndWrite(asyncResult);
        }
        #endregion

        #region Common boilerplate
        /// <summary>
        /// Represents the synchronizing object to use to marshal event handler calls.
        /// 
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use SynchronizeCallbacks to specify that the object marshals callbacks across threads appropriately.")]
        public virtual ISynchronizeInvoke SynchronizingObject
        {
            // This property is hidden and obsolete. Use SynchronizeCallbacks.
            get
            {
                // Always null.
                return null;
            }
            // Any value assigned is discarded.
            set{}
        }

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="DigitalSingleChannelWriter"/> marshals callbacks (event handlers) across threads appropriately.
        /// This feature enables any event handler to update a GUI control, even if the event handler comes from a thread other than the one the GUI control was created on.
        /// 
        /// </summary>
        /// 
        /// <returns>
        /// true if the the reference is to a control that can marshal a call; otherwise, false.
        /// </returns>
        public virtual bool SynchronizeCallbacks
        {
            // The boolean crosses as one byte in both directions.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // The setting is held by the implementation, not by this wrapper.
                return m_pImpl.SynchronizeCallbacks;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Set this before calling Begin if the callback must run on the UI thread.
                m_pImpl.SynchronizeCallbacks = value;
            }
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"type>type</see> containing the name of the <see cref="T:NationalInstruments.DAQmx.DigitalSingleChannelWriter"/> class. 
        /// 
        /// </summary>
        /// 
        /// <returns>
        /// A <see cref="T:System.String"type>type</see> containing the name of the class.
        /// </returns>
        public override string ToString()
        {
            // This uses the runtime type, so a subclass reports its own name.
            return this.GetType().Name;
        }
        #endregion // Common boilerplate
    }
}
