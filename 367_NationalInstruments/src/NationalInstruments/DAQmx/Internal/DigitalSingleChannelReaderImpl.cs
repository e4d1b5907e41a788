/*
 * Reads samples from a single digital channel of a DAQmx task, either synchronously or through
 * Begin/End pairs. Results come back as bool line states, as 8-, 16- or 32-bit port values, or as
 * a DigitalWaveform. Every read goes through the Task taken from the DaqStream given to the
 * constructor, calling methods on its m_pTask and using the stream's timeout. Multi-sample port
 * reads are routed into private Internal helpers. These adjust the requested count through
 * ReaderUtilities, check that the task has a single channel, allocate or reuse a buffer, call the
 * ReadDigital1D overload for the element type, and shorten the result when fewer samples arrive.
 * Each Begin method hands its arguments to a dedicated async result object, and each End method
 * accepts only the result type that its paired Begin creates.
 */
using System; 
using System.IO; 
using System.Windows.Forms; 
using System.Runtime.InteropServices; 
using NationalInstruments.DAQmx;
using NationalInstruments.Restricted;
using NationalInstruments.DAQmx.Internal; 
using NationalInstruments.DAQmx.Api.Internal;
using System.Runtime.CompilerServices; 
using System.Security; 
using Microsoft.Win32;

namespace NationalInstruments.DAQmx.Internal
{
	/// <summary>
	/// Derives from MarshalByRefObject, so a caller in another application domain works with a
	/// proxy to this reader rather than a copy. Between calls it keeps only the owning task and the
	/// callback flag, and no sample buffers.
	/// </summary>
	internal class DigitalSingleChannelReaderImpl : MarshalByRefObject, IDigitalSingleChannelReader
	{
		/// <summary>
		/// Only the stream's owning task is kept; the stream itself is reached again later through
		/// m_owner.Stream for its timeout and waveform attribute mode.
		/// </summary>
		public DigitalSingleChannelReaderImpl(DaqStream stream) 
		{
			// A null stream is rejected before stream.m_owner is read, so the failure names the
			// argument instead of surfacing as a NullReferenceException.
			if (stream == null) 
			{
				throw ExceptionBuilder.ArgumentNull("stream");
			}
			m_owner = stream.m_owner;
			// Callback synchronization starts enabled; every Begin call reads the current value
			// through SynchronizeCallbacks.
			m_synchronizeCallbacks = true;
		}


