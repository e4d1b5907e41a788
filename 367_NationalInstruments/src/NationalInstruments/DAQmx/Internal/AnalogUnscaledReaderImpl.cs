using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using NationalInstruments.Restricted;

using NationalInstruments.DAQmx.Internal;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Implements the raw-sample read service for one task, and every read goes through the owning
    /// task captured at construction. Each Begin method returns an object whose End method must be
    /// paired with the End method of the same sample type, because a result of another type is
    /// rejected.
    /// </summary>
    internal class AnalogUnscaledReaderImpl: MarshalByRefObject, IAnalogUnscaledReader
    {
        public AnalogUnscaledReaderImpl(DaqStream stream)
        {
            if(stream == null)
            {
                throw ExceptionBuilder.ArgumentNull("stream");
            }

            // Only the owning task is kept, not the stream, so timeouts are read from the task's
            // current stream on each call.
            m_owner = stream.m_owner;
            // Callbacks are marshalled across threads by default until a caller turns this off.
            m_synchronizeCallbacks = true;
        }

        public static int Id = 5;

        public virtual short[,] ReadInt16(int samplesPerChannel)                            {return ReadInt16_(samplesPerChannel);}
        public virtual UInt16[,] ReadUInt16(int samplesPerChannel)                          {return ReadUInt16_(samplesPerChannel);}
        public virtual Int32[,] ReadInt32(int samplesPerChannel)                            {return ReadInt32_(samplesPerChannel);}
        [CLSCompliant(false)] public virtual UInt32[,] ReadUInt32(int samplesPerChannel)    {return ReadUInt32_(samplesPerChannel);}

        public virtual IAsyncResult BeginReadInt16(int samplesPerChannel, System.AsyncCallback callback, Object state)
        {
            // The read starts on a pool thread as soon as this object is constructed, so the call
            // returns at once.
            return new AnalogUnscaledInt16ReadAsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state);
        }
        
        public virtual System.Int16[,] EndReadInt16(IAsyncResult asyncResult)
        {
            // A result from any other Begin method, or from another type, fails this cast and is
            // rejected instead of being read as the wrong array type.
            AnalogUnscaledInt16ReadAsyncResult asyncResultBinaryInt16 = asyncResult as AnalogUnscaledInt16ReadAsyncResult;
            if(null == asyncResultBinaryInt16)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return asyncResultBinaryInt16.End();
        }

        public virtual IAsyncResult BeginReadUInt16(int samplesPerChannel, System.AsyncCallback callback, Object state)
        {
            return new AnalogUnscaledUInt16ReadAsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state);
        }
        
        public virtual UInt16[,] EndReadUInt16(IAsyncResult asyncResult)
        {
            AnalogUnscaledUInt16ReadAsyncResult asyncResultBinaryUInt16 = asyncResult as AnalogUnscaledUInt16ReadAsyncResult;
            if(null == asyncResultBinaryUInt16)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return asyncResultBinaryUInt16.End();
        }

        public virtual IAsyncResult BeginReadInt32(int samplesPerChannel, System.AsyncCallback callback, Object state)
        {
            return new AnalogUnscaledInt32ReadAsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state);
        }
        
        public virtual Int32[,] EndReadInt32(IAsyncResult asyncResult)
        {
            AnalogUnscaledInt32ReadAsyncResult asyncResultBinaryInt32 = asyncResult as AnalogUnscaledInt32ReadAsyncResult;
            if(null == asyncResultBinaryInt32)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return asyncResultBinaryInt32.End();
        }

        public virtual IAsyncResult BeginReadUInt32(int samplesPerChannel, System.AsyncCallback callback, Object state)
        {
            return new AnalogUnscaledUInt32ReadAsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state);
        }
        
        [CLSCompliant(false)] public virtual UInt32[,] EndReadUInt32(IAsyncResult asyncResult)
        {
            AnalogUnscaledUInt32ReadAsyncResult asyncResultBinaryUInt32 = asyncResult as AnalogUnscaledUInt32ReadAsyncResult;
            if(null == asyncResultBinaryUInt32)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return asyncResultBinaryUInt32.End();
        }

        /// <summary>
        /// These overloads pick the native read by element type, so the array element type alone
        /// decides which raw format is requested.
        /// </summary>
        private void ReadBinary2D(int numSampsPerChan, double timeout, FillMode fillMode, UInt32[,] readArray, ref int sampsPerChanRead)
        {
            m_owner.m_pTask.ReadBinary2DU32(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }

        private void ReadBinary2D(int numSampsPerChan, double timeout, FillMode fillMode, Int32[,] readArray, ref int sampsPerChanRead)
        {
            m_owner.m_pTask.ReadBinary2DI32(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }

        private void ReadBinary2D(int numSampsPerChan, double timeout, FillMode fillMode, UInt16[,] readArray, ref int sampsPerChanRead)
        {
            m_owner.m_pTask.ReadBinary2DU16(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }

        private void ReadBinary2D(int numSampsPerChan, double timeout, FillMode fillMode, Int16[,] readArray, ref int sampsPerChanRead)
        {
            m_owner.m_pTask.ReadBinary2DI16(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }

        private short[,] ReadInt16_(int samplesPerChannel)
        {
            // Zero samples short-circuits to an empty 0 by 0 array without touching the task, so
            // no channel count is queried.
            if (samplesPerChannel == 0)
            {
                return new short[0, 0];
            }

            // The request may be lowered here, based on the element size, before the buffer is
            // allocated, so the array never exceeds the capped size.
            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, samplesPerChannel, sizeof(short));

            uint numChannels;
            int sampsPerChanRead = 0;
            // The channel count is read after capping so that the array rows match the channels
            // the task will fill.
            m_owner.m_pTask.GetReadNumChans(out numChannels);

            // The layout is channels by samples, which matches GroupByChannel, where each
            // channel's samples are contiguous.
            short[,] data = new short[numChannels, samplesPerChannel];
            ReadBinary2D(samplesPerChannel, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, ref sampsPerChanRead);

            // A short read leaves unused columns at the end of each row. For example, 2 channels,
            // a request of 100 and 60 actually read gives a trimmed 2 by 60 result.
            if (sampsPerChanRead < samplesPerChannel)
            {
                return ReaderUtilities.TruncateNoninterleavedMultiChannelData<short>(data, sampsPerChanRead);
            }
            return data;
        }

        private UInt16[,] ReadUInt16_(int samplesPerChannel)
        {
            if (samplesPerChannel == 0)
            {
                return new UInt16[0, 0];
            }

            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, samplesPerChannel, sizeof(UInt16));

            uint numChannels;
            int sampsPerChanRead = 0;
            m_owner.m_pTask.GetReadNumChans(out numChannels);

            UInt16[,] data = new UInt16[numChannels, samplesPerChannel];
            ReadBinary2D(samplesPerChannel, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, ref sampsPerChanRead);

            if (sampsPerChanRead < samplesPerChannel)
            {
                return ReaderUtilities.TruncateNoninterleavedMultiChannelData<UInt16>(data, sampsPerChanRead);
            }
            return data;
        }

        private Int32[,] ReadInt32_(int samplesPerChannel)
        {
            if (samplesPerChannel == 0)
            {
                return new Int32[0, 0];
            }

            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, samplesPerChannel, sizeof(Int32));

            uint numChannels;
            int sampsPerChanRead = 0;
            m_owner.m_pTask.GetReadNumChans(out numChannels);

            Int32[,] data = new Int32[numChannels, samplesPerChannel];
            ReadBinary2D(samplesPerChannel, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, ref sampsPerChanRead);

            if (sampsPerChanRead < samplesPerChannel)
            {
                return ReaderUtilities.TruncateNoninterleavedMultiChannelData<Int32>(data, sampsPerChanRead);
            }
            return data;
        }

        private UInt32[,] ReadUInt32_(int samplesPerChannel)
        {
            if (samplesPerChannel == 0)
            {
                return new UInt32[0, 0];
            }

            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, samplesPerChannel, sizeof(UInt32));

            uint numChannels;
            int sampsPerChanRead = 0;
            m_owner.m_pTask.GetReadNumChans(out numChannels);

            UInt32[,] data = new UInt32[numChannels, samplesPerChannel];
            ReadBinary2D(samplesPerChannel, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, ref sampsPerChanRead);

            if (sampsPerChanRead < samplesPerChannel)
            {
                return ReaderUtilities.TruncateNoninterleavedMultiChannelData<UInt32>(data, sampsPerChanRead);
            }
            return data;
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
		public virtual AIUnscaledPowerMeasurement[,] ReadInt16Power(int samplesPerChannel)
		{
            if (samplesPerChannel == 0)
            {
                return new AIUnscaledPowerMeasurement[0, 0];
            }

            // The cap uses the marshalled size of one voltage and current pair, not a primitive
            // size.
            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, samplesPerChannel, Marshal.SizeOf(typeof(NationalInstruments.DAQmx.Api.Internal.AIUnscaledPowerMeasurement)));
          
			uint numRead;
            int readSampPerChan;
			m_owner.m_pTask.GetReadNumChans(out numRead);

            // This is a flat buffer holding numRead * samplesPerChannel pairs, and the native call
            // fills it channel after channel.
            NationalInstruments.DAQmx.Api.Internal.AIUnscaledPowerMeasurement[] readArray = new NationalInstruments.DAQmx.Api.Internal.AIUnscaledPowerMeasurement[numRead * samplesPerChannel];
            m_owner.m_pTask.ReadPowerBinaryI16(samplesPerChannel,
                m_owner.Stream.TimeoutAsDouble,
                FillMode.GroupByChannel,
                readArray,
                out readSampPerChan);

			// The result is sized by the samples actually read, so a short read needs no separate
			// trim.
			AIUnscaledPowerMeasurement[,] data = new AIUnscaledPowerMeasurement[numRead, readSampPerChan];
	
            uint chan;
            int baseIndex;         
			// The stride stays the requested count even when fewer were read. For example, with 3
			// channels, a request of 100 and 40 read, channel 1 starts at index 100 and copies
			// entries 100 to 139.
			for(chan = 0, baseIndex = 0; chan < numRead; chan++, baseIndex += samplesPerChannel)
			{
				for(int samp = 0; samp < readSampPerChan; samp++)
				{
					data[chan, samp].Voltage = readArray[baseIndex + samp].Voltage;
					data[chan, samp].Current = readArray[baseIndex + samp].Current;
				}
			}
			return data;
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
		public virtual IAsyncResult BeginReadInt16Power(int samplesPerChannel, AsyncCallback callback, Object state)
		{
			// The synchronous ReadInt16Power runs on a pool thread. The result is retrieved only
			// through EndReadInt16Power.
			return new AnalogUnscaledInt16PowerReadAsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state);
		}

        /// <summary>
		/// Waits for the asynchronous Power read operation started by a call to the BeginReadInt16Power method
        /// to finish, then returns any Power samples read from the task.
		/// </summary>
		/// <param name="asyncResult">The asyncResult object returned from your call to the 
		/// BeginReadInt16Power method.</param>
		/// <returns>An array of voltage and current read from each channel.</returns>
		public virtual AIUnscaledPowerMeasurement[,] EndReadInt16Power(IAsyncResult asyncResult)
		{
			// Only a result made by BeginReadInt16Power is accepted, and any other IAsyncResult
			// throws.
			AnalogUnscaledInt16PowerReadAsyncResult asyncResultAnalogPower = asyncResult as AnalogUnscaledInt16PowerReadAsyncResult;
			if(null == asyncResultAnalogPower)
			{
				throw ExceptionBuilder.InvalidIAsyncResult();
			}
			return asyncResultAnalogPower.End();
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
            // The bool is marshalled as one byte so that callers across the interop boundary agree
            // on its size.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_synchronizeCallbacks; }
           
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_synchronizeCallbacks = value;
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

        /// <summary>
        /// This is the task that every native read and write call is sent to.
        /// </summary>
        private Task m_owner;
        private bool m_synchronizeCallbacks;
    }
}
