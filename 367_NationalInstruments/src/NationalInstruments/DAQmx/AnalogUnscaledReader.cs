using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using NationalInstruments.Restricted;
using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.DAQmx
{
    /// <summary>
    /// Reads buffered analog waveforms from one or more channels in a task in the form
    /// of raw data that is uncalibrated according to the device's factory EEPROM calibration 
    /// and that has not been scaled to a volts or engineering unit representation.
    /// </summary>
    /// <remarks>
    /// <para>Most often users will use an object of this class to read data from acquisitions whose channels use IDevice CACHEs 
    /// or custom self-calibration. These situations require data to be uncalibrated to preserve the integrity of cached or 
    /// stored calibration constants. It can also avoid scaling to maximize reading rate.</para>
    /// </remarks>
    public class AnalogUnscaledReader : MarshalByRefObject, ISynchronizeCallbacks, ISupportSynchronizationContext
    {
        /// <summary>
        /// Every public member forwards to this service object, which is obtained from the stream.
        /// </summary>
        private IAnalogUnscaledReader m_pImpl;

        /// <summary>
        /// Initializes a new instance of the AnalogUnscaledReader class using the
        /// <see cref="DaqStream"/> specified.
        /// </summary>
        /// <param name="stream">An NationalInstruments.DAQmx.DaqStream object that represents a DAQ stream over
        /// which to read waveforms from or write waveforms to a 
        /// NationalInstruments.DAQmx.Task. The object returned by the
        /// NationalInstruments.DAQmx.Task.Stream property can be specified.</param>
        public AnalogUnscaledReader(DaqStream stream)
        {
            // A null stream fails here with a null dereference before the service lookup. The
            // implementation's own null check is never reached through this path.
            m_pImpl = (IAnalogUnscaledReader) stream.GetService(NationalInstruments.DAQmx.Internal.AnalogUnscaledReaderImpl.Id);
        }

        /// <overloads>
        /// Reads raw data samples using signed short integer unscaled raw samples
        /// from each virtual channel in the task.
        /// </overloads>
        /// <summary>
        /// Reads raw data samples using raw signed short integer data
        /// from each virtual channel in the task.
        /// </summary>
        /// <param name="samplesPerChannel">Specifies the maximum number of samples to read from each channel.</param>
        /// <returns>An array of Int16 values. The array has
        /// one dimension for each virtual channel in the task, and another dimension to contain any
        /// samples returned for each channel. Channel n is located at index n-1 in the first dimension;
        /// use the SamplesPerChannelRead property to determine the length of each dimension.
        /// If a sample contains more than one data element ( e.x. a element for each channel that
        /// was read), those elements will be interleaved when they are returned.</returns>
        /// <example>
        /// C#
        /// <code source="..\..\Examples_CS\CAI.cs" region="CAIContinReadExample" lang="C#" />
        /// C#2
        /// <code source="..\..\Examples_CS2\CAI.cs" region="CAIContinReadExample" lang="C#" />
        /// Visual Basic.NET
        /// <code source="..\..\Examples_VB\CAI.vb" region="CAIContinReadExample" lang="VB" />
        /// </example>
		/// <seealso cref="AIUnscaledPowerMeasurement"/>
        public short[,] ReadInt16(int samplesPerChannel)
        {
            return m_pImpl.ReadInt16(samplesPerChannel);
        }

        /// <summary>
        /// Reads raw data samples using raw unsigned short integer data
        /// from each virtual channel in the task.
        /// </summary>
        /// <param name="samplesPerChannel">Specifies the maximum number of samples to read from each channel.</param>
        /// <returns>An array of UInt16 values. The array has
        /// one dimension for each virtual channel in the task, and another dimension to contain any
        /// samples returned for each channel. Channel n is located at index n-1 in the first dimension;
        /// use the SamplesPerChannelRead property to determine the length of each dimension.
        /// If a sample contains more than one data element ( e.x. a element for each channel that
        /// was read), those elements will be interleaved when they are returned.</returns>
        public UInt16[,] ReadUInt16(int samplesPerChannel)
        {
            return m_pImpl.ReadUInt16(samplesPerChannel);
        }

        /// <summary>
        /// Reads raw data samples using raw specified signed integer data
        /// type data from each virtual channel in the task.
        /// </summary>
        /// <param name="samplesPerChannel">Specifies the maximum number of samples to read from each channel.</param>
        /// <returns>An array of Int32 values. The array has
        /// one dimension for each virtual channel in the task, and another dimension to contain any
        /// samples returned for each channel. Channel n is located at index n-1 in the first dimension;
        /// use the SamplesPerChannelRead property to determine the length of each dimension.
        /// If a sample contains more than one data element ( e.x. a element for each channel that
        /// was read), those elements will be interleaved when they are returned.</returns>
        public Int32[,] ReadInt32(int samplesPerChannel)
        {
            return m_pImpl.ReadInt32(samplesPerChannel);
        }

        /// <summary>
        /// Reads raw data samples using raw unsigned integer data
        /// from each virtual channel in the task.
        /// </summary>
        /// <param name="samplesPerChannel">Specifies the maximum number of samples to read from each channel.</param>
        /// <returns>An array of UInt32 values. The array has
        /// one dimension for each virtual channel in the task, and another dimension to contain any
        /// samples returned for each channel. Channel n is located at index n-1 in the first dimension;
        /// use the SamplesPerChannelRead property to determine the length of each dimension.
        /// If a sample contains more than one data element ( e.x. a element for each channel that
        /// was read), those elements will be interleaved when they are returned.</returns>
        /// <example>
        /// C++
        /// <code source="..\..\Examples_CPP\preview\CAI.cpp" region="CAIContinReadExample" lang="CPP" />
        /// </example>
        [CLSCompliant(false)]
        public UInt32[,] ReadUInt32(int samplesPerChannel)
        {
            return m_pImpl.ReadUInt32(samplesPerChannel);
        }

        /// <overloads>
        /// Begins an asynchronous operation to read unscaled samples from the task in
        /// the form of Int16.
        /// </overloads>
        /// <summary>
        /// Begins an asynchronous operation to read a specified number of samples as raw unscaled 
        /// unsigned/signed Int16 data the task. This function returns immediately.
        /// </summary>
        /// <param name="samplesPerChannel">Specifies the maximum number of samples to read from each channel.
        /// If you pass RealTime and 0 to this parameter, the method will
        /// read and return all available unread samples in the buffer.</param>
        /// <param name="callback">An optional asynchronous callback, to be called when the scanning
        /// is complete.</param>
        /// <param name="state">A user-provided object that distinguishes this particular
        /// asynchronous request from other requests.</param>
        /// <returns>An IAsyncResult interface that represents the
        /// asynchronous operation started by calling this method. This object can be passed
        /// to the EndReadInt16 method when the operation is complete, to obtain
        /// return value of the original method call, which is the array of unscaled unsigned/signed Int16 read from
        /// the task.</returns>
        /// <example>
        /// C#
        /// <code source="..\..\Examples_CS\CAI.cs" region="CAIContinReadExampleBegin" lang="C#" />
        /// Visual Basic.NET
        /// <code source="..\..\Examples_VB\CAI.vb" region="CAIContinReadExampleBegin" lang="VB" />
        /// </example>
        public IAsyncResult BeginReadInt16(int samplesPerChannel, System.AsyncCallback callback, Object state)
        {
            return m_pImpl.BeginReadInt16(samplesPerChannel, callback, state);
        }

        /// <summary>
        /// Waits for the asynchronous read operation started by a call to the BeginReadInt16 method
        /// to finish, then returns any unscaled samples stored in signed/unsigned Int16
        /// in the array read from the task.
        /// </summary>
        /// <param name="asyncResult">The asyncResult object returned from your call to the 
        /// BeginReadInt16 method.</param>
        /// <returns>An array of unscaled unsigned/signed Int16 read from the task.</returns>
        public System.Int16[,] EndReadInt16(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadInt16(asyncResult);
        }

        /// <overloads>
        /// Begins an asynchronous operation to read unscaled samples from the task in
        /// the form of UInt16.
        /// </overloads>
        /// <summary>
        /// Begins an asynchronous operation to read a specified number of samples as raw unscaled
        /// unsigned Int16 data the task. This function returns immediately.
        /// </summary>
        /// <param name="samplesPerChannel">Specifies the maximum number of samples to read from each channel.
        /// If you pass RealTime and 0 to this parameter, the method will
        /// read and return all available unread samples in the buffer.</param>
        /// <param name="callback">An optional asynchronous callback, to be called when the scanning
        /// is complete.</param>
        /// <param name="state">A user-provided object that distinguishes this particular
        /// asynchronous request from other requests.</param>
        /// <returns>An IAsyncResult interface that represents the
        /// asynchronous operation started by calling this method. This object can be passed
        /// to the EndReadUInt16 method when the operation is complete, to obtain
        /// return value of the original method call, which is the array of unscaled unsigned Int16 read from
        /// the task.</returns>
        public IAsyncResult BeginReadUInt16(int samplesPerChannel, System.AsyncCallback callback, Object state)
        {
            return m_pImpl.BeginReadUInt16(samplesPerChannel, callback, state);
        }

        /// <summary>
        /// Waits for the asynchronous read operation started by a call to the BeginReadUInt16 method
        /// to finish, then returns any unscaled samples stored in unsigned Int16
        /// in the array read from the task.
        /// </summary>
        /// <param name="asyncResult">The asyncResult object returned from your call to the 
        /// BeginReadUInt16 method.</param>
        /// <returns>An array of unscaled unsigned Int16 read from the task.</returns>
        public UInt16[,] EndReadUInt16(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadUInt16(asyncResult);
        }

        /// <overloads>
        /// Begins an asynchronous operation to read unscaled samples from the task in
        /// the form of Int32.
        /// </overloads>
        /// <summary>
        /// Begins an asynchronous operation to read a specified number of samples as raw unscaled signed Int32
        /// data the task. This function returns immediately.
        /// </summary>
        /// <remarks>
        /// For signed integer formats, calibrates the returned unscaled values according to the 
        /// device's factory and self-calibration.
        /// </remarks>
        /// <param name="samplesPerChannel">Specifies the maximum number of samples to read from each channel.
        /// If you pass RealTime and 0 to this parameter, the method will
        /// read and return all available unread samples in the buffer.</param>
        /// <param name="callback">An optional asynchronous callback, to be called when the scanning
        /// is complete.</param>
        /// <param name="state">A user-provided object that distinguishes this particular
        /// asynchronous request from other requests.</param>
        /// <returns>An IAsyncResult interface that represents the
        /// asynchronous operation started by calling this method. This object can be passed
        /// to the EndReadInt32 method when the operation is complete, to obtain
        /// return value of the original method call, which is the array of unscaled signed Int32 read from
        /// the task.</returns>
        public IAsyncResult BeginReadInt32(int samplesPerChannel, System.AsyncCallback callback, Object state)
        {
            return m_pImpl.BeginReadInt32(samplesPerChannel, callback, state);
        }

        /// <summary>
        /// Waits for the asynchronous read operation started by a call to the BeginReadInt32 method
        /// to finish, then returns any unscaled samples stored in signed Int32
        /// in the array read from the task.
        /// </summary>
        /// <param name="asyncResult">The asyncResult object returned from your call to the 
        /// BeginReadInt32 method.</param>
        /// <returns>An array of unscaled signed Int32 read from the task.</returns>
        public Int32[,] EndReadInt32(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadInt32(asyncResult);
        }

        /// <overloads>
        /// Begins an asynchronous operation to read unscaled samples from the task in
        /// the form of UInt32.
        /// </overloads>
        /// <summary>
        /// Begins an asynchronous operation to read a specified number of samples as raw unscaled unsigned Int32 
        /// data the task. This function returns immediately.
        /// </summary>
        /// <param name="samplesPerChannel">Specifies the maximum number of samples to read from each channel.
        /// If you pass RealTime and 0 to this parameter, the method will
        /// read and return all available unread samples in the buffer.</param>
        /// <param name="callback">An optional asynchronous callback, to be called when the scanning
        /// is complete.</param>
        /// <param name="state">A user-provided object that distinguishes this particular
        /// asynchronous request from other requests.</param>
        /// <returns>An IAsyncResult interface that represents the
        /// asynchronous operation started by calling this method. This object can be passed
        /// to the EndReadUInt32 method when the operation is complete, to obtain
        /// return value of the original method call, which is the array of unscaled unsigned Int32 read from
        /// the task.</returns>
        public IAsyncResult BeginReadUInt32(int samplesPerChannel, System.AsyncCallback callback, Object state)
        {
            return m_pImpl.BeginReadUInt32(samplesPerChannel, callback, state);
        }

        /// <summary>
        /// Waits for the asynchronous read operation started by a call to the BeginReadUInt32 method
        /// to finish, then returns any unscaled samples stored in unsigned Int32
        /// in the array read from the task.
        /// </summary>
        /// <param name="asyncResult">The asyncResult object returned from your call to the 
        /// BeginReadUInt32 method.</param>
        /// <returns>An array of unscaled unsigned Int32 read from the task.</returns>
        [CLSCompliant(false)]
        public UInt32[,] EndReadUInt32(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadUInt32(asyncResult);
        }

        /// <summary>
        /// Reads Power samples from each channel (NISampModeConstants.FiniteSamples mode) or up to a specified number of
        /// samples from each channel (NISampModeConstants.NonFiniteSamples or NISampModeConstants.HardwareTimedSinglePoint mode) 
        /// in an array of voltage and current using values from ScaleBase objects. 
        /// </summary>
        /// <param name="samplesPerChannel">Specifies the maximum number of samples to read from each channel.
        /// If you pass HardwareTimedSinglePoint and 0 to samplesPerChannel, the method will allocate memory using
        /// the value from the READ_CHANNELS_TO_READ property.</param>
        /// <returns></returns>
        public AIUnscaledPowerMeasurement[,] ReadInt16Power(int samplesPerChannel)
        {
            return m_pImpl.ReadInt16Power(samplesPerChannel);
        }

        /// <overloads>
        /// Begins an asynchronous operation to read Power samples from each analog input channel in the task
        /// using values from ScaleBase objects.
        /// </overloads>
        /// <summary>
        /// Begins an asynchronous operation to read Power samples using values from ScaleBase objects
        /// from each analog input channel in the task, or up to a specified number of samples from
        /// each channel. This function returns immediately.
        /// </summary>
        /// <param name="samplesPerChannel">Specifies the maximum number of samples to read from each channel.
        /// If you pass RealTime and 0 to this parameter, the method will read and return all available
        /// unread samples in the buffer.</param>
        /// <param name="callback">An optional asynchronous callback, to be called when the scanning is
        /// complete.</param>
        /// <param name="state">A user-provided object that distinguishes this particular asynchronous
        /// request from other requests.</param>
        /// <returns>An IAsyncResult interface that represents the asynchronous operation
        /// that is started by calling this method. This object can be passed to the EndReadInt16Power
        /// method when the operation is complete, to obtain return value of the original method call,
        /// which is the array of Power samples read from each channel in the task.</returns>
        /// <example>
        /// C#
        /// <code source="..\..\Examples_CS\CAI.cs" region="CAIContinReadScaledExampleBegin" lang="C#" />
        /// Visual Basic .NET
        /// <code source="..\..\Examples_VB\CAI.vb" region="CAIContinReadScaledExampleBegin" lang="VB" />
        /// </example>
        public IAsyncResult BeginReadInt16Power(int samplesPerChannel, System.AsyncCallback callback, Object state)
        {
            return m_pImpl.BeginReadInt16Power(samplesPerChannel, callback, state);
        }

        /// <summary>
        /// Waits for the asynchronous Power read operation started by a call to the BeginReadInt16Power method
        /// to finish, then returns any Power samples read from the task.
        /// </summary>
        /// <param name="asyncResult">The asyncResult object returned from your call to the 
        /// BeginReadInt16Power method.</param>
        /// <returns>An array of voltage and current read from each channel.</returns>
        public AIUnscaledPowerMeasurement[,] EndReadInt16Power(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadInt16Power(asyncResult);
        }

        /// <summary>
        /// This Property is obsolete.  Use SynchronizeCallbacks instead.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use SynchronizeCallbacks to specify that the object marshals callbacks across threads appropriately.")]
        public virtual ISynchronizeInvoke SynchronizingObject
        {
            // This is kept only for compatibility. It always returns null and ignores assignments.
            // Use SynchronizeCallbacks instead.
            get { return null; }
            set { }
        }

        /// <summary>
        /// Gets or sets whether the object marshals callbacks across threads appropriately.
        /// </summary>
        /// <remarks>
        /// 
        /// <para>Set the property to 
        /// <see langword="true" /> to specify that callbacks that occur on threads 
        /// other than the one on which an object was created marshal across threads. When 
        /// 
        /// <b>true</b>, 
        /// the object marshals events, events handlers, and asynchronous callbacks 
        /// across threads appropriately, as follows:
        /// <list type="bullet">
        /// <item>
        /// <description>
        /// Events are raised on a thread other than the thread on which the object was created 
        /// and/or in the execution context in which the user callback was registered, if possible.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// Event handlers are called on a thread other than the one on which the object was created.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// Asynchronous callbacks are called on a thread other than the one on which the object was created 
        /// and/or in the execution context in which <see cref="BeginReadInt16Power(int,AsyncCallback,object)"/> was called.
        /// </description>
        /// </item>
        /// </list>
        /// </para>
        /// 
        /// </remarks>
        public virtual bool SynchronizeCallbacks
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_pImpl.SynchronizeCallbacks; }
           
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // The setting is stored on the implementation, and any Begin call reads it when
                // the call is made, so later changes do not affect operations already started.
                m_pImpl.SynchronizeCallbacks = value;
            }
        }

        /// <summary>
        /// Returns the name of this object, if available, for debugging purposes.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> containing the name of this object.
        /// </returns>
        public override string ToString()
        {
            return GetType().Name;
        }
    }
}