		/// <summary>
		/// U1 marshaling makes the bool result cross interop boundaries as a single byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool ReadSingleSampleSingleLine()
		{
			// The single-channel check runs first, so a multi-channel task fails before any query
			// is made.
			ReaderUtilities.ValidateSingleChannel(m_owner);
			bool[] lineStates;
			uint retVal = 0U;
			// The line-read bytes per channel equals the number of bool elements one sample fills
			// for this channel. Only a value of exactly 1 fits the one-element buffer below; any
			// other value raises DAQ error -200463 carrying the task name.
			m_owner.m_pTask.GetReadDigitalLinesBytesPerChan(out retVal);
			if (retVal != 1U)
			{
				throw ExceptionBuilder.DaqExceptionWithCodeAndTaskName(-200463, m_owner.Name);
			}
			lineStates = new bool[1];
			int i32SampsPerChanRead = 0;
			int bytesPerSample = 0;
			// Requests one sample per channel into the one-element array. The count read and the
			// bytes per sample are not examined, so if no sample arrives the element keeps its
			// initial false value.
			m_owner.m_pTask.ReadDigitalLines1DBool(1, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, lineStates, 
				out i32SampsPerChanRead, out bytesPerSample);
			return lineStates[0];
		}
		/// <summary>
		/// Fills the caller's array with one sample's line states and returns that same array. Its
		/// length must equal the channel's line-read bytes per channel. For example, a channel
		/// reporting 8 needs an 8-element array, and a 7- or 9-element array throws before any
		/// read.
		/// </summary>
		public virtual bool[] ReadSingleSampleMultiLine(bool[] data)
		{
			if (data == null)
			{
				throw ExceptionBuilder.ArgumentNull("data");
			}
			// The null check comes before the channel check, so a null array is reported even on a
			// multi-channel task.
			ReaderUtilities.ValidateSingleChannel(m_owner);
			uint bytesPerChannel = 0U;
			m_owner.m_pTask.GetReadDigitalLinesBytesPerChan(out bytesPerChannel);
			if (data.GetLength(0) != (int) bytesPerChannel)
			{
				throw ExceptionBuilder.InvalidArrayLength();
			}
			int bytesPerSample;
			int i32SampsPerChanRead = 0;
			bytesPerSample = 0;
			// Unlike the allocating overload, this one does not examine the count read, so the
			// caller's array is returned even when the read yields no sample.
			m_owner.m_pTask.ReadDigitalLines1DBool(1, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, out i32SampsPerChanRead, 
				out bytesPerSample);
			return data;
		}
		/// <summary>
		/// Allocating variant: the array is sized from the bytes-per-channel query, so callers need
		/// not know how many lines the channel has.
		/// </summary>
		public virtual bool[] ReadSingleSampleMultiLine()
		{
			ReaderUtilities.ValidateSingleChannel(m_owner);
			bool[] lineStates;
			int samplesRead;
			uint bytesPerChan = 0U;
			m_owner.m_pTask.GetReadDigitalLinesBytesPerChan(out bytesPerChan);
			lineStates = new bool[(int) bytesPerChan];
			samplesRead = 0;
			int bytesPerSample = 0;
			m_owner.m_pTask.ReadDigitalLines1DBool(1, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, lineStates, out samplesRead, 
				out bytesPerSample);
			// When no sample is read, an empty array is returned instead of a buffer of default
			// false values. This lets callers tell "no data" from "all lines low".
			if (samplesRead < 1)
			{
				return new bool[0];
			}
			return lineStates;
		}
		/// <summary>
		/// Reads one port sample by asking the allocating multi-sample path for exactly one sample.
		/// That path does the count adjustment and the single-channel check.
		/// </summary>
		public virtual byte ReadSingleSamplePortByte()
		{
			byte[] data;
			data = this.ReadMultiSamplePortByte(1);
			int sample;
			// A zero-length result, meaning no sample was read, yields 0 rather than an index
			// error.
			if (data.Length > 0)
			{
				sample = data[0];
			}
			else
			{
				sample = 0;
			}
			byte result = (byte) sample;
			return result;
		}
		/// <summary>
		/// Same approach as the byte read, with 16-bit signed elements; an empty result gives 0.
		/// </summary>
		public virtual short ReadSingleSamplePortInt16()
		{
			short[] data;
			data = this.ReadMultiSamplePortInt16(1);
			int sample;
			if (data.Length > 0)
			{
				sample = data[0];
			}
			else
			{
				sample = 0;
			}
			short result = (short) sample;
			return result;
		}
		/// <summary>
		/// Same approach with 16-bit unsigned elements; an empty result gives 0.
		/// </summary>
		[System.CLSCompliant(false)]
		public virtual ushort ReadSingleSamplePortUInt16()
		{
			ushort[] data;
			data = this.ReadMultiSamplePortUInt16(1);
			int sample;
			if (data.Length > 0)
			{
				sample = data[0];
			}
			else
			{
				sample = 0;
			}
			ushort result = (ushort) sample;
			return result;
		}
		/// <summary>
		/// Reuses the unsigned scalar read and reinterprets the bits. In the default unchecked
		/// context a port value of 4294967295 becomes -1.
		/// </summary>
		public virtual int ReadSingleSamplePortInt32()
		{
			return (int) this.ReadSingleSamplePortUInt32();
		}
		[System.CLSCompliant(false)]
		public virtual uint ReadSingleSamplePortUInt32()
		{
			uint data = 0U;
			m_owner.m_pTask.ReadDigitalScalarU32(m_owner.Stream.TimeoutAsDouble, out data);
			return data;
		}
		/// <summary>
		/// Buffer-reusing overloads pass the caller's ref count on as an out argument. Whatever
		/// value it holds on entry is ignored and replaced with the number of samples actually
		/// read.
		/// </summary>
		public virtual byte[] ReadMultiSamplePortByte(int numberOfSamples, ref byte[] data, ReallocationPolicy policy, ref int 
			actualNumberOfSamplesRead)
		{
			return this.ReadMultiSamplePortByteInternal(numberOfSamples, ref data, policy, out actualNumberOfSamplesRead);
		}
		/// <summary>
		/// Allocating overloads always produce a new array; the Internal helpers do the count
		/// adjustment and trimming.
		/// </summary>
		public virtual byte[] ReadMultiSamplePortByte(int numberOfSamples)
		{
			return this.ReadMultiSamplePortByteInternal(numberOfSamples);
		}
		/// <summary>
		/// Only the allocating form is exposed here for signed 16-bit multi-sample reads.
		/// </summary>
		public virtual short[] ReadMultiSamplePortInt16(int numberOfSamples)
		{
			return this.ReadMultiSamplePortInt16Internal(numberOfSamples);
		}
		[System.CLSCompliant(false)]
		public virtual ushort[] ReadMultiSamplePortUInt16(int numberOfSamples, ref ushort[] data, ReallocationPolicy policy, ref 
			int actualNumberOfSamplesRead)
		{
			return this.ReadMultiSamplePortUInt16Internal(numberOfSamples, ref data, policy, out actualNumberOfSamplesRead);
		}
		[System.CLSCompliant(false)]
		public virtual ushort[] ReadMultiSamplePortUInt16(int numberOfSamples)
		{
			return this.ReadMultiSamplePortUInt16Internal(numberOfSamples);
		}
		public virtual int[] ReadMultiSamplePortInt32(int numberOfSamples, ref int[] data, ReallocationPolicy policy, ref int 
			actualNumberOfSamplesRead)
		{
			return this.ReadMultiSamplePortInt32Internal(numberOfSamples, ref data, policy, out actualNumberOfSamplesRead);
		}
		public virtual int[] ReadMultiSamplePortInt32(int numberOfSamples)
		{
			return this.ReadMultiSamplePortInt32Internal(numberOfSamples);
		}
		[System.CLSCompliant(false)]
		public virtual uint[] ReadMultiSamplePortUInt32(int numberOfSamples, ref uint[] data, ReallocationPolicy policy, ref int 
			actualNumberOfSamplesRead)
		{
			return this.ReadMultiSamplePortUInt32Internal(numberOfSamples, ref data, policy, out actualNumberOfSamplesRead);
		}
		[System.CLSCompliant(false)]
		public virtual uint[] ReadMultiSamplePortUInt32(int numberOfSamples)
		{
			return this.ReadMultiSamplePortUInt32Internal(numberOfSamples);
		}
		/// <summary>
		/// Converts the duration to a sample count from the task's sample clock rate, truncating
		/// toward zero. For example, 0.5 s at 1000 Hz gives 500 samples, 0.0015 s at 1000 Hz gives
		/// 1, and a zero duration gives 0. A negative duration throws before the rate is queried.
		/// </summary>
		public virtual DigitalWaveform ReadWaveform(TimeSpan duration)
		{
			if (duration < TimeSpan.Zero)
			{
				throw ExceptionBuilder.InvalidNegativeTimeSpan("duration");
			}
			int numberOfSamples;
			double rate;
			m_owner.m_pTask.GetSampClkRate(out rate);
			numberOfSamples = (int) (duration.TotalSeconds * rate);
			return this.ReadWaveformCore(numberOfSamples);
		}
		/// <summary>
		/// The count is passed unchanged; ReadWaveformCore applies the same count adjustment as for
		/// the duration overload.
		/// </summary>
		public virtual DigitalWaveform ReadWaveform(int numberOfSamples)
		{
			return this.ReadWaveformCore(numberOfSamples);
		}
		/// <summary>
		/// Each Begin method captures the value of SynchronizeCallbacks at the moment of the call
		/// and passes it, with the owning task and this reader, to a new async result. Changing the
		/// property afterwards does not change the value already passed.
		/// </summary>
		public virtual IAsyncResult BeginReadSingleSampleSingleLine(AsyncCallback callback, object state)
		{
			return new DigitalSingleChannelSingleSampleSingleLineReadAsyncResult(this.SynchronizeCallbacks, m_owner, 
				this, callback, state);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool EndReadSingleSampleSingleLine(IAsyncResult asyncResult)
		{
			// Every End method uses an as cast to the exact result type its paired Begin creates.
			// A null or differently typed IAsyncResult makes the cast yield null, and an
			// invalid-result exception is thrown before anything is read.
			DigitalSingleChannelSingleSampleSingleLineReadAsyncResult r = asyncResult as DigitalSingleChannelSingleSampleSingleLineReadAsyncResult;
			if (r == null)
			{
				throw ExceptionBuilder.InvalidIAsyncResult();
			}
			return r.End();
		}
		/// <summary>
		/// This overload hands the caller's array to the async result as given; nothing about it is
		/// checked in this method.
		/// </summary>
		public virtual IAsyncResult BeginReadSingleSampleMultiLine(AsyncCallback callback, object state, bool[] data)
		{
			return new DigitalSingleChannelSingleSampleMultiLineReadAsyncResult(this.SynchronizeCallbacks, m_owner, 
				this, callback, state, data);
		}
		public virtual IAsyncResult BeginReadSingleSampleMultiLine(AsyncCallback callback, object state)
		{
			return new DigitalSingleChannelSingleSampleMultiLineReadAsyncResult(this.SynchronizeCallbacks, m_owner, 
				this, callback, state);
		}
		public virtual bool[] EndReadSingleSampleMultiLine(IAsyncResult asyncResult)
		{
			DigitalSingleChannelSingleSampleMultiLineReadAsyncResult r = asyncResult as DigitalSingleChannelSingleSampleMultiLineReadAsyncResult;
			if (r == null)
			{
				throw ExceptionBuilder.InvalidIAsyncResult();
			}
			return r.End();
		}
		public virtual IAsyncResult BeginReadSingleSamplePortByte(AsyncCallback callback, object state)
		{
			return new DigitalSingleChannelSingleSamplePortByteReadAsyncResult(this.SynchronizeCallbacks, m_owner, 
				this, callback, state);
		}
		public virtual byte EndReadSingleSamplePortByte(IAsyncResult asyncResult)
		{
			DigitalSingleChannelSingleSamplePortByteReadAsyncResult r = asyncResult as DigitalSingleChannelSingleSamplePortByteReadAsyncResult;
			if (r == null)
			{
				throw ExceptionBuilder.InvalidIAsyncResult();
			}
			return r.End();
		}
		public virtual IAsyncResult BeginReadSingleSamplePortInt16(AsyncCallback callback, object state)
		{
			return new DigitalSingleChannelSingleSamplePortInt16ReadAsyncResult(this.SynchronizeCallbacks, m_owner, 
				this, callback, state);
		}
		public virtual short EndReadSingleSamplePortInt16(IAsyncResult asyncResult)
		{
			DigitalSingleChannelSingleSamplePortInt16ReadAsyncResult r = asyncResult as DigitalSingleChannelSingleSamplePortInt16ReadAsyncResult;
			if (r == null)
			{
				throw ExceptionBuilder.InvalidIAsyncResult();
			}
			return r.End();
		}
		public virtual IAsyncResult BeginReadSingleSamplePortUInt16(AsyncCallback callback, object state)
		{
			return new DigitalSingleChannelSingleSamplePortUInt16ReadAsyncResult(this.SynchronizeCallbacks, m_owner, 
				this, callback, state);
		}
		[System.CLSCompliant(false)]
		public virtual ushort EndReadSingleSamplePortUInt16(IAsyncResult asyncResult)
		{
			DigitalSingleChannelSingleSamplePortUInt16ReadAsyncResult r = asyncResult as DigitalSingleChannelSingleSamplePortUInt16ReadAsyncResult;
			if (r == null)
			{
				throw ExceptionBuilder.InvalidIAsyncResult();
			}
			return r.End();
		}
		public virtual IAsyncResult BeginReadSingleSamplePortInt32(AsyncCallback callback, object state)
		{
			return new DigitalSingleChannelSingleSamplePortInt32ReadAsyncResult(this.SynchronizeCallbacks, m_owner, 
				this, callback, state);
		}
		public virtual int EndReadSingleSamplePortInt32(IAsyncResult asyncResult)
		{
			DigitalSingleChannelSingleSamplePortInt32ReadAsyncResult r = asyncResult as DigitalSingleChannelSingleSamplePortInt32ReadAsyncResult;
			if (r == null)
			{
				throw ExceptionBuilder.InvalidIAsyncResult();
			}
			return r.End();
		}
		public virtual IAsyncResult BeginReadSingleSamplePortUInt32(AsyncCallback callback, object state)
		{
			return new DigitalSingleChannelSingleSamplePortUInt32ReadAsyncResult(this.SynchronizeCallbacks, m_owner, 
				this, callback, state);
		}
		[System.CLSCompliant(false)]
		public virtual uint EndReadSingleSamplePortUInt32(IAsyncResult asyncResult)
		{
			DigitalSingleChannelSingleSamplePortUInt32ReadAsyncResult r = asyncResult as DigitalSingleChannelSingleSamplePortUInt32ReadAsyncResult;
			if (r == null)
			{
				throw ExceptionBuilder.InvalidIAsyncResult();
			}
			return r.End();
		}
		/// <summary>
		/// The two Begin overloads create different result types. The one taking data and policy
		/// creates the memory-optimized result, which only the End overload with a ref count
		/// accepts. The other creates the plain result, which only the single-argument End accepts.
		/// </summary>
		public virtual IAsyncResult BeginReadMultiSamplePortByte(int numberOfSamples, AsyncCallback callback, object state, 
			byte[] data, ReallocationPolicy policy)
		{
			return new DigitalSingleChannelMemoryOptimizedReadMultiSamplePortByteAsyncResult(this.SynchronizeCallbacks, 
				m_owner, this, numberOfSamples, callback, state, data, policy);
		}
		public virtual IAsyncResult BeginReadMultiSamplePortByte(int numberOfSamples, AsyncCallback callback, object state)
		{
			return new DigitalSingleChannelMultiSamplePortByteReadAsyncResult(this.SynchronizeCallbacks, m_owner, 
				this, numberOfSamples, callback, state);
		}
		/// <summary>
		/// Example: passing the result of BeginReadMultiSamplePortByte(n, callback, state) here
		/// throws, because that result is not the memory-optimized type.
		/// </summary>
		public virtual byte[] EndReadMultiSamplePortByte(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead)
		{
			DigitalSingleChannelMemoryOptimizedReadMultiSamplePortByteAsyncResult r = asyncResult as DigitalSingleChannelMemoryOptimizedReadMultiSamplePortByteAsyncResult;
			if (r == null)
			{
				throw ExceptionBuilder.InvalidIAsyncResult();
			}
			return r.End(ref actualNumberOfSamplesRead);
		}
		public virtual byte[] EndReadMultiSamplePortByte(IAsyncResult asyncResult)
		{
			DigitalSingleChannelMultiSamplePortByteReadAsyncResult r = asyncResult as DigitalSingleChannelMultiSamplePortByteReadAsyncResult;
			if (r == null)
			{
				throw ExceptionBuilder.InvalidIAsyncResult();
			}
			return r.End();
		}
		/// <summary>
		/// Signed 16-bit multi-sample reads have only the plain async pair, matching the
		/// synchronous API above.
		/// </summary>
		public virtual IAsyncResult BeginReadMultiSamplePortInt16(int numberOfSamples, AsyncCallback callback, object state)
		{
			return new DigitalSingleChannelMultiSamplePortInt16ReadAsyncResult(this.SynchronizeCallbacks, m_owner, 
				this, numberOfSamples, callback, state);
		}
		public virtual short[] EndReadMultiSamplePortInt16(IAsyncResult asyncResult)
		{
			DigitalSingleChannelMultiSamplePortInt16ReadAsyncResult r = asyncResult as DigitalSingleChannelMultiSamplePortInt16ReadAsyncResult;
			if (r == null)
			{
				throw ExceptionBuilder.InvalidIAsyncResult();
			}
			return r.End();
		}
		/// <summary>
		/// Same pairing rule as for bytes: data and policy select the memory-optimized result, and
		/// only the ref-count End accepts it.
		/// </summary>
		[System.CLSCompliant(false)]
		public virtual IAsyncResult BeginReadMultiSamplePortUInt16(int numberOfSamples, AsyncCallback callback, object state, 
			ushort[] data, ReallocationPolicy policy)
		{
			return new DigitalSingleChannelMemoryOptimizedReadMultiSamplePortUInt16AsyncResult(this.SynchronizeCallbacks, 
				m_owner, this, numberOfSamples, callback, state, data, policy);
		}
		public virtual IAsyncResult BeginReadMultiSamplePortUInt16(int numberOfSamples, AsyncCallback callback, object 
			state)
		{
			return new DigitalSingleChannelMultiSamplePortUInt16ReadAsyncResult(this.SynchronizeCallbacks, m_owner, 
				this, numberOfSamples, callback, state);
		}
		[System.CLSCompliant(false)]
		public virtual ushort[] EndReadMultiSamplePortUInt16(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead)
		{
			DigitalSingleChannelMemoryOptimizedReadMultiSamplePortUInt16AsyncResult r = asyncResult as DigitalSingleChannelMemoryOptimizedReadMultiSamplePortUInt16AsyncResult;
			if (r == null)
			{
				throw ExceptionBuilder.InvalidIAsyncResult();
			}
			return r.End(ref actualNumberOfSamplesRead);
		}
		[System.CLSCompliant(false)]
		public virtual ushort[] EndReadMultiSamplePortUInt16(IAsyncResult asyncResult)
		{
			DigitalSingleChannelMultiSamplePortUInt16ReadAsyncResult r = asyncResult as DigitalSingleChannelMultiSamplePortUInt16ReadAsyncResult;
			if (r == null)
			{
				throw ExceptionBuilder.InvalidIAsyncResult();
			}
			return r.End();
		}
		/// <summary>
		/// Same pairing rule for signed 32-bit reads.
		/// </summary>
		public virtual IAsyncResult BeginReadMultiSamplePortInt32(int numberOfSamples, AsyncCallback callback, object state, 
			int[] data, ReallocationPolicy policy)
		{
			return new DigitalSingleChannelMemoryOptimizedReadMultiSamplePortInt32AsyncResult(this.SynchronizeCallbacks, 
				m_owner, this, numberOfSamples, callback, state, data, policy);
		}
		public virtual IAsyncResult BeginReadMultiSamplePortInt32(int numberOfSamples, AsyncCallback callback, object 
			state)
		{
			return new DigitalSingleChannelMultiSamplePortInt32ReadAsyncResult(this.SynchronizeCallbacks, m_owner, 
				this, numberOfSamples, callback, state);
		}
		public virtual int[] EndReadMultiSamplePortInt32(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead)
		{
			DigitalSingleChannelMemoryOptimizedReadMultiSamplePortInt32AsyncResult r = asyncResult as DigitalSingleChannelMemoryOptimizedReadMultiSamplePortInt32AsyncResult;
			if (r == null)
			{
				throw ExceptionBuilder.InvalidIAsyncResult();
			}
			return r.End(ref actualNumberOfSamplesRead);
		}
		public virtual int[] EndReadMultiSamplePortInt32(IAsyncResult asyncResult)
		{
			DigitalSingleChannelMultiSamplePortInt32ReadAsyncResult r = asyncResult as DigitalSingleChannelMultiSamplePortInt32ReadAsyncResult;
			if (r == null)
			{
				throw ExceptionBuilder.InvalidIAsyncResult();
			}
			return r.End();
		}
		/// <summary>
		/// Same pairing rule for unsigned 32-bit reads.
		/// </summary>
		[System.CLSCompliant(false)]
		public virtual IAsyncResult BeginReadMultiSamplePortUInt32(int numberOfSamples, AsyncCallback callback, object state, 
			uint[] data, ReallocationPolicy policy)
		{
			return new DigitalSingleChannelMemoryOptimizedReadMultiSamplePortUInt32AsyncResult(this.SynchronizeCallbacks, 
				m_owner, this, numberOfSamples, callback, state, data, policy);
		}
		public virtual IAsyncResult BeginReadMultiSamplePortUInt32(int numberOfSamples, AsyncCallback callback, object 
			state)
		{
			return new DigitalSingleChannelMultiSamplePortUInt32ReadAsyncResult(this.SynchronizeCallbacks, m_owner, 
				this, numberOfSamples, callback, state);
		}
		[System.CLSCompliant(false)]
		public virtual uint[] EndReadMultiSamplePortUInt32(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead)
		{
			DigitalSingleChannelMemoryOptimizedReadMultiSamplePortUInt32AsyncResult r = asyncResult as DigitalSingleChannelMemoryOptimizedReadMultiSamplePortUInt32AsyncResult;
			if (r == null)
			{
				throw ExceptionBuilder.InvalidIAsyncResult();
			}
			return r.End(ref actualNumberOfSamplesRead);
		}
		[System.CLSCompliant(false)]
		public virtual uint[] EndReadMultiSamplePortUInt32(IAsyncResult asyncResult)
		{
			DigitalSingleChannelMultiSamplePortUInt32ReadAsyncResult r = asyncResult as DigitalSingleChannelMultiSamplePortUInt32ReadAsyncResult;
			if (r == null)
			{
				throw ExceptionBuilder.InvalidIAsyncResult();
			}
			return r.End();
		}
		/// <summary>
		/// The duration is passed to the async result as given; this method does not repeat the
		/// negative-duration check made by the synchronous ReadWaveform(TimeSpan).
		/// </summary>
		public virtual IAsyncResult BeginReadWaveform(TimeSpan duration, AsyncCallback callback, object state)
		{
			return new DigitalSingleChannelWaveformReadAsyncResult(this.SynchronizeCallbacks, m_owner, this, 
				duration, callback, state);
		}
		public virtual IAsyncResult BeginReadWaveform(int numberOfSamples, AsyncCallback callback, object state)
		{
			return new DigitalSingleChannelWaveformReadAsyncResult(this.SynchronizeCallbacks, m_owner, this, numberOfSamples, 
				callback, state);
		}
		/// <summary>
		/// Both BeginReadWaveform overloads create the same result type, so either may be ended
		/// here.
		/// </summary>
		public virtual DigitalWaveform EndReadWaveform(IAsyncResult asyncResult)
		{
			DigitalSingleChannelWaveformReadAsyncResult r = asyncResult as DigitalSingleChannelWaveformReadAsyncResult;
			if (r == null)
			{
				throw ExceptionBuilder.InvalidIAsyncResult();
			}
			return r.End();
		}
		/// <summary>
		/// The constructor sets this to true, and every Begin method reads it when called.
		/// </summary>
		public virtual bool SynchronizeCallbacks
		{
			// U1 marshaling keeps the bool one byte wide in both directions when the property is
			// used through interop.
			[return: MarshalAs(UnmanagedType.U1)]
get
			{
				return m_synchronizeCallbacks;
			}

			[param: MarshalAs(UnmanagedType.U1)]
set
			{
				m_synchronizeCallbacks = value;
			}

		}


		/// <summary>
		/// Returns only the runtime type name, so a derived reader reports its own name.
		/// </summary>
		public override string ToString()
		{
			return this.GetType().Name;
		}
		/// <summary>Reads data as unsigned 32-bit integers.</summary>
		private void ReadDigital1D(int numSampsPerChan, double timeout, FillMode fillMode, uint[] readArray, out int 
			sampsPerChanRead)
		{
			// Overload resolution on the array element type selects which task read fills the
			// buffer. This lets every Internal helper use the same call shape for byte, short,
			// ushort, int and uint.
			m_owner.m_pTask.ReadDigitalU32(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
		}
		/// <summary> Reads data as signed 32-bit integers.</summary>
		private void ReadDigital1D(int numSampsPerChan, double timeout, FillMode fillMode, int[] readArray, out int 
			sampsPerChanRead)
		{
			m_owner.m_pTask.ReadDigital1DI32(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
		}
		/// <summary>Reads data as unsigned 16-bit integers.</summary>
		private void ReadDigital1D(int numSampsPerChan, double timeout, FillMode fillMode, ushort[] readArray, out int 
			sampsPerChanRead)
		{
			m_owner.m_pTask.ReadDigitalU16(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
		}
		/// <summary>Reads data as signed 16-bit integers.</summary>
		private void ReadDigital1D(int numSampsPerChan, double timeout, FillMode fillMode, short[] readArray, out int 
			sampsPerChanRead)
		{
			m_owner.m_pTask.ReadDigital1DI16(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
		}
		/// <summary>Reads data as unsigned 8-bit integers.</summary>
		private void ReadDigital1D(int numSampsPerChan, double timeout, FillMode fillMode, byte[] readArray, out int 
			sampsPerChanRead)
		{
			m_owner.m_pTask.ReadDigitalU8(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
		}
		/// <summary>
		/// Reads the requested number of samples for every line of the channel into a
		/// DigitalWaveform. The stream's WaveformAttributeMode decides whether timing and extended
		/// attributes are captured.
		/// </summary>
		private unsafe DigitalWaveform ReadWaveformCore(int numberOfSamples)
		{
			Waveform[] waveformArray; 
			DigitalState[,] data; 
			DigitalWaveform waveform; 
			IDigitalWaveformService serviceProvider; 
			DigitalState[,] loadedStates; 
			// The count is first replaced by ReaderUtilities' result for DigitalState-sized
			// elements, so the buffer below is sized from the adjusted value; sizeof(DigitalState)
			// needs the unsafe method context.
			numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, 
				sizeof(DigitalState));
			ReaderUtilities.ValidateSingleChannel(m_owner);
			uint dataLength = 0;
			// The line-read bytes per channel gives the buffer's second dimension. For example,
			// 100 samples on an 8-line channel give a DigitalState[100, 8] buffer.
			m_owner.m_pTask.GetReadDigitalLinesBytesPerChan(out dataLength);
			// The waveform is created empty before the read because the extended-attribute
			// callback must be bound to it before the read is issued.
			waveform = new DigitalWaveform(0, 0);
			data = new DigitalState[numberOfSamples, (int) dataLength];
			WaveformAttributeModes mode = m_owner.Stream.WaveformAttributeMode; 
			waveformArray = null; 
			// The Timing bit is tested once and kept. Only when it is set does a one-element
			// Waveform array receive t0 and dt from the read; otherwise null is passed and no
			// timing is applied afterwards.
			int t0TimingFlag = ((int) mode) & ((int) WaveformAttributeModes.Timing); 
			if (t0TimingFlag != 0)
			{
				waveformArray = new Waveform[1];
			}
			DAQmxSetWfmAttrCallbackPtr waveformAttributeDelegate = null; 
			IntPtr callbackData = IntPtr.Zero;
			// With ExtendedProperties set, a callback wrapper bound to the waveform supplies the
			// delegate and context pointer passed to the read. Without it, the delegate stays null
			// and the pointer stays IntPtr.Zero.
			if ((mode & WaveformAttributeModes.ExtendedProperties) != 0)
			{
				WaveformAttributeCallback<DigitalWaveform> cb = new WaveformAttributeCallback<DigitalWaveform>(waveform); 
				waveformAttributeDelegate = cb.Delegate;
				callbackData = cb.CallbackData;
			}
			int samplesPerChannelRead = 0;
			int reserved1 = 0; 
			// GroupByScanNumber lays the data out sample by sample, with all lines of one sample
			// together, which fits the [sample, line] shape of the buffer.
			m_owner.m_pTask.InternalReadDigitalWaveform2DDigitalState(numberOfSamples, m_owner.Stream.TimeoutAsDouble, 
				FillMode.GroupByScanNumber, waveformArray, waveformAttributeDelegate, callbackData, data, out samplesPerChannelRead, 
				out reserved1, null);
			loadedStates = data; 
			// On a short read, for example 60 of 100 samples, the buffer is passed through the
			// interleaved truncation with the count read, so the waveform is loaded from that
			// result instead of the full buffer.
			if (samplesPerChannelRead < numberOfSamples)
			{
				loadedStates = ReaderUtilities.TruncateInterleavedMultiChannelData<DigitalState>(data, samplesPerChannelRead);
			} 
			// The data is loaded through the IDigitalWaveformService that the waveform returns
			// from its IServiceProvider implementation.
			serviceProvider = (IDigitalWaveformService) ((IServiceProvider)waveform).GetService(typeof(IDigitalWaveformService));
			serviceProvider.LoadData(loadedStates);
			if (t0TimingFlag != 0)
			{
				WaveformTiming t0Timing = null;
				// Timing is applied only when TryCreateWaveformTiming accepts the t0 and dt that
				// the read returned; otherwise the waveform keeps the timing it was created with.
				if (ReaderUtilities.TryCreateWaveformTiming(waveformArray[0].t0, waveformArray[0].dt, ref t0Timing))
				{
					serviceProvider.SetTimingNoChangedEvent(t0Timing);
				}
			}
			return waveform;
		}

		public static int Id = 12; 
		/// <summary>
		/// Backing field for SynchronizeCallbacks.
		/// </summary>
		private bool m_synchronizeCallbacks;
		/// <summary>
		/// Owning task of the stream given to the constructor. Every synchronous read and every
		/// Begin call goes through it.
		/// </summary>
		private Task m_owner;
		/// <summary>
		/// Buffer-reusing read. The signed 16-bit, unsigned 16-bit and both 32-bit helpers below
		/// follow the same steps. The order is: reject null data, reject a too-small buffer under
		/// DoNotReallocate, adjust the count, apply the policy, validate the channel and the
		/// policy, allocate if needed, read, then trim.
		/// </summary>
		private byte[] ReadMultiSamplePortByteInternal(int numberOfSamples, ref byte[] data, ReallocationPolicy policy, 
			out int actualNumberOfSamplesRead)
		{
			byte[] dataReference = data;
			if (dataReference == null)
			{
				throw ExceptionBuilder.ArgumentNull("data");
			}
			// Example: asking for 100 samples into a 50-element buffer with DoNotReallocate throws
			// here, before the count is adjusted.
			if (numberOfSamples > dataReference.Length && policy == ReallocationPolicy.DoNotReallocate)
			{
				throw ExceptionBuilder.InvalidArrayLength();
			}
			unsafe
			{
				// Element size 1 matches byte; the other helpers pass sizeof of their own element
				// type.
				numberOfSamples = 
					ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, 1);
			}

			dataReference = data;
			if (dataReference != null)
			{
				int referenceDataLength = dataReference.Length;
				// Only an adjusted count larger than the buffer matters here. Under
				// DoNotReallocate the count is clamped to the buffer length. Under ToGrow the
				// array is dropped so that a right-sized one is allocated below. Any other policy
				// leaves both the count and the buffer as they are.
				if (numberOfSamples > referenceDataLength)
				{
					if (policy == ReallocationPolicy.DoNotReallocate)
					{
						numberOfSamples = referenceDataLength;
					}
					else if (policy == ReallocationPolicy.ToGrow)
					{
						// Because data is a ref parameter, the array allocated below also replaces
						// the caller's reference.
						data = null;
					}
				}
			}

			// The channel and policy checks come after the buffer decisions but before anything is
			// allocated or read.
			ReaderUtilities.ValidateSingleChannel(m_owner);
			ReaderUtilities.ValidateReallocationPolicy(policy);
			if (data == null)
			{
				unsafe
				{
					data = new byte[numberOfSamples];
				}
			} 
			int samplesPerChannelRead;
			// With one channel, GroupByChannel makes the buffer a plain sequence of port samples.
			ReadDigital1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, 
				out samplesPerChannelRead);
			// The out count is the number of samples actually read, which can be below the
			// requested count.
			actualNumberOfSamplesRead = samplesPerChannelRead;
			// Example: a short read of 30 out of 50 returns the truncation of the buffer to 30.
			// The caller's ref data still refers to the full-length buffer that was filled.
			if (samplesPerChannelRead < numberOfSamples)
			{
				return ReaderUtilities.TruncateSingleChannelData<byte>(data, samplesPerChannelRead);
			}
			return data;
		}
		/// <summary>
		/// Same steps as the byte helper, with 2-byte signed elements passed to the count
		/// adjustment.
		/// </summary>
		private short[] ReadMultiSamplePortInt16Internal(int numberOfSamples, ref short[] data, ReallocationPolicy 
			policy, out int actualNumberOfSamplesRead)
		{
			short[] dataReference = data;
			if (dataReference == null)
			{
				throw ExceptionBuilder.ArgumentNull("data");
			}
			if (numberOfSamples > dataReference.Length && policy == ReallocationPolicy.DoNotReallocate)
			{
				throw ExceptionBuilder.InvalidArrayLength();
			}
			unsafe
			{
				numberOfSamples = 
					ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(short));
			}

			dataReference = data;
			if (dataReference != null)
			{
				int referenceDataLength = dataReference.Length;
				if (numberOfSamples > referenceDataLength)
				{
					if (policy == ReallocationPolicy.DoNotReallocate)
					{
						numberOfSamples = referenceDataLength;
					}
					else if (policy == ReallocationPolicy.ToGrow)
					{
						data = null;
					}
				}
			}

			// As in the byte helper, channel and policy are validated only after the buffer
			// decisions.
			ReaderUtilities.ValidateSingleChannel(m_owner);
			ReaderUtilities.ValidateReallocationPolicy(policy);
			if (data == null)
			{
				unsafe
				{
					data = new short[numberOfSamples];
				}
			} 
			int samplesPerChannelRead;
			ReadDigital1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, 
				out samplesPerChannelRead);
			actualNumberOfSamplesRead = samplesPerChannelRead;
			if (samplesPerChannelRead < numberOfSamples)
			{
				return ReaderUtilities.TruncateSingleChannelData<short>(data, samplesPerChannelRead);
			}
			return data;
		}
		/// <summary>
		/// Same steps as the byte helper, with 2-byte unsigned elements.
		/// </summary>
		private ushort[] ReadMultiSamplePortUInt16Internal(int numberOfSamples, ref ushort[] data, ReallocationPolicy 
			policy, out int actualNumberOfSamplesRead)
		{
			ushort[] dataReference = data;
			if (dataReference == null)
			{
				throw ExceptionBuilder.ArgumentNull("data");
			}
			if (numberOfSamples > dataReference.Length && policy == ReallocationPolicy.DoNotReallocate)
			{
				throw ExceptionBuilder.InvalidArrayLength();
			}
			unsafe
			{
				numberOfSamples = 
					ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(ushort));
			}

			dataReference = data;
			if (dataReference != null)
			{
				int referenceDataLength = dataReference.Length;
				if (numberOfSamples > referenceDataLength)
				{
					if (policy == ReallocationPolicy.DoNotReallocate)
					{
						numberOfSamples = referenceDataLength;
					}
					else if (policy == ReallocationPolicy.ToGrow)
					{
						data = null;
					}
				}
			}

			ReaderUtilities.ValidateSingleChannel(m_owner);
			ReaderUtilities.ValidateReallocationPolicy(policy);
			if (data == null)
			{
				unsafe
				{
					data = new ushort[numberOfSamples];
				}
			} 
			int samplesPerChannelRead;
			ReadDigital1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, 
				out samplesPerChannelRead);
			actualNumberOfSamplesRead = samplesPerChannelRead;
			if (samplesPerChannelRead < numberOfSamples)
			{
				return ReaderUtilities.TruncateSingleChannelData<ushort>(data, samplesPerChannelRead);
			}
			return data;
		}
		/// <summary>
		/// Same steps as the byte helper, with 4-byte signed elements; the public Int32 overload
		/// with ref data calls this.
		/// </summary>
		private int[] ReadMultiSamplePortInt32Internal(int numberOfSamples, ref int[] data, ReallocationPolicy policy, 
			out int actualNumberOfSamplesRead)
		{
			int[] dataReference = data;
			if (dataReference == null)
			{
				throw ExceptionBuilder.ArgumentNull("data");
			}
			if (numberOfSamples > dataReference.Length && policy == ReallocationPolicy.DoNotReallocate)
			{
				throw ExceptionBuilder.InvalidArrayLength();
			}
			unsafe
			{
				numberOfSamples = 
					ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(int));
			}

