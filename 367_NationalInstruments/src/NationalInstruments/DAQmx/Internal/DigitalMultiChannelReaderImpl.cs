/*
 * Reads digital input from the channels of the owning task as booleans per line, as port values of
 * five integer widths, or as one DigitalWaveform per channel. Synchronous public methods either
 * run the read directly or forward to private Impl helpers. Those helpers ask m_owner.m_pTask for
 * the channel count and bytes per channel, size a buffer, and call the matching native read with
 * the stream's timeout. Begin methods hand the request to async result objects that receive this
 * reader, the owning task and the current SynchronizeCallbacks value, and each End method accepts
 * only the result type its Begin created. The shared state is the task captured from the stream at
 * construction and the callback flag.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Api;
using NationalInstruments.DAQmx.Api.Internal;
using DAQmxSetWfmAttrCallbackPtr = NationalInstruments.DAQmx.Api.Internal.DAQmxSetWfmAttrCallbackPtr;

namespace NationalInstruments.DAQmx.Internal
{
	/// <summary>
	/// Deriving from MarshalByRefObject means callers in another application domain reach this
	/// reader through a proxy instead of a serialized copy. Every read goes through the task
	/// captured in m_owner.
	/// </summary>
	internal class DigitalMultiChannelReaderImpl : MarshalByRefObject, IDigitalMultiChannelReader
	{
		/// <summary>
		/// Task whose native handle m_pTask performs every read and whose Stream supplies the
		/// timeout and waveform attribute mode. It is set once in the constructor and not
		/// reassigned anywhere in this class.
		/// </summary>
		private Task m_owner;
		/// <summary>
		/// Starts as true and is copied into each async result at Begin time, so changing it
		/// affects only reads begun afterwards.
		/// </summary>
		private bool m_synchronizeCallbacks;

		public static int Id = 10;

		/// <summary>
		/// The stream is checked for null before its owner is read, so a null argument raises an
		/// argument error instead of a NullReferenceException.
		/// </summary>
		public DigitalMultiChannelReaderImpl(DaqStream stream)
		{
			if (stream == null)
			{
				throw ExceptionBuilder.ArgumentNull("stream");
			}
			
			m_owner = stream.m_owner;

			m_synchronizeCallbacks = true;
		}
		
				        
        #region ReadWithoutAllocation 

		/// <summary>
		/// Supports only tasks whose channels each report one byte per channel from the native
		/// bytes-per-channel query. Any other value throws the DAQ error with the task name before
		/// anything is read. One boolean per channel is allocated and a single sample is read,
		/// grouped by channel.
		/// </summary>
		public virtual Boolean[] ReadSingleSampleSingleLine()
		{
			uint bytesPerChan = 0;
 			try
			{
				m_owner.m_pTask.GetReadDigitalLinesBytesPerChan(out bytesPerChan);
				if (bytesPerChan != 1) {
					// The numeric code is passed through unchanged to the exception builder
					// together with the task name.
					throw ExceptionBuilder.DaqExceptionWithCodeAndTaskName(-200463, m_owner.Name);
				}
				uint chansToRead = 0;
				m_owner.m_pTask.GetReadNumChans(out chansToRead);
				Boolean [] dataBuffer = new Boolean[chansToRead];
				Int32 sampsPerChPointer = 0;
                Int32 bytesPerChanPointer = 0;
				m_owner.m_pTask.ReadDigitalLines1DBool( 1, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, dataBuffer, out sampsPerChPointer, out bytesPerChanPointer);
				// When the read reports no sample, an empty array is returned so the caller never
				// receives the untouched default-filled buffer.
				if (sampsPerChPointer < 1) {
				    return new Boolean[0];
				}
				Boolean[] returnData = dataBuffer;
				return returnData;
            }
			catch (ObjectDisposedException ex)
			{
				// The disposal error is rethrown naming the task's type, or this reader's type
				// when m_owner is null, and the original exception is kept as the inner exception.
				throw new ObjectDisposedException((m_owner == null) ? GetType().Name: m_owner.GetType().Name, ex);
			}
		}
		/// <summary>
		/// Fills a caller-supplied [channels, bytes per channel] array with one sample and returns
		/// that same array object. For example, a task with 3 channels that reports 8 bytes per
		/// channel needs new bool[3,8]. Any other shape throws InvalidArrayLength before the native
		/// read runs, and a null array throws an argument error first.
		/// </summary>
		public virtual Boolean[,] ReadSingleSampleMultiLine(Boolean[,] data)
		{
            if (data == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }			
			try
			{
				// The outer bytesPerChan only receives the read's output. The inner block keeps
				// the unsigned values that exist solely for the shape check.
				int bytesPerChan = 0;
				{
					uint bytesPerChanUInt32 = 0;
					m_owner.m_pTask.GetReadDigitalLinesBytesPerChan(out bytesPerChanUInt32);
					uint actualChansToReadUInt32 = 0;
					m_owner.m_pTask.GetReadNumChans(out actualChansToReadUInt32);
					// Each dimension is compared with the live task values on every call, so a
					// buffer sized for an earlier channel configuration is rejected.
					if (data.GetLength(0) != actualChansToReadUInt32 || data.GetLength(1) != bytesPerChanUInt32) {
						throw ExceptionBuilder.InvalidArrayLength();
					}
				}

				Int32 sampsPerChanUsed = 0;
				m_owner.m_pTask.ReadDigitalLines2DBool( 1, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, out sampsPerChanUsed, out bytesPerChan);
				return data;
            }
			catch (ObjectDisposedException ex)
			{
				throw new ObjectDisposedException((m_owner == null) ? GetType().Name: m_owner.GetType().Name, ex);
			}
		}
		/// <summary>
		/// Allocating variant: sizes a new [channels, bytes per channel] array from the task and
		/// reads one sample into it grouped by channel.
		/// </summary>
		public virtual Boolean[,] ReadSingleSampleMultiLine()
		{
			try
			{
				Boolean[,] returnData;
				uint bytesPerChanUInt32 = 0;
				uint chansToRead = 0;
				m_owner.m_pTask.GetReadNumChans(out chansToRead);
				m_owner.m_pTask.GetReadDigitalLinesBytesPerChan(out bytesPerChanUInt32);
				Boolean [,] dataBuffer = new Boolean[chansToRead,bytesPerChanUInt32];

				Int32 sampsPerChPointer = 0;
                Int32 bytesPerChanPointer = 0;
				m_owner.m_pTask.ReadDigitalLines2DBool( 1, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, dataBuffer, out sampsPerChPointer, out bytesPerChanPointer);
				// No sample read yields a 0 by 0 array instead of a zero-filled buffer of full
				// size.
				if (sampsPerChPointer < 1) {
				    return new Boolean[0,0];
				}
				returnData = dataBuffer;

				
				return returnData;
            }
			catch (ObjectDisposedException ex)
			{
				throw new ObjectDisposedException((m_owner == null) ? GetType().Name: m_owner.GetType().Name, ex);
			}
		}
		/// <summary>
		/// The single-sample port readers forward to private Impl helpers. Each helper returns one
		/// value per channel at its element width.
		/// </summary>
		public virtual Byte[] ReadSingleSamplePortByte() {
		    return ReadSingleSamplePortByteImpl();
		}
		public virtual Int16[] ReadSingleSamplePortInt16() {
		    return ReadSingleSamplePortInt16Impl();
		}
		/// <summary>
		/// CLSCompliant(false) is required because the return type is unsigned, which is outside
		/// the Common Language Specification.
		/// </summary>
		[CLSCompliant(false)]
		public virtual UInt16[] ReadSingleSamplePortUInt16() {
		    return ReadSingleSamplePortUInt16Impl();
		}
		public virtual Int32[] ReadSingleSamplePortInt32() {
		    return ReadSingleSamplePortInt32Impl();
		}
		[CLSCompliant(false)]
		public virtual UInt32[] ReadSingleSamplePortUInt32() {
		    return ReadSingleSamplePortUInt32Impl();
		}
		/// <summary>
		/// Buffer-reusing overload: data is passed by ref because the helper may replace it with a
		/// larger array under ReallocationPolicy.ToGrow. actualNumberOfSamplesPerChannelRead
		/// receives the sample count the native read reports.
		/// </summary>
		public virtual Byte[,] ReadMultiSamplePortByte(Int32 samplesPerChannel, ref Byte[,] data, ReallocationPolicy policy, ref Int32 actualNumberOfSamplesPerChannelRead)
		{
		    return ReadMultiSamplePortByteImpl(samplesPerChannel, ref data, policy, ref actualNumberOfSamplesPerChannelRead);
        }
		/// <summary>
		/// Allocating overload: the helper creates a fresh [channels, samples] array and truncates
		/// it when fewer samples arrive.
		/// </summary>
		public virtual Byte[,] ReadMultiSamplePortByte(Int32 samplesPerChannel)
		{
		    return ReadMultiSamplePortByteImpl(samplesPerChannel);
        }


		/// <summary>
		/// Forwards to the allocating Int16 helper, which sizes and truncates the array itself.
		/// </summary>
		public virtual Int16[,] ReadMultiSamplePortInt16(Int32 samplesPerChannel)
		{
		    return ReadMultiSamplePortInt16Impl(samplesPerChannel);
        }
        
		/// <summary>
		/// Unsigned 16-bit buffer-reusing variant with the same ref and policy rules as the Byte
		/// overload.
		/// </summary>
		[CLSCompliant(false)]
		public virtual UInt16[,] ReadMultiSamplePortUInt16(Int32 samplesPerChannel, ref UInt16[,] data, ReallocationPolicy policy, ref Int32 actualNumberOfSamplesPerChannelRead)
		{
		    return ReadMultiSamplePortUInt16Impl(samplesPerChannel, ref data, policy, ref actualNumberOfSamplesPerChannelRead);
        }
		[CLSCompliant(false)]
		public virtual UInt16[,] ReadMultiSamplePortUInt16(Int32 samplesPerChannel)
		{
		    return ReadMultiSamplePortUInt16Impl(samplesPerChannel);
        }


		/// <summary>
		/// 32-bit signed buffer-reusing variant. The caller's array may be swapped for a grown one
		/// under ToGrow.
		/// </summary>
		public virtual Int32[,] ReadMultiSamplePortInt32(Int32 samplesPerChannel, ref Int32[,] data, ReallocationPolicy policy, ref Int32 actualNumberOfSamplesPerChannelRead)
		{
		    return ReadMultiSamplePortInt32Impl(samplesPerChannel, ref data, policy, ref actualNumberOfSamplesPerChannelRead);
        }
		public virtual Int32[,] ReadMultiSamplePortInt32(Int32 samplesPerChannel)
		{
		    return ReadMultiSamplePortInt32Impl(samplesPerChannel);
        }


		/// <summary>
		/// Unsigned 32-bit buffer-reusing variant. The CLSCompliant(false) attribute reflects the
		/// UInt32 array in the signature.
		/// </summary>
		[CLSCompliant(false)]
		public virtual UInt32[,] ReadMultiSamplePortUInt32(Int32 samplesPerChannel, ref UInt32[,] data, ReallocationPolicy policy, ref Int32 actualNumberOfSamplesPerChannelRead)
		{
		    return ReadMultiSamplePortUInt32Impl(samplesPerChannel, ref data, policy, ref actualNumberOfSamplesPerChannelRead);
        }
		[CLSCompliant(false)]
		public virtual UInt32[,] ReadMultiSamplePortUInt32(Int32 samplesPerChannel)
		{
		    return ReadMultiSamplePortUInt32Impl(samplesPerChannel);
        }

        #endregion

        #region ReadWaveformWithoutAllocation 

        /// <summary>
        /// Converts a duration into a sample count using the task's current sample clock rate and
        /// truncates toward zero. For example, 0.25 s at 1000 Hz gives 250 samples, and 1.5 ms at
        /// 1000 Hz gives 1.5, which becomes 1. Negative durations are rejected before the rate is
        /// queried.
        /// </summary>
        public virtual DigitalWaveform[] ReadWaveform(TimeSpan duration) {
            if (duration < TimeSpan.Zero) {
                throw ExceptionBuilder.InvalidNegativeTimeSpan("duration");
            }
            int numberOfSamplesPerChannel = 0;
            double sampleClockRate = 0.0;
            m_owner.m_pTask.GetSampClkRate(out sampleClockRate);
            numberOfSamplesPerChannel = (int)(duration.TotalSeconds * sampleClockRate);
            return ReadWaveformCore(numberOfSamplesPerChannel);
        }
		/// <summary>
		/// Sample-count variant: the count goes straight to ReadWaveformCore, which may cap it.
		/// </summary>
		public virtual DigitalWaveform[] ReadWaveform(Int32 samplesPerChannel) {
		    return ReadWaveformCore(samplesPerChannel);
		}
        #endregion

        #region Begin/EndRead

        #region No allocation
        /// <summary>
        /// Each Begin method only constructs an async result object, passing the current
        /// SynchronizeCallbacks value, the task and this reader. The matching End method must then
        /// be called with the returned object.
        /// </summary>
        public virtual IAsyncResult BeginReadSingleSampleSingleLine(AsyncCallback callback, object state)
        {
            return new DigitalMultiChannelSingleSampleSingleLineReadAsyncResult(SynchronizeCallbacks, m_owner, this, callback, state);
        }
        /// <summary>
        /// The as-cast returns null for a result produced by any other Begin method, which is
        /// reported as InvalidIAsyncResult instead of an InvalidCastException.
        /// </summary>
        public virtual Boolean[] EndReadSingleSampleSingleLine(IAsyncResult asyncResult)
        {
            DigitalMultiChannelSingleSampleSingleLineReadAsyncResult ar = asyncResult as DigitalMultiChannelSingleSampleSingleLineReadAsyncResult;
            if (ar == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return ar.End();
        }
        /// <summary>
        /// This overload carries the caller's boolean buffer into the async result. The
        /// parameterless overload below passes no buffer.
        /// </summary>
        public virtual IAsyncResult BeginReadSingleSampleMultiLine(AsyncCallback callback, object state, Boolean[,] data)
        {
            return new DigitalMultiChannelSingleSampleMultiLineReadAsyncResult(SynchronizeCallbacks, m_owner, this, callback, state, data);
        }
        public virtual IAsyncResult BeginReadSingleSampleMultiLine(AsyncCallback callback, object state)
        {
            return new DigitalMultiChannelSingleSampleMultiLineReadAsyncResult(SynchronizeCallbacks, m_owner, this, callback, state);
        }
        /// <summary>
        /// Both BeginReadSingleSampleMultiLine overloads create the same result type, so one End
        /// method serves both.
        /// </summary>
        public virtual Boolean[,] EndReadSingleSampleMultiLine(IAsyncResult asyncResult)
        {
            DigitalMultiChannelSingleSampleMultiLineReadAsyncResult ar = asyncResult as DigitalMultiChannelSingleSampleMultiLineReadAsyncResult;
            if (ar == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return ar.End();
        }
        /// <summary>
        /// Byte port single-sample read started asynchronously. Its End counterpart accepts only
        /// this result type.
        /// </summary>
        public virtual IAsyncResult BeginReadSingleSamplePortByte(AsyncCallback callback, object state)
        {
            return new DigitalMultiChannelSingleSamplePortByteReadAsyncResult(SynchronizeCallbacks, m_owner, this, callback, state);
        }
        public virtual Byte[] EndReadSingleSamplePortByte(IAsyncResult asyncResult)
        {
            DigitalMultiChannelSingleSamplePortByteReadAsyncResult ar = asyncResult as DigitalMultiChannelSingleSamplePortByteReadAsyncResult;
            if (ar == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return ar.End();
        }
        /// <summary>
        /// Int16 port single-sample read started asynchronously.
        /// </summary>
        public virtual IAsyncResult BeginReadSingleSamplePortInt16(AsyncCallback callback, object state)
        {
            return new DigitalMultiChannelSingleSamplePortInt16ReadAsyncResult(SynchronizeCallbacks, m_owner, this, callback, state);
        }
        public virtual Int16[] EndReadSingleSamplePortInt16(IAsyncResult asyncResult)
        {
            DigitalMultiChannelSingleSamplePortInt16ReadAsyncResult ar = asyncResult as DigitalMultiChannelSingleSamplePortInt16ReadAsyncResult;
            if (ar == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return ar.End();
        }
        /// <summary>
        /// UInt16 port single-sample read started asynchronously. Only its End method carries
        /// CLSCompliant(false), because only End exposes the unsigned type.
        /// </summary>
        public virtual IAsyncResult BeginReadSingleSamplePortUInt16(AsyncCallback callback, object state)
        {
            return new DigitalMultiChannelSingleSamplePortUInt16ReadAsyncResult(SynchronizeCallbacks, m_owner, this, callback, state);
        }

        [CLSCompliant(false)]
        public virtual UInt16[] EndReadSingleSamplePortUInt16(IAsyncResult asyncResult)
        {
            DigitalMultiChannelSingleSamplePortUInt16ReadAsyncResult ar = asyncResult as DigitalMultiChannelSingleSamplePortUInt16ReadAsyncResult;
            if (ar == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return ar.End();
        }
        /// <summary>
        /// Int32 port single-sample read started asynchronously.
        /// </summary>
        public virtual IAsyncResult BeginReadSingleSamplePortInt32(AsyncCallback callback, object state)
        {
            return new DigitalMultiChannelSingleSamplePortInt32ReadAsyncResult(SynchronizeCallbacks, m_owner, this, callback, state);
        }
        public virtual Int32[] EndReadSingleSamplePortInt32(IAsyncResult asyncResult)
        {
            DigitalMultiChannelSingleSamplePortInt32ReadAsyncResult ar = asyncResult as DigitalMultiChannelSingleSamplePortInt32ReadAsyncResult;
            if (ar == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return ar.End();
        }
        /// <summary>
        /// UInt32 port single-sample read started asynchronously.
        /// </summary>
        public virtual IAsyncResult BeginReadSingleSamplePortUInt32(AsyncCallback callback, object state)
        {
            return new DigitalMultiChannelSingleSamplePortUInt32ReadAsyncResult(SynchronizeCallbacks, m_owner, this, callback, state);
        }

        [CLSCompliant(false)]
        public virtual UInt32[] EndReadSingleSamplePortUInt32(IAsyncResult asyncResult)
        {
            DigitalMultiChannelSingleSamplePortUInt32ReadAsyncResult ar = asyncResult as DigitalMultiChannelSingleSamplePortUInt32ReadAsyncResult;
            if (ar == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return ar.End();
        }
        /// <summary>
        /// Passing a buffer and policy selects the memory-optimized result type. That type can only
        /// be finished by the End overload that takes a ref sample count.
        /// </summary>
        public virtual IAsyncResult BeginReadMultiSamplePortByte(Int32 samplesPerChannel, AsyncCallback callback, object state, Byte[,] data, ReallocationPolicy policy)
        {
            return new DigitalMultiChannelMemoryOptimizedReadMultiSamplePortByteAsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state, data, policy);
        }
        /// <summary>
        /// Without a buffer, a different result type is created, and it is finished only by the End
        /// overload without a count.
        /// </summary>
        public virtual IAsyncResult BeginReadMultiSamplePortByte(Int32 samplesPerChannel, AsyncCallback callback, object state)
        {
            return new DigitalMultiChannelMultiSamplePortByteReadAsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state);
        }
        /// <summary>
        /// Mixing the overloads fails. A result from the allocating Begin is not a memory-optimized
        /// result, so this method throws InvalidIAsyncResult.
        /// </summary>
        public virtual Byte[,] EndReadMultiSamplePortByte(IAsyncResult asyncResult, ref Int32 actualNumberOfSamplesPerChannelRead)
		{
            DigitalMultiChannelMemoryOptimizedReadMultiSamplePortByteAsyncResult ar = asyncResult as DigitalMultiChannelMemoryOptimizedReadMultiSamplePortByteAsyncResult;
            if (ar == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return ar.End(ref actualNumberOfSamplesPerChannelRead);
        }
		/// <summary>
		/// Accepts only the allocating result type. A memory-optimized result passed here is
		/// rejected.
		/// </summary>
		public virtual Byte[,] EndReadMultiSamplePortByte(IAsyncResult asyncResult)
		{
            DigitalMultiChannelMultiSamplePortByteReadAsyncResult ar = asyncResult as DigitalMultiChannelMultiSamplePortByteReadAsyncResult;
            if (ar == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return ar.End();
        }

        /// <summary>
        /// Only an allocating asynchronous form exists for Int16 in this class, matching the
        /// synchronous Int16 surface.
        /// </summary>
        public virtual IAsyncResult BeginReadMultiSamplePortInt16(Int32 samplesPerChannel, AsyncCallback callback, object state)
        {
            return new DigitalMultiChannelMultiSamplePortInt16ReadAsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state);
        }

		public virtual Int16[,] EndReadMultiSamplePortInt16(IAsyncResult asyncResult)
		{
            DigitalMultiChannelMultiSamplePortInt16ReadAsyncResult ar = asyncResult as DigitalMultiChannelMultiSamplePortInt16ReadAsyncResult;
            if (ar == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return ar.End();
        }

        /// <summary>
        /// Memory-optimized UInt16 form, finished by the End overload with the ref count.
        /// </summary>
        [CLSCompliant(false)]
		public virtual IAsyncResult BeginReadMultiSamplePortUInt16(Int32 samplesPerChannel, AsyncCallback callback, object state, UInt16[,] data, ReallocationPolicy policy)
		{
            return new DigitalMultiChannelMemoryOptimizedReadMultiSamplePortUInt16AsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state, data, policy);
        }
		public virtual IAsyncResult BeginReadMultiSamplePortUInt16(Int32 samplesPerChannel, AsyncCallback callback, object state)
		{
            return new DigitalMultiChannelMultiSamplePortUInt16ReadAsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state);
        }
        [CLSCompliant(false)]
		public virtual UInt16[,] EndReadMultiSamplePortUInt16(IAsyncResult asyncResult, ref Int32 actualNumberOfSamplesPerChannelRead)
		{
            DigitalMultiChannelMemoryOptimizedReadMultiSamplePortUInt16AsyncResult ar = asyncResult as DigitalMultiChannelMemoryOptimizedReadMultiSamplePortUInt16AsyncResult;
            if (ar == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return ar.End(ref actualNumberOfSamplesPerChannelRead);
        }
        /// <summary>
        /// Counterpart of the allocating UInt16 Begin. It rejects memory-optimized results.
        /// </summary>
        [CLSCompliant(false)]
		public virtual UInt16[,] EndReadMultiSamplePortUInt16(IAsyncResult asyncResult)
		{
            DigitalMultiChannelMultiSamplePortUInt16ReadAsyncResult ar = asyncResult as DigitalMultiChannelMultiSamplePortUInt16ReadAsyncResult;
            if (ar == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return ar.End();
        }

		/// <summary>
		/// Memory-optimized Int32 form. The caller's buffer and policy travel inside the async
		/// result.
		/// </summary>
		public virtual IAsyncResult BeginReadMultiSamplePortInt32(Int32 samplesPerChannel, AsyncCallback callback, object state, Int32[,] data, ReallocationPolicy policy)
		{
            return new DigitalMultiChannelMemoryOptimizedReadMultiSamplePortInt32AsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state, data, policy);
        }
		public virtual IAsyncResult BeginReadMultiSamplePortInt32(Int32 samplesPerChannel, AsyncCallback callback, object state)
		{
            return new DigitalMultiChannelMultiSamplePortInt32ReadAsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state);
        }
		/// <summary>
		/// Finishes only the buffer-reusing Int32 read and reports the per-channel sample count
		/// through the ref argument.
		/// </summary>
		public virtual Int32[,] EndReadMultiSamplePortInt32(IAsyncResult asyncResult, ref Int32 actualNumberOfSamplesPerChannelRead)
		{
            DigitalMultiChannelMemoryOptimizedReadMultiSamplePortInt32AsyncResult ar = asyncResult as DigitalMultiChannelMemoryOptimizedReadMultiSamplePortInt32AsyncResult;
            if (ar == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return ar.End(ref actualNumberOfSamplesPerChannelRead);
        }
		public virtual Int32[,] EndReadMultiSamplePortInt32(IAsyncResult asyncResult)
		{
            DigitalMultiChannelMultiSamplePortInt32ReadAsyncResult ar = asyncResult as DigitalMultiChannelMultiSamplePortInt32ReadAsyncResult;
            if (ar == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return ar.End();
        }

        /// <summary>
        /// Memory-optimized UInt32 form, paired with the End overload that returns a sample count.
        /// </summary>
        [CLSCompliant(false)]
		public virtual IAsyncResult BeginReadMultiSamplePortUInt32(Int32 samplesPerChannel, AsyncCallback callback, object state, UInt32[,] data, ReallocationPolicy policy)
		{
            return new DigitalMultiChannelMemoryOptimizedReadMultiSamplePortUInt32AsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state, data, policy);
        }
		public virtual IAsyncResult BeginReadMultiSamplePortUInt32(Int32 samplesPerChannel, AsyncCallback callback, object state)
		{
            return new DigitalMultiChannelMultiSamplePortUInt32ReadAsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state);
        }
        [CLSCompliant(false)]
		public virtual UInt32[,] EndReadMultiSamplePortUInt32(IAsyncResult asyncResult, ref Int32 actualNumberOfSamplesPerChannelRead)
		{
            DigitalMultiChannelMemoryOptimizedReadMultiSamplePortUInt32AsyncResult ar = asyncResult as DigitalMultiChannelMemoryOptimizedReadMultiSamplePortUInt32AsyncResult;
            if (ar == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return ar.End(ref actualNumberOfSamplesPerChannelRead);
        }
        /// <summary>
        /// Finishes only the allocating UInt32 read.
        /// </summary>
        [CLSCompliant(false)]
		public virtual UInt32[,] EndReadMultiSamplePortUInt32(IAsyncResult asyncResult)
		{
            DigitalMultiChannelMultiSamplePortUInt32ReadAsyncResult ar = asyncResult as DigitalMultiChannelMultiSamplePortUInt32ReadAsyncResult;
            if (ar == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return ar.End();
        }

        /// <summary>
        /// The duration is handed to the async result object unchanged. The conversion to a sample
        /// count is left to that object.
        /// </summary>
        public virtual IAsyncResult BeginReadWaveform(
            TimeSpan duration,
            AsyncCallback callback,
            Object state) {
            return new DigitalMultiChannelWaveformReadAsyncResult(
                SynchronizeCallbacks, m_owner, this, duration, callback, state);
        }
        /// <summary>
        /// Sample-count form of the asynchronous waveform read. Both forms produce the same result
        /// type.
        /// </summary>
        public virtual IAsyncResult BeginReadWaveform(
            Int32 samplesPerChannel,
            AsyncCallback callback,
            Object state) {
            return new DigitalMultiChannelWaveformReadAsyncResult(
                SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state);
        }
        /// <summary>
        /// Both BeginReadWaveform overloads create DigitalMultiChannelWaveformReadAsyncResult, so
        /// this single End method finishes either one.
        /// </summary>
        public virtual DigitalWaveform[] EndReadWaveform(IAsyncResult asyncResult) {
            DigitalMultiChannelWaveformReadAsyncResult ar = asyncResult as DigitalMultiChannelWaveformReadAsyncResult;
            if (ar == null) {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return ar.End();
        }
        #endregion
	
		#endregion    

		#region  Common members

		/// <summary>
		/// The MarshalAs U1 attributes make the bool cross interop boundaries as a single byte in
		/// both directions.
		/// </summary>
		public virtual Boolean SynchronizeCallbacks
		{
		    [return: MarshalAs(UnmanagedType.U1)]
			get { return m_synchronizeCallbacks; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { m_synchronizeCallbacks = value; }
		}

		/// <summary>
		/// Returns the runtime type name, so a derived reader reports its own class name.
		/// </summary>
		public override string ToString()
		{
			return GetType().Name;
		}

		#endregion // Common Members

        #region Internal Methods
        
        /// <summary>
        /// The ReadDigital1D overloads pick the native read by element type through overload
        /// resolution on the array argument. They turn the native out count into the ref parameter
        /// the callers use.
        /// </summary>
        void ReadDigital1D(Int32 numSampsPerChan, Double timeout, FillMode fillMode, UInt32[] readArray, ref Int32 sampsPerChanRead) {
            m_owner.m_pTask.ReadDigitalU32(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }
        void ReadDigital1D(Int32 numSampsPerChan, Double timeout, FillMode fillMode, Int32[] readArray, ref Int32 sampsPerChanRead) {
            m_owner.m_pTask.ReadDigital1DI32(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }
        void ReadDigital1D(Int32 numSampsPerChan, Double timeout, FillMode fillMode, UInt16[] readArray, ref Int32 sampsPerChanRead) {
            m_owner.m_pTask.ReadDigitalU16(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }
        void ReadDigital1D(Int32 numSampsPerChan, Double timeout, FillMode fillMode, Int16[] readArray, ref Int32 sampsPerChanRead) {
            m_owner.m_pTask.ReadDigital1DI16(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }
        void ReadDigital1D(Int32 numSampsPerChan, Double timeout, FillMode fillMode, Byte[] readArray, ref Int32 sampsPerChanRead) {
            m_owner.m_pTask.ReadDigitalU8(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }

        /// <summary>
        /// The two-dimensional counterparts are used by the multi-sample port helpers. Rows are
        /// channels and columns are samples when called with GroupByChannel.
        /// </summary>
        void ReadDigital2D(Int32 numSampsPerChan, Double timeout, FillMode fillMode, UInt32[,] readArray, ref Int32 sampsPerChanRead) {
            m_owner.m_pTask.ReadDigital2DU32(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }
        void ReadDigital2D(Int32 numSampsPerChan, Double timeout, FillMode fillMode, Int32[,] readArray, ref Int32 sampsPerChanRead) {
            m_owner.m_pTask.ReadDigital2DI32(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }
        void ReadDigital2D(Int32 numSampsPerChan, Double timeout, FillMode fillMode, UInt16[,] readArray, ref Int32 sampsPerChanRead) {
            m_owner.m_pTask.ReadDigital2DU16(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }
        void ReadDigital2D(Int32 numSampsPerChan, Double timeout, FillMode fillMode, Int16[,] readArray, ref Int32 sampsPerChanRead) {
            m_owner.m_pTask.ReadDigital2DI16(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }
        void ReadDigital2D(Int32 numSampsPerChan, Double timeout, FillMode fillMode, Byte[,] readArray, ref Int32 sampsPerChanRead) {
            m_owner.m_pTask.ReadDigital2DU8(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }

        /// <summary>
        /// Reads up to numberOfSamples samples for every channel into one three-dimensional buffer,
        /// then splits it into one DigitalWaveform per channel. Timing and extended attributes are
        /// requested from the native read only when the stream's WaveformAttributeMode enables
        /// them. The unsafe modifier is needed for sizeof on DigitalState, a non-primitive type.
        /// </summary>
        private unsafe DigitalWaveform[] ReadWaveformCore(Int32 numberOfSamples) {
            // The requested count is capped by ReaderUtilities using the element size, so the
            // buffer below is sized from the capped value.
            numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(DigitalState));
            
            UInt32 resultNumberOfChannels = 0;
            UInt32 resultNumberOfLines = 0;
            m_owner.m_pTask.GetReadNumChans(out resultNumberOfChannels);
            m_owner.m_pTask.GetReadDigitalLinesBytesPerChan(out resultNumberOfLines);
            // The waveforms are created before the read because the extended-properties callback
            // is built over this array and may write attributes into them during the read.
            DigitalWaveform [] resultWaveforms = new DigitalWaveform[resultNumberOfChannels];
            for (UInt32 i = 0; i < resultNumberOfChannels; ++i) {
                resultWaveforms[i] = new DigitalWaveform(0,0);
            }
            // The buffer is indexed [sample, channel, line]. For example, 100 samples on 2
            // channels with 8 lines each allocates 1600 DigitalState elements.
            DigitalState [,,] data = new DigitalState[numberOfSamples,resultNumberOfChannels,resultNumberOfLines];
            
            var attributeMode = (WaveformAttributeModes)m_owner.Stream.WaveformAttributeMode;
            
            DAQmx.Api.Internal.Waveform[] singleChannelWaveformArray = null;
            // The timing array stays null unless the Timing flag is set. It is read further down
            // only under the same flag, so the null is never indexed.
            if ((attributeMode & WaveformAttributeModes.Timing) != 0) {
                singleChannelWaveformArray = new DAQmx.Api.Internal.Waveform[resultNumberOfChannels];
            }

            // Without the ExtendedProperties flag, the native read receives a null callback and a
            // zero context pointer.
            DAQmxSetWfmAttrCallbackPtr callback = null;
            IntPtr callbackData = IntPtr.Zero;
            if ((attributeMode & WaveformAttributeModes.ExtendedProperties) != 0) {
                var waveformAttributeCallback = new WaveformAttributeCallback<DigitalWaveform>(resultWaveforms);
                callback = waveformAttributeCallback.Delegate;
                callbackData = waveformAttributeCallback.CallbackData;
            }
            
            Int32 outNumberOfSamples = 0;
            Int32 bytesPerChanPointer = 0;
            
            // The native read fills this array with each channel's own line count, which can be
            // smaller than the widest channel.
            uint [] sampsPerChanPerLinePointer = new uint[resultNumberOfChannels];
	    // GroupByScanNumber is used because it matches the [sample, channel, line] layout of the
	    // buffer.
	    m_owner.m_pTask.InternalReadDigitalWaveform3DDigitalState(
                numberOfSamples,
                m_owner.Stream.TimeoutAsDouble,
                FillMode.GroupByScanNumber,
                singleChannelWaveformArray, // implicitly sized to resultNumberOfChannels
                callback,
                callbackData,
                data,
                out outNumberOfSamples,
                out bytesPerChanPointer,
                sampsPerChanPerLinePointer
            );
            
            // Each channel's slice is copied into its own [samples, lines] array because
            // DigitalWaveform data is loaded per channel.
            for (int j = 0; j < resultNumberOfChannels; ++j) {
                // The per-channel line count is used here, not the maximum. A 4-line channel in a
                // task whose widest channel has 8 lines gets a 4-column array, and the unused
                // columns in the shared buffer are skipped.
                UInt32 thisChannelBytesPerChan = sampsPerChanPerLinePointer[j];
                DigitalState[,] thisChannelData = new DigitalState[outNumberOfSamples,thisChannelBytesPerChan];
                for (Int32 sampleIndex = 0; sampleIndex < outNumberOfSamples; ++sampleIndex)
                {
                    for (UInt32 lineIndex = 0; lineIndex < thisChannelBytesPerChan; ++lineIndex)
                    {
                        thisChannelData[sampleIndex,lineIndex] = data[sampleIndex,j,lineIndex];
                    }
                }
                // The data and timing setters are reached through the waveform's IServiceProvider,
                // which returns an IDigitalWaveformService.
                var waveformService = ((IDigitalWaveformService)((IServiceProvider)(resultWaveforms[j])).GetService(typeof(IDigitalWaveformService)));
                waveformService.LoadData(thisChannelData);
                // Timing is applied only when TryCreateWaveformTiming accepts the t0 and dt
                // returned for this channel. Otherwise the waveform keeps the timing it was
                // constructed with, and no changed event is raised.
                if (((int)attributeMode & (int)WaveformAttributeModes.Timing) != 0) {
                    WaveformTiming newTiming = null;
                    if (ReaderUtilities.TryCreateWaveformTiming(
                        singleChannelWaveformArray[j].t0,
                        singleChannelWaveformArray[j].dt,
                        ref newTiming)
                    ) {
                        waveformService.SetTimingNoChangedEvent(newTiming);
                    }
                }
            }
            
            return resultWaveforms;
        }

        /// <summary>
        /// Allocates one element per read channel and reads a single sample grouped by channel. The
        /// returned array always has the channel count as its length, and the sample count the read
        /// reports is not consulted.
        /// </summary>
        private Byte[] ReadSingleSamplePortByteImpl() {
            uint chansToRead = 0;
            m_owner.m_pTask.GetReadNumChans(out chansToRead);
            Byte[] dataBuffer = new Byte[chansToRead];
            Int32 sampsPerChanRead = 0;
            ReadDigital1D(1, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, dataBuffer, ref sampsPerChanRead);
            return dataBuffer;
        }
        /// <summary>
        /// Same steps as the Byte helper at 16-bit signed width.
        /// </summary>
        private Int16[] ReadSingleSamplePortInt16Impl() {
            uint chansToRead = 0;
            m_owner.m_pTask.GetReadNumChans(out chansToRead);
            Int16[] dataBuffer = new Int16[chansToRead];
            Int32 sampsPerChanRead = 0;
            ReadDigital1D(1, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, dataBuffer, ref sampsPerChanRead);
            return dataBuffer;
        }
        /// <summary>
        /// Same steps as the Byte helper at 16-bit unsigned width.
        /// </summary>
        private UInt16[] ReadSingleSamplePortUInt16Impl() {
            uint chansToRead = 0;
            m_owner.m_pTask.GetReadNumChans(out chansToRead);
            UInt16[] dataBuffer = new UInt16[chansToRead];
            Int32 sampsPerChanRead = 0;
            ReadDigital1D(1, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, dataBuffer, ref sampsPerChanRead);
            return dataBuffer;
        }
        /// <summary>
        /// Same steps as the Byte helper at 32-bit signed width.
        /// </summary>
        private Int32[] ReadSingleSamplePortInt32Impl() {
            uint chansToRead = 0;
            m_owner.m_pTask.GetReadNumChans(out chansToRead);
            Int32[] dataBuffer = new Int32[chansToRead];
            Int32 sampsPerChanRead = 0;
            ReadDigital1D(1, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, dataBuffer, ref sampsPerChanRead);
            return dataBuffer;
        }
        /// <summary>
        /// Same steps as the Byte helper at 32-bit unsigned width.
        /// </summary>
        private UInt32[] ReadSingleSamplePortUInt32Impl() {
            uint chansToRead = 0;
            m_owner.m_pTask.GetReadNumChans(out chansToRead);
            UInt32[] dataBuffer = new UInt32[chansToRead];
            Int32 sampsPerChanRead = 0;
            ReadDigital1D(1, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, dataBuffer, ref sampsPerChanRead);
            return dataBuffer;
        }

        /// <summary>
        /// Reads into the caller's [channels, samples] buffer. A null buffer is rejected first.
        /// Under DoNotReallocate, a request larger than the column count is rejected before
        /// capping. Under ToGrow, a too-small buffer is replaced by a new [rows, samplesPerChannel]
        /// array that the caller receives through ref. The row count must equal the task's read
        /// channel count or its DIChannels count, and the policy is validated after any growth.
        /// </summary>
        private Byte[,] ReadMultiSamplePortByteImpl(Int32 samplesPerChannel, ref Byte[,] data, ReallocationPolicy policy, ref Int32 sampsPerChanRead) {
            if (data == null) {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            if (samplesPerChannel > data.GetLength(1) && policy == ReallocationPolicy.DoNotReallocate) {
                throw ExceptionBuilder.InvalidArrayLength();
            }
            // Capping uses the element size, so the cap can differ between widths for the same
            // task.
            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, samplesPerChannel, sizeof(Byte));
            bool canUnsquashInPlace = true;
            if (samplesPerChannel > data.GetLength(1)) {
                if (policy == ReallocationPolicy.DoNotReallocate) {
                    samplesPerChannel = data.Length;
                } else if (policy == ReallocationPolicy.ToGrow) {
                    data = new Byte[data.GetLength(0), samplesPerChannel];
                    // A freshly grown array is not the caller's original, so a short read below is
                    // trimmed with a copy instead of reshaping in place.
                    canUnsquashInPlace = false;
                }
            }
            uint chansToRead;
            m_owner.m_pTask.GetReadNumChans(out chansToRead);
            if (data.GetLength(0) != chansToRead && data.GetLength(0) != m_owner.DIChannels.Count) {
                throw ExceptionBuilder.InvalidArrayLength();
            }
            ReaderUtilities.ValidateReallocationPolicy(policy);
            Int32 samplesRead = 0;
            ReadDigital2D(samplesPerChannel, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, ref samplesRead);
            // The count is reported before the zero check, so the caller sees 0 even though an
            // empty array is returned.
            sampsPerChanRead = samplesRead;
            if (samplesRead == 0) {
                return new Byte[0, 0];
            }
            // When fewer samples arrive than there are columns, the result is reduced to
            // samplesRead columns. For example, 60 samples into a [2,100] buffer give a [2,60]
            // result, reshaped in place on the caller's array or copied out of a grown one.
            if (samplesRead < data.GetLength(1)) {
                if (canUnsquashInPlace) {
                    return ReaderUtilities.InPlaceUnsquashNoninterleavedMultiChannelData<Byte>(ref data, samplesRead);
                }
                return ReaderUtilities.TruncateNoninterleavedMultiChannelData<Byte>(data, samplesRead);
            }
            return data;
        }
        /// <summary>
        /// Same validation, growth, read and trimming steps as the Byte helper, with sizeof(Int16)
        /// passed to the capping helper.
        /// </summary>
        private Int16[,] ReadMultiSamplePortInt16Impl(Int32 samplesPerChannel, ref Int16[,] data, ReallocationPolicy policy, ref Int32 sampsPerChanRead) {
            if (data == null) {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            if (samplesPerChannel > data.GetLength(1) && policy == ReallocationPolicy.DoNotReallocate) {
                throw ExceptionBuilder.InvalidArrayLength();
            }
            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, samplesPerChannel, sizeof(Int16));
            bool canUnsquashInPlace = true;
            if (samplesPerChannel > data.GetLength(1)) {
                if (policy == ReallocationPolicy.DoNotReallocate) {
                    samplesPerChannel = data.Length;
                } else if (policy == ReallocationPolicy.ToGrow) {
                    data = new Int16[data.GetLength(0), samplesPerChannel];
                    canUnsquashInPlace = false;
                }
            }
            uint chansToRead;
            m_owner.m_pTask.GetReadNumChans(out chansToRead);
            if (data.GetLength(0) != chansToRead && data.GetLength(0) != m_owner.DIChannels.Count) {
                throw ExceptionBuilder.InvalidArrayLength();
            }
            ReaderUtilities.ValidateReallocationPolicy(policy);
            Int32 samplesRead = 0;
            ReadDigital2D(samplesPerChannel, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, ref samplesRead);
            sampsPerChanRead = samplesRead;
            if (samplesRead == 0) {
                return new Int16[0, 0];
            }
            if (samplesRead < data.GetLength(1)) {
                if (canUnsquashInPlace) {
                    return ReaderUtilities.InPlaceUnsquashNoninterleavedMultiChannelData<Int16>(ref data, samplesRead);
                }
                return ReaderUtilities.TruncateNoninterleavedMultiChannelData<Int16>(data, samplesRead);
            }
            return data;
        }
        /// <summary>
        /// Same steps as the Byte helper, with sizeof(UInt16) used for capping.
        /// </summary>
        private UInt16[,] ReadMultiSamplePortUInt16Impl(Int32 samplesPerChannel, ref UInt16[,] data, ReallocationPolicy policy, ref Int32 sampsPerChanRead) {
            if (data == null) {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            if (samplesPerChannel > data.GetLength(1) && policy == ReallocationPolicy.DoNotReallocate) {
                throw ExceptionBuilder.InvalidArrayLength();
            }
            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, samplesPerChannel, sizeof(UInt16));
            bool canUnsquashInPlace = true;
            if (samplesPerChannel > data.GetLength(1)) {
                if (policy == ReallocationPolicy.DoNotReallocate) {
                    samplesPerChannel = data.Length;
                } else if (policy == ReallocationPolicy.ToGrow) {
                    data = new UInt16[data.GetLength(0), samplesPerChannel];
                    canUnsquashInPlace = false;
                }
            }
            uint chansToRead;
            m_owner.m_pTask.GetReadNumChans(out chansToRead);
            if (data.GetLength(0) != chansToRead && data.GetLength(0) != m_owner.DIChannels.Count) {
                throw ExceptionBuilder.InvalidArrayLength();
            }
            ReaderUtilities.ValidateReallocationPolicy(policy);
            Int32 samplesRead = 0;
            ReadDigital2D(samplesPerChannel, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, ref samplesRead);
            sampsPerChanRead = samplesRead;
            if (samplesRead == 0) {
                return new UInt16[0, 0];
            }
            if (samplesRead < data.GetLength(1)) {
                if (canUnsquashInPlace) {
                    return ReaderUtilities.InPlaceUnsquashNoninterleavedMultiChannelData<UInt16>(ref data, samplesRead);
                }
                return ReaderUtilities.TruncateNoninterleavedMultiChannelData<UInt16>(data, samplesRead);
            }
            return data;
        }
        /// <summary>
        /// Same steps as the Byte helper, with sizeof(Int32) used for capping.
        /// </summary>
        private Int32[,] ReadMultiSamplePortInt32Impl(Int32 samplesPerChannel, ref Int32[,] data, ReallocationPolicy policy, ref Int32 sampsPerChanRead) {
            if (data == null) {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            if (samplesPerChannel > data.GetLength(1) && policy == ReallocationPolicy.DoNotReallocate) {
                throw ExceptionBuilder.InvalidArrayLength();
            }
            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, samplesPerChannel, sizeof(Int32));
            bool canUnsquashInPlace = true;
            if (samplesPerChannel > data.GetLength(1)) {
                if (policy == ReallocationPolicy.DoNotReallocate) {
                    samplesPerChannel = data.Length;
                } else if (policy == ReallocationPolicy.ToGrow) {
                    data = new Int32[data.GetLength(0), samplesPerChannel];
                    canUnsquashInPlace = false;
                }
            }
            uint chansToRead;
            m_owner.m_pTask.GetReadNumChans(out chansToRead);
            if (data.GetLength(0) != chansToRead && data.GetLength(0) != m_owner.DIChannels.Count) {
                throw ExceptionBuilder.InvalidArrayLength();
            }
            ReaderUtilities.ValidateReallocationPolicy(policy);
            Int32 samplesRead = 0;
            ReadDigital2D(samplesPerChannel, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, ref samplesRead);
            sampsPerChanRead = samplesRead;
            if (samplesRead == 0) {
                return new Int32[0, 0];
            }
            if (samplesRead < data.GetLength(1)) {
                if (canUnsquashInPlace) {
                    return ReaderUtilities.InPlaceUnsquashNoninterleavedMultiChannelData<Int32>(ref data, samplesRead);
                }
                return ReaderUtilities.TruncateNoninterleavedMultiChannelData<Int32>(data, samplesRead);
            }
            return data;
        }
        /// <summary>
        /// Same steps as the Byte helper, with sizeof(UInt32) used for capping.
        /// </summary>
        private UInt32[,] ReadMultiSamplePortUInt32Impl(Int32 samplesPerChannel, ref UInt32[,] data, ReallocationPolicy policy, ref Int32 sampsPerChanRead) {
            if (data == null) {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            if (samplesPerChannel > data.GetLength(1) && policy == ReallocationPolicy.DoNotReallocate) {
                throw ExceptionBuilder.InvalidArrayLength();
            }
            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, samplesPerChannel, sizeof(UInt32));
            bool canUnsquashInPlace = true;
            if (samplesPerChannel > data.GetLength(1)) {
                if (policy == ReallocationPolicy.DoNotReallocate) {
                    samplesPerChannel = data.Length;
                } else if (policy == ReallocationPolicy.ToGrow) {
                    data = new UInt32[data.GetLength(0), samplesPerChannel];
                    canUnsquashInPlace = false;
                }
            }
            uint chansToRead;
            m_owner.m_pTask.GetReadNumChans(out chansToRead);
            if (data.GetLength(0) != chansToRead && data.GetLength(0) != m_owner.DIChannels.Count) {
                throw ExceptionBuilder.InvalidArrayLength();
            }
            ReaderUtilities.ValidateReallocationPolicy(policy);
            Int32 samplesRead = 0;
            ReadDigital2D(samplesPerChannel, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, ref samplesRead);
            sampsPerChanRead = samplesRead;
            if (samplesRead == 0) {
                return new UInt32[0, 0];
            }
            if (samplesRead < data.GetLength(1)) {
                if (canUnsquashInPlace) {
                    return ReaderUtilities.InPlaceUnsquashNoninterleavedMultiChannelData<UInt32>(ref data, samplesRead);
                }
                return ReaderUtilities.TruncateNoninterleavedMultiChannelData<UInt32>(data, samplesRead);
            }
            return data;
        }

        /// <summary>
        /// Allocating multi-sample read. The count is capped, a [channels, samples] array is
        /// created, and it is read grouped by channel. A zero sample count produces a 0 by 0 array
        /// instead of channels rows of zero length. For example, 3 channels and 0 samples gives
        /// [0,0], while 3 channels and 50 samples gives [3,50].
        /// </summary>
        private Byte[,] ReadMultiSamplePortByteImpl(Int32 samplesPerChannel) {
            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, samplesPerChannel, sizeof(Byte));
            uint chansToRead;
            m_owner.m_pTask.GetReadNumChans(out chansToRead);
            Byte[,] dataBuffer = new Byte[samplesPerChannel != 0 ? chansToRead : 0u, samplesPerChannel];
            Int32 sampsPerChanRead = 0;
            ReadDigital2D(samplesPerChannel, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, dataBuffer, ref sampsPerChanRead);
            // A short read is always trimmed by copying, because the buffer is internal and no
            // caller holds it. For example, 30 of 50 samples on 3 channels yields a [3,30] array.
            if (sampsPerChanRead < samplesPerChannel) {
                return ReaderUtilities.TruncateNoninterleavedMultiChannelData<Byte>(dataBuffer, sampsPerChanRead);
            }
            return dataBuffer;
        }
        /// <summary>
        /// Same allocation and trimming as the Byte version, with 16-bit signed elements.
        /// </summary>
        private Int16[,] ReadMultiSamplePortInt16Impl(Int32 samplesPerChannel) {
            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, samplesPerChannel, sizeof(Int16));
            uint chansToRead;
            m_owner.m_pTask.GetReadNumChans(out chansToRead);
            Int16[,] dataBuffer = new Int16[samplesPerChannel != 0 ? chansToRead : 0u, samplesPerChannel];
            Int32 sampsPerChanRead = 0;
            ReadDigital2D(samplesPerChannel, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, dataBuffer, ref sampsPerChanRead);
            if (sampsPerChanRead < samplesPerChannel) {
                return ReaderUtilities.TruncateNoninterleavedMultiChannelData<Int16>(dataBuffer, sampsPerChanRead);
            }
            return dataBuffer;
        }
        /// <summary>
        /// Same allocation and trimming as the Byte version, with 16-bit unsigned elements.
        /// </summary>
        private UInt16[,] ReadMultiSamplePortUInt16Impl(Int32 samplesPerChannel) {
            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, samplesPerChannel, sizeof(UInt16));
            uint chansToRead;
            m_owner.m_pTask.GetReadNumChans(out chansToRead);
            UInt16[,] dataBuffer = new UInt16[samplesPerChannel != 0 ? chansToRead : 0u, samplesPerChannel];
            Int32 sampsPerChanRead = 0;
            ReadDigital2D(samplesPerChannel, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, dataBuffer, ref sampsPerChanRead);
            if (sampsPerChanRead < samplesPerChannel) {
                return ReaderUtilities.TruncateNoninterleavedMultiChannelData<UInt16>(dataBuffer, sampsPerChanRead);
            }
            return dataBuffer;
        }
        /// <summary>
        /// Same allocation and trimming as the Byte version, with 32-bit signed elements.
        /// </summary>
        private Int32[,] ReadMultiSamplePortInt32Impl(Int32 samplesPerChannel) {
            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, samplesPerChannel, sizeof(Int32));
            uint chansToRead;
            m_owner.m_pTask.GetReadNumChans(out chansToRead);
            Int32[,] dataBuffer = new Int32[samplesPerChannel != 0 ? chansToRead : 0u, samplesPerChannel];
            Int32 sampsPerChanRead = 0;
            ReadDigital2D(samplesPerChannel, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, dataBuffer, ref sampsPerChanRead);
            if (sampsPerChanRead < samplesPerChannel) {
                return ReaderUtilities.TruncateNoninterleavedMultiChannelData<Int32>(dataBuffer, sampsPerChanRead);
            }
            return dataBuffer;
        }
        /// <summary>
        /// Same allocation and trimming as the Byte version, with 32-bit unsigned elements.
        /// </summary>
        private UInt32[,] ReadMultiSamplePortUInt32Impl(Int32 samplesPerChannel) {
            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, samplesPerChannel, sizeof(UInt32));
            uint chansToRead;
            m_owner.m_pTask.GetReadNumChans(out chansToRead);
            UInt32[,] dataBuffer = new UInt32[samplesPerChannel != 0 ? chansToRead : 0u, samplesPerChannel];
            Int32 sampsPerChanRead = 0;
            ReadDigital2D(samplesPerChannel, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, dataBuffer, ref sampsPerChanRead);
            if (sampsPerChanRead < samplesPerChannel) {
                return ReaderUtilities.TruncateNoninterleavedMultiChannelData<UInt32>(dataBuffer, sampsPerChanRead);
            }
            return dataBuffer;
        }

        #endregion
    }
}