			dataReference = data;
			if (dataReference != null)
			{
				int referenceDataLength = dataReference.Length;
				if (numberOfSamples > referenceDataLength)
				{
					if (policy == ReallocationPolicy.DoNotReallocate)
					{
						numberOfSamples = referenceDataLength;
					}
					else if (policy == ReallocationPolicy.ToGrow)
					{
						data = null;
					}
				}
			}

			ReaderUtilities.ValidateSingleChannel(m_owner);
			ReaderUtilities.ValidateReallocationPolicy(policy);
			if (data == null)
			{
				unsafe
				{
					data = new int[numberOfSamples];
				}
			} 
			int samplesPerChannelRead;
			ReadDigital1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, 
				out samplesPerChannelRead);
			actualNumberOfSamplesRead = samplesPerChannelRead;
			if (samplesPerChannelRead < numberOfSamples)
			{
				return ReaderUtilities.TruncateSingleChannelData<int>(data, samplesPerChannelRead);
			}
			return data;
		}
		/// <summary>
		/// Same steps as the byte helper, with 4-byte unsigned elements.
		/// </summary>
		private uint[] ReadMultiSamplePortUInt32Internal(int numberOfSamples, ref uint[] data, ReallocationPolicy 
			policy, out int actualNumberOfSamplesRead)
		{
			uint[] dataReference = data;
			if (dataReference == null)
			{
				throw ExceptionBuilder.ArgumentNull("data");
			}
			if (numberOfSamples > dataReference.Length && policy == ReallocationPolicy.DoNotReallocate)
			{
				throw ExceptionBuilder.InvalidArrayLength();
			}
			unsafe
			{
				numberOfSamples = 
					ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(uint));
			}

			dataReference = data;
			if (dataReference != null)
			{
				int referenceDataLength = dataReference.Length;
				if (numberOfSamples > referenceDataLength)
				{
					if (policy == ReallocationPolicy.DoNotReallocate)
					{
						numberOfSamples = referenceDataLength;
					}
					else if (policy == ReallocationPolicy.ToGrow)
					{
						data = null;
					}
				}
			}

			ReaderUtilities.ValidateSingleChannel(m_owner);
			ReaderUtilities.ValidateReallocationPolicy(policy);
			if (data == null)
			{
				unsafe
				{
					data = new uint[numberOfSamples];
				}
			} 
			int samplesPerChannelRead;
			ReadDigital1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, 
				out samplesPerChannelRead);
			actualNumberOfSamplesRead = samplesPerChannelRead;
			// A short read returns the truncated result while the ref data keeps the full buffer.
			if (samplesPerChannelRead < numberOfSamples)
			{
				return ReaderUtilities.TruncateSingleChannelData<uint>(data, samplesPerChannelRead);
			}
			return data;
		}
		/// <summary>
		/// Allocating byte helper: there is no policy, and the buffer is always new and exactly as
		/// long as the adjusted count. ReadSingleSamplePortByte relies on this path with a count of
		/// 1.
		/// </summary>
		private byte[] ReadMultiSamplePortByteInternal(int numberOfSamples)
		{
			unsafe
			{
				numberOfSamples = 
					ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(byte));
			}

			// The single-channel check follows the count adjustment, as in ReadWaveformCore.
			ReaderUtilities.ValidateSingleChannel(m_owner);
			byte[] data = new byte[numberOfSamples];
			int samplesPerChannelRead;
			ReadDigital1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, 
				out samplesPerChannelRead);
			// A short read is trimmed, so for example 3 of 10 requested samples gives the
			// truncation to 3, and 0 read lets the single-sample callers fall back to 0.
			if (samplesPerChannelRead < numberOfSamples)
			{
				return ReaderUtilities.TruncateSingleChannelData<byte>(data, samplesPerChannelRead);
			}
			return data;
		}
		/// <summary>
		/// Allocating signed 16-bit helper; same steps as the byte version with 2-byte elements,
		/// and used by ReadSingleSamplePortInt16.
		/// </summary>
		private short[] ReadMultiSamplePortInt16Internal(int numberOfSamples)
		{
			unsafe
			{
				numberOfSamples = 
					ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(short));
			}

			ReaderUtilities.ValidateSingleChannel(m_owner);
			short[] data = new short[numberOfSamples];
			int samplesPerChannelRead;
			ReadDigital1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, 
				out samplesPerChannelRead);
			if (samplesPerChannelRead < numberOfSamples)
			{
				return ReaderUtilities.TruncateSingleChannelData<short>(data, samplesPerChannelRead);
			}
			return data;
		}
		/// <summary>
		/// Allocating unsigned 16-bit helper; same steps with 2-byte elements, and used by
		/// ReadSingleSamplePortUInt16.
		/// </summary>
		private ushort[] ReadMultiSamplePortUInt16Internal(int numberOfSamples)
		{
			unsafe
			{
				numberOfSamples = 
					ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(ushort));
			}

			ReaderUtilities.ValidateSingleChannel(m_owner);
			ushort[] data = new ushort[numberOfSamples];
			int samplesPerChannelRead;
			ReadDigital1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, 
				out samplesPerChannelRead);
			if (samplesPerChannelRead < numberOfSamples)
			{
				return ReaderUtilities.TruncateSingleChannelData<ushort>(data, samplesPerChannelRead);
			}
			return data;
		}
		/// <summary>
		/// Allocating signed 32-bit helper; same steps with 4-byte elements.
		/// </summary>
		private int[] ReadMultiSamplePortInt32Internal(int numberOfSamples)
		{
			unsafe
			{
				numberOfSamples = 
					ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(int));
			}

			ReaderUtilities.ValidateSingleChannel(m_owner);
			int[] data = new int[numberOfSamples];
			int samplesPerChannelRead;
			ReadDigital1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, 
				out samplesPerChannelRead);
			if (samplesPerChannelRead < numberOfSamples)
			{
				return ReaderUtilities.TruncateSingleChannelData<int>(data, samplesPerChannelRead);
			}
			return data;
		}
		/// <summary>
		/// Allocating unsigned 32-bit helper; same steps with 4-byte elements. The single-sample
		/// UInt32 read does not use it.
		/// </summary>
		private uint[] ReadMultiSamplePortUInt32Internal(int numberOfSamples)
		{
			unsafe
			{
				numberOfSamples = 
					ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(uint));
			}

			ReaderUtilities.ValidateSingleChannel(m_owner);
			uint[] data = new uint[numberOfSamples];
			int samplesPerChannelRead;
			ReadDigital1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, 
				out samplesPerChannelRead);
			// A read shorter than the adjusted count returns the truncation to the count read; a
			// full read returns the buffer itself.
			if (samplesPerChannelRead < numberOfSamples)
			{
				return ReaderUtilities.TruncateSingleChannelData<uint>(data, samplesPerChannelRead);
			}
			return data;
		}
	}
}
