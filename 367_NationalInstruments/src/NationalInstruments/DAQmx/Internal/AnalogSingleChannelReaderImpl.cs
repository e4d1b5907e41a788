/*
 * Reads single-channel analog input from the task that owns a DaqStream, returning plain doubles,
 * waveforms, or power measurements of voltage and current. Most synchronous overloads funnel into
 * a private Core method that caps the count, calls ValidateSingleChannel, calls the task's native
 * read with the stream timeout, and shapes the result. Each Begin method wraps a read in an async
 * result object bound to this reader and the task. The matching End method casts the IAsyncResult
 * back to that exact type. Overloads that take a buffer honour a ReallocationPolicy, which decides
 * whether a buffer that is too small makes the call throw, limits the count, or is replaced.
 */
namespace NationalInstruments.DAQmx.Internal
{
	internal class AnalogSingleChannelReaderImpl : global::System.MarshalByRefObject, global::NationalInstruments.Restricted.IAnalogSingleChannelReader
	{
		/// <summary>
		/// Only the owning task is kept from the stream; every read later goes through that task's
		/// native handle and its stream's timeout. Callbacks are synchronized by default.
		/// </summary>
		public AnalogSingleChannelReaderImpl(DaqStream stream)
		{
			if (stream == null)
			{
				throw global::NationalInstruments.DAQmx.Internal.ExceptionBuilder.ArgumentNull("stream");
			}
			this.m_owner = stream.m_owner;
			this.m_synchronizeCallbacks = true;
		}

		public virtual double ReadSingleSample()
		{
			double result;
			// The timeout is read from the owner's stream on each call, so a change to it applies
			// from the next read on.
			this.m_owner.m_pTask.ReadAnalogScalarF64(this.m_owner.Stream.TimeoutAsDouble, out result);
			return result;
		}

		public virtual double[] ReadMultiSample(int numberOfSamples, ref double[] data, global::NationalInstruments.DAQmx.ReallocationPolicy policy, ref int actualNumberOfSamplesRead)
		{
			return this.ReadMultiSampleCore(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
		}

		public virtual double[] ReadMultiSample(int numberOfSamples)
		{
			return this.ReadMultiSampleCore(numberOfSamples);
		}

		/// <summary>
		/// Converts the duration to a sample count using the task's current sample clock rate,
		/// truncating toward zero. For example, 0.5 s at 1000 Hz gives 500, while 0.0015 s at 1000
		/// Hz gives 1.5, which the cast turns into 1. The result is passed to the public virtual
		/// count overload, so an override of that overload also applies here.
		/// </summary>
		public virtual AnalogWaveform<double> ReadWaveformGeneric(global::System.TimeSpan duration, AnalogWaveform<double> data, global::NationalInstruments.DAQmx.ReallocationPolicy policy)
		{
			if (duration < global::System.TimeSpan.Zero)
			{
				throw global::NationalInstruments.DAQmx.Internal.ExceptionBuilder.InvalidNegativeTimeSpan("duration");
			}
			double sampleRate;
			this.m_owner.m_pTask.GetSampClkRate(out sampleRate);
			int sampleCount = (int)(duration.TotalSeconds * sampleRate);
			return this.ReadWaveformGeneric(sampleCount, data, policy);
		}

		/// <summary>
		/// Uses the same duration-to-count conversion as the buffered overload, but goes straight
		/// to the allocating core method instead of through a virtual overload.
		/// </summary>
		public virtual AnalogWaveform<double> ReadWaveformGeneric(global::System.TimeSpan duration)
		{
			if (duration < global::System.TimeSpan.Zero)
			{
				throw global::NationalInstruments.DAQmx.Internal.ExceptionBuilder.InvalidNegativeTimeSpan("duration");
			}
			double sampleRate;
			this.m_owner.m_pTask.GetSampClkRate(out sampleRate);
			int sampleCount = (int)(duration.TotalSeconds * sampleRate);
			return this.ReadWaveformGenericCore(sampleCount);
		}

		public virtual AnalogWaveform<double> ReadWaveformGeneric(int numberOfSamples, AnalogWaveform<double> data, global::NationalInstruments.DAQmx.ReallocationPolicy policy)
		{
			return this.ReadWaveformGenericCore(numberOfSamples, data, policy);
		}

		/// <summary>
		/// Without an explicit policy the waveform is allowed to grow, because ToGrow is passed to
		/// the core method.
		/// </summary>
		public virtual AnalogWaveform<double> ReadWaveformGeneric(int numberOfSamples, AnalogWaveform<double> data)
		{
			return this.ReadWaveformGenericCore(numberOfSamples, data, global::NationalInstruments.DAQmx.ReallocationPolicy.ToGrow);
		}

		public virtual AnalogWaveform<double> ReadWaveformGeneric(int numberOfSamples)
		{
			return this.ReadWaveformGenericCore(numberOfSamples);
		}

		/// <summary>
		/// The async result object queues the read on the thread pool as soon as it is constructed,
		/// so the read is already under way when this returns. The current SynchronizeCallbacks
		/// value is copied into it at this point.
		/// </summary>
		public virtual global::System.IAsyncResult BeginReadSingleSample(global::System.AsyncCallback callback, object state)
		{
			return new global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelSingleSampleReadAsyncResult(this.SynchronizeCallbacks, this.m_owner, this, callback, state);
		}

		/// <summary>
		/// Because the cast uses as, a null handle, or one from a different Begin method on this
		/// reader, is rejected with InvalidIAsyncResult instead of an InvalidCastException.
		/// </summary>
		public virtual double EndReadSingleSample(global::System.IAsyncResult asyncResult)
		{
			global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelSingleSampleReadAsyncResult analogSingleChannelSingleSampleReadAsyncResult = asyncResult as global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelSingleSampleReadAsyncResult;
			if (analogSingleChannelSingleSampleReadAsyncResult == null)
			{
				throw global::NationalInstruments.DAQmx.Internal.ExceptionBuilder.InvalidIAsyncResult();
			}
			return analogSingleChannelSingleSampleReadAsyncResult.End();
		}

		/// <summary>
		/// In this variant the caller's array and policy travel to the async result and are applied
		/// on the worker; the result must be collected with the EndReadMultiSample overload that
		/// takes the count parameter.
		/// </summary>
		public virtual global::System.IAsyncResult BeginReadMultiSample(int numberOfSamples, global::System.AsyncCallback callback, object state, double[] data, global::NationalInstruments.DAQmx.ReallocationPolicy policy)
		{
			return new global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelMemoryOptimizedMultiSampleReadAsyncResult(this.SynchronizeCallbacks, this.m_owner, this, numberOfSamples, callback, state, data, policy);
		}

		public virtual global::System.IAsyncResult BeginReadMultiSample(int numberOfSamples, global::System.AsyncCallback callback, object state)
		{
			return new global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelMultiSampleReadAsyncResult(this.SynchronizeCallbacks, this.m_owner, this, numberOfSamples, callback, state);
		}

		/// <summary>
		/// Accepts only results from the buffer-taking BeginReadMultiSample, while the allocating
		/// EndReadMultiSample accepts only those from the allocating Begin, because each casts to
		/// its own async result type.
		/// </summary>
		public virtual double[] EndReadMultiSample(global::System.IAsyncResult asyncResult, ref int actualNumberOfSamplesRead)
		{
			global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelMemoryOptimizedMultiSampleReadAsyncResult analogSingleChannelMemoryOptimizedMultiSampleReadAsyncResult = asyncResult as global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelMemoryOptimizedMultiSampleReadAsyncResult;
			if (analogSingleChannelMemoryOptimizedMultiSampleReadAsyncResult == null)
			{
				throw global::NationalInstruments.DAQmx.Internal.ExceptionBuilder.InvalidIAsyncResult();
			}
			return analogSingleChannelMemoryOptimizedMultiSampleReadAsyncResult.End(ref actualNumberOfSamplesRead);
		}

		public virtual double[] EndReadMultiSample(global::System.IAsyncResult asyncResult)
		{
			global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelMultiSampleReadAsyncResult analogSingleChannelMultiSampleReadAsyncResult = asyncResult as global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelMultiSampleReadAsyncResult;
			if (analogSingleChannelMultiSampleReadAsyncResult == null)
			{
				throw global::NationalInstruments.DAQmx.Internal.ExceptionBuilder.InvalidIAsyncResult();
			}
			return analogSingleChannelMultiSampleReadAsyncResult.End();
		}

		public virtual global::System.IAsyncResult BeginReadWaveformGeneric(global::System.TimeSpan duration, global::System.AsyncCallback callback, object state, AnalogWaveform<double> data, global::NationalInstruments.DAQmx.ReallocationPolicy policy)
		{
			return new global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelWaveformGenericReadAsyncResult(this.SynchronizeCallbacks, this.m_owner, this, duration, callback, state, data, policy);
		}

		/// <summary>
		/// Overloads without a policy pass ToGrow, matching ReadWaveformGeneric(int, data).
		/// </summary>
		public virtual global::System.IAsyncResult BeginReadWaveformGeneric(global::System.TimeSpan duration, global::System.AsyncCallback callback, object state, AnalogWaveform<double> data)
		{
			return new global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelWaveformGenericReadAsyncResult(this.SynchronizeCallbacks, this.m_owner, this, duration, callback, state, data, global::NationalInstruments.DAQmx.ReallocationPolicy.ToGrow);
		}

		public virtual global::System.IAsyncResult BeginReadWaveformGeneric(global::System.TimeSpan duration, global::System.AsyncCallback callback, object state)
		{
			return new global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelWaveformGenericReadAsyncResult(this.SynchronizeCallbacks, this.m_owner, this, duration, callback, state);
		}

		public virtual global::System.IAsyncResult BeginReadWaveformGeneric(int numberOfSamples, global::System.AsyncCallback callback, object state, AnalogWaveform<double> data, global::NationalInstruments.DAQmx.ReallocationPolicy policy)
		{
			return new global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelWaveformGenericReadAsyncResult(this.SynchronizeCallbacks, this.m_owner, this, numberOfSamples, callback, state, data, policy);
		}

		public virtual global::System.IAsyncResult BeginReadWaveformGeneric(int numberOfSamples, global::System.AsyncCallback callback, object state, AnalogWaveform<double> data)
		{
			return new global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelWaveformGenericReadAsyncResult(this.SynchronizeCallbacks, this.m_owner, this, numberOfSamples, callback, state, data, global::NationalInstruments.DAQmx.ReallocationPolicy.ToGrow);
		}

		public virtual global::System.IAsyncResult BeginReadWaveformGeneric(int numberOfSamples, global::System.AsyncCallback callback, object state)
		{
			return new global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelWaveformGenericReadAsyncResult(this.SynchronizeCallbacks, this.m_owner, this, numberOfSamples, callback, state);
		}

		public virtual AnalogWaveform<double> EndReadWaveformGeneric(global::System.IAsyncResult asyncResult)
		{
			global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelWaveformGenericReadAsyncResult analogSingleChannelWaveformGenericReadAsyncResult = asyncResult as global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelWaveformGenericReadAsyncResult;
			if (analogSingleChannelWaveformGenericReadAsyncResult == null)
			{
				throw global::NationalInstruments.DAQmx.Internal.ExceptionBuilder.InvalidIAsyncResult();
			}
			return analogSingleChannelWaveformGenericReadAsyncResult.End();
		}

		/// <summary>
		/// The native reading is a separate struct type; its voltage and current are copied into a
		/// new public AIPowerMeasurement.
		/// </summary>
		public virtual global::NationalInstruments.DAQmx.AIPowerMeasurement ReadSingleSamplePower()
		{
			global::NationalInstruments.DAQmx.AIPowerMeasurement result;
			global::NationalInstruments.DAQmx.Api.Internal.AIPowerMeasurement data = default(global::NationalInstruments.DAQmx.Api.Internal.AIPowerMeasurement);
			this.m_owner.m_pTask.ReadPowerScalarF64(this.m_owner.Stream.TimeoutAsDouble, out data);
			result = new global::NationalInstruments.DAQmx.AIPowerMeasurement(data.Voltage, data.Current);
			return result;
		}

		public virtual global::NationalInstruments.DAQmx.AIPowerMeasurement[] ReadMultiSamplePower(int numberOfSamples, ref global::NationalInstruments.DAQmx.AIPowerMeasurement[] data, global::NationalInstruments.DAQmx.ReallocationPolicy policy, ref int actualNumberOfSamplesRead)
		{
			return this.ReadMultiSamplePowerCore(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
		}

		public virtual global::NationalInstruments.DAQmx.AIPowerMeasurement[] ReadMultiSamplePower(int numberOfSamples)
		{
			return this.ReadMultiSamplePowerCore(numberOfSamples);
		}

		public virtual global::System.IAsyncResult BeginReadSingleSamplePower(global::System.AsyncCallback callback, object state)
		{
			return new global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelSingleSampleReadPowerAsyncResult(this.SynchronizeCallbacks, this.m_owner, this, callback, state);
		}

		public virtual global::NationalInstruments.DAQmx.AIPowerMeasurement EndReadSingleSamplePower(global::System.IAsyncResult asyncResult)
		{
			global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelSingleSampleReadPowerAsyncResult analogSingleChannelSingleSampleReadPowerAsyncResult = asyncResult as global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelSingleSampleReadPowerAsyncResult;
			if (analogSingleChannelSingleSampleReadPowerAsyncResult == null)
			{
				throw global::NationalInstruments.DAQmx.Internal.ExceptionBuilder.InvalidIAsyncResult();
			}
			return analogSingleChannelSingleSampleReadPowerAsyncResult.End();
		}

		public virtual global::System.IAsyncResult BeginReadMultiSamplePower(int numberOfSamples, global::System.AsyncCallback callback, object state, global::NationalInstruments.DAQmx.AIPowerMeasurement[] data, global::NationalInstruments.DAQmx.ReallocationPolicy policy)
		{
			return new global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelMemoryOptimizedMultiSampleReadPowerAsyncResult(this.SynchronizeCallbacks, this.m_owner, this, numberOfSamples, callback, state, data, policy);
		}

		public virtual global::System.IAsyncResult BeginReadMultiSamplePower(int numberOfSamples, global::System.AsyncCallback callback, object state)
		{
			return new global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelMultiSampleReadPowerAsyncResult(this.SynchronizeCallbacks, this.m_owner, this, numberOfSamples, callback, state);
		}

		public virtual global::NationalInstruments.DAQmx.AIPowerMeasurement[] EndReadMultiSamplePower(global::System.IAsyncResult asyncResult, ref int actualNumberOfSamplesRead)
		{
			global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelMemoryOptimizedMultiSampleReadPowerAsyncResult analogSingleChannelMemoryOptimizedMultiSampleReadPowerAsyncResult = asyncResult as global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelMemoryOptimizedMultiSampleReadPowerAsyncResult;
			if (analogSingleChannelMemoryOptimizedMultiSampleReadPowerAsyncResult == null)
			{
				throw global::NationalInstruments.DAQmx.Internal.ExceptionBuilder.InvalidIAsyncResult();
			}
			return analogSingleChannelMemoryOptimizedMultiSampleReadPowerAsyncResult.End(ref actualNumberOfSamplesRead);
		}

		public virtual global::NationalInstruments.DAQmx.AIPowerMeasurement[] EndReadMultiSamplePower(global::System.IAsyncResult asyncResult)
		{
			global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelMultiSampleReadPowerAsyncResult analogSingleChannelMultiSampleReadPowerAsyncResult = asyncResult as global::NationalInstruments.DAQmx.Internal.AnalogSingleChannelMultiSampleReadPowerAsyncResult;
			if (analogSingleChannelMultiSampleReadPowerAsyncResult == null)
			{
				throw global::NationalInstruments.DAQmx.Internal.ExceptionBuilder.InvalidIAsyncResult();
			}
			return analogSingleChannelMultiSampleReadPowerAsyncResult.End();
		}

		/// <summary>
		/// Each Begin method reads this property when it builds the async result, so changing it
		/// affects only operations started afterward.
		/// </summary>
		public virtual bool SynchronizeCallbacks
		{
			get
			{
				return this.m_synchronizeCallbacks;
			}
			set
			{
				this.m_synchronizeCallbacks = value;
			}
		}

		public override string ToString()
		{
			return this.GetType().Name;
		}

		/// <summary>
		/// Validation order matters: a DoNotReallocate buffer that is too small for the requested count throws
		/// before capping, while a request that only exceeds the buffer after capping is shrunk to
		/// fit instead.
		/// </summary>
		private double[] ReadMultiSampleCore(int numberOfSamples, ref double[] data, global::NationalInstruments.DAQmx.ReallocationPolicy policy, ref int actualNumberOfSamplesRead)
		{
			// A null buffer is rejected whatever the policy, and the error includes the task name.
			if (data == null)
			{
				throw global::NationalInstruments.DAQmx.Internal.ExceptionBuilder.ArgumentNullWithTaskName("data", this.m_owner.Name);
			}
			global::NationalInstruments.DAQmx.Internal.ReaderUtilities.ValidateReallocationPolicy(policy);
			if (policy == global::NationalInstruments.DAQmx.ReallocationPolicy.DoNotReallocate && numberOfSamples > data.GetLength(0))
			{
				throw global::NationalInstruments.DAQmx.Internal.ExceptionBuilder.InvalidArrayLength();
			}
			numberOfSamples = global::NationalInstruments.DAQmx.Internal.ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(this.m_owner, numberOfSamples, 8);
			// Under ToGrow, a fresh array of exactly the capped count replaces the caller's buffer
			// through the ref parameter. A buffer that is already long enough is reused and keeps
			// its full length, so actualNumberOfSamplesRead is what tells the caller how many
			// entries are new.
			if (numberOfSamples > data.GetLength(0))
			{
				if (policy == global::NationalInstruments.DAQmx.ReallocationPolicy.DoNotReallocate)
				{
					numberOfSamples = data.GetLength(0);
				}
				else if (policy == global::NationalInstruments.DAQmx.ReallocationPolicy.ToGrow)
				{
					data = new double[numberOfSamples];
				}
			}
			// The single-channel check runs after the buffer is settled but before the native
			// read, so a multi-channel task fails without reading.
			global::NationalInstruments.DAQmx.Internal.ReaderUtilities.ValidateSingleChannel(this.m_owner);
			int samplesRead;
			this.m_owner.m_pTask.ReadAnalogF64(numberOfSamples, this.m_owner.Stream.TimeoutAsDouble, NationalInstruments.DAQmx.Api.Internal.FillMode.GroupByChannel, data, out samplesRead);
			actualNumberOfSamplesRead = samplesRead;
			// On a short read the returned array comes from TruncateSingleChannelData, while the
			// ref buffer still refers to the full array. For example, 100 requested and 60 read
			// passes 60 to the helper and returns its result.
			if (samplesRead < numberOfSamples)
			{
				return global::NationalInstruments.DAQmx.Internal.ReaderUtilities.TruncateSingleChannelData<double>(data, samplesRead);
			}
			return data;
		}

		private double[] ReadMultiSampleCore(int numberOfSamples)
		{
			// The allocating read sizes its array to the capped count. On a short read it returns
			// TruncateSingleChannelData's result instead; for example, 1000 requested and 600 read
			// passes 600 to the helper.
			numberOfSamples = global::NationalInstruments.DAQmx.Internal.ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(this.m_owner, numberOfSamples, 8);
			global::NationalInstruments.DAQmx.Internal.ReaderUtilities.ValidateSingleChannel(this.m_owner);
			double[] samples = new double[numberOfSamples];
			int samplesRead;
			this.m_owner.m_pTask.ReadAnalogF64(numberOfSamples, this.m_owner.Stream.TimeoutAsDouble, NationalInstruments.DAQmx.Api.Internal.FillMode.GroupByChannel, samples, out samplesRead);
			if (samplesRead < numberOfSamples)
			{
				return global::NationalInstruments.DAQmx.Internal.ReaderUtilities.TruncateSingleChannelData<double>(samples, samplesRead);
			}
			return samples;
		}

		private AnalogWaveform<double> ReadWaveformGenericCore(int numberOfSamples, AnalogWaveform<double> data, global::NationalInstruments.DAQmx.ReallocationPolicy policy)
		{
			if (data == null)
			{
				throw global::NationalInstruments.DAQmx.Internal.ExceptionBuilder.ArgumentNullWithTaskName("data", this.m_owner.Name);
			}
			global::NationalInstruments.DAQmx.Internal.ReaderUtilities.ValidateReallocationPolicy(policy);
			// A DoNotReallocate waveform must already hold the requested count; capacity is never
			// increased for that policy.
			if (policy == global::NationalInstruments.DAQmx.ReallocationPolicy.DoNotReallocate && numberOfSamples > data.Capacity)
			{
				throw global::NationalInstruments.DAQmx.Internal.ExceptionBuilder.InvalidWaveformCapacity();
			}
			numberOfSamples = global::NationalInstruments.DAQmx.Internal.ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(this.m_owner, numberOfSamples, 8);
			// After capping, a DoNotReallocate request is clamped to the waveform's capacity. For
			// ToGrow the count is left as it is, and RequestBuffer below is asked for the full
			// count.
			if (numberOfSamples > data.Capacity && policy == global::NationalInstruments.DAQmx.ReallocationPolicy.DoNotReallocate)
			{
				numberOfSamples = data.Capacity;
			}
			global::NationalInstruments.DAQmx.Internal.ReaderUtilities.ValidateSingleChannel(this.m_owner);
			global::NationalInstruments.Restricted.IAnalogWaveformService2<double> analogWaveformService = (global::NationalInstruments.Restricted.IAnalogWaveformService2<double>)((global::System.IServiceProvider)data).GetService(typeof(global::NationalInstruments.Restricted.IAnalogWaveformService2<double>));
			// The waveform's data is invalidated before a buffer is requested. Timing is later
			// applied through SetTimingNoChangedEvent, and the change is reported by the OnChanged
			// call at the end.
			analogWaveformService.InvalidateData();
			global::System.ArraySegment<double> arraySegment = analogWaveformService.RequestBuffer(numberOfSamples);
			// The native read is handed a whole array with no offset, so reading straight into the
			// waveform's storage happens only when the segment starts at index 0. Otherwise a
			// temporary array is read and copied in at the segment's offset.
			bool readsIntoSegment = arraySegment.Offset == 0;
			double[] buffer;
			if (readsIntoSegment)
			{
				buffer = arraySegment.Array;
			}
			else
			{
				buffer = new double[numberOfSamples];
			}
			global::NationalInstruments.DAQmx.WaveformAttributeModes waveformAttributeMode = this.m_owner.Stream.WaveformAttributeMode;
			global::NationalInstruments.Restricted.WaveformChangeType waveformChangeType = global::NationalInstruments.Restricted.WaveformChangeType.Data;
			global::NationalInstruments.DAQmx.Api.Internal.Waveform[] waveformInfo = null;
			// A one-element Waveform array asks the native read for t0 and dt only when the
			// stream's attribute mode includes Timing. Otherwise null is passed and no timing is
			// applied.
			int includesTiming = (int)(waveformAttributeMode & global::NationalInstruments.DAQmx.WaveformAttributeModes.Timing);
			if (includesTiming != 0)
			{
				waveformInfo = new NationalInstruments.DAQmx.Api.Internal.Waveform[1];
				waveformChangeType = global::NationalInstruments.Restricted.WaveformChangeType.Data | global::NationalInstruments.Restricted.WaveformChangeType.Timing;
			}
			global::NationalInstruments.DAQmx.Api.Internal.DAQmxSetWfmAttrCallbackPtr callback = null;
			global::System.IntPtr zero = global::System.IntPtr.Zero;
			// When ExtendedProperties is set, a callback object bound to this waveform supplies a
			// delegate and its data pointer to the native read; otherwise a null delegate and
			// IntPtr.Zero are passed.
			if ((waveformAttributeMode & global::NationalInstruments.DAQmx.WaveformAttributeModes.ExtendedProperties) != global::NationalInstruments.DAQmx.WaveformAttributeModes.None)
			{
				global::NationalInstruments.DAQmx.Internal.WaveformAttributeCallback<AnalogWaveform<double>> waveformAttributeCallback = new global::NationalInstruments.DAQmx.Internal.WaveformAttributeCallback<AnalogWaveform<double>>(data);
				callback = waveformAttributeCallback.Delegate;
				zero = waveformAttributeCallback.CallbackData;
			}
			int samplesRead;
			this.m_owner.m_pTask.InternalReadAnalogWaveformEx(numberOfSamples, this.m_owner.Stream.TimeoutAsDouble, NationalInstruments.DAQmx.Api.Internal.FillMode.GroupByChannel, waveformInfo, callback, zero, buffer, out samplesRead);
			// After a short read the segment is requested again at the actual count, so the
			// waveform holds only the samples read; for example, 500 requested and 320 read calls
			// RequestBuffer(320). In the copy path the buffer is requested at the read count and
			// exactly that many values are copied.
			if (readsIntoSegment)
			{
				if (samplesRead < numberOfSamples)
				{
					analogWaveformService.RequestBuffer(samplesRead);
				}
			}
			else
			{
				arraySegment = analogWaveformService.RequestBuffer(samplesRead);
				global::System.Array.Copy(buffer, 0, arraySegment.Array, arraySegment.Offset, samplesRead);
			}
			if (includesTiming != 0)
			{
				WaveformTiming timing = null;
				// Timing is applied only if TryCreateWaveformTiming accepts the returned t0 and
				// dt; otherwise no timing is set here.
				if (global::NationalInstruments.DAQmx.Internal.ReaderUtilities.TryCreateWaveformTiming(waveformInfo[0].t0, waveformInfo[0].dt, ref timing))
				{
					analogWaveformService.SetTimingNoChangedEvent(timing);
				}
			}
			// The event reports the range from 0 to samplesRead. Its change type is Data, or Data
			// and Timing whenever timing was requested, even if no timing ended up being set.
			analogWaveformService.OnChanged(new global::NationalInstruments.WaveformChangedEventArgs<double>(data, 0, samplesRead, waveformChangeType));
			return data;
		}

		/// <summary>
		/// A new waveform is created and the native read fills a fresh array of the capped count.
		/// Only the first samplesRead values are then loaded into the waveform through LoadData.
		/// </summary>
		private AnalogWaveform<double> ReadWaveformGenericCore(int numberOfSamples)
		{
			numberOfSamples = global::NationalInstruments.DAQmx.Internal.ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(this.m_owner, numberOfSamples, 8);
			global::NationalInstruments.DAQmx.Internal.ReaderUtilities.ValidateSingleChannel(this.m_owner);
			AnalogWaveform<double> analogWaveform = new AnalogWaveform<double>(0);
			double[] data = new double[numberOfSamples];
			global::NationalInstruments.DAQmx.WaveformAttributeModes waveformAttributeMode = this.m_owner.Stream.WaveformAttributeMode;
			global::NationalInstruments.DAQmx.Api.Internal.Waveform[] waveformInfo = null;
			int includesTiming = (int)(waveformAttributeMode & global::NationalInstruments.DAQmx.WaveformAttributeModes.Timing);
			if (includesTiming != 0)
			{
				waveformInfo = new NationalInstruments.DAQmx.Api.Internal.Waveform[1];
			}
			global::NationalInstruments.DAQmx.Api.Internal.DAQmxSetWfmAttrCallbackPtr callback = null;
			global::System.IntPtr zero = global::System.IntPtr.Zero;
			if ((waveformAttributeMode & global::NationalInstruments.DAQmx.WaveformAttributeModes.ExtendedProperties) != global::NationalInstruments.DAQmx.WaveformAttributeModes.None)
			{
				global::NationalInstruments.DAQmx.Internal.WaveformAttributeCallback<AnalogWaveform<double>> waveformAttributeCallback = new global::NationalInstruments.DAQmx.Internal.WaveformAttributeCallback<AnalogWaveform<double>>(analogWaveform);
				callback = waveformAttributeCallback.Delegate;
				zero = waveformAttributeCallback.CallbackData;
			}
			int samplesRead;
			this.m_owner.m_pTask.InternalReadAnalogWaveformEx(numberOfSamples, this.m_owner.Stream.TimeoutAsDouble, NationalInstruments.DAQmx.Api.Internal.FillMode.GroupByChannel, waveformInfo, callback, zero, data, out samplesRead);
			((global::NationalInstruments.Restricted.IAnalogWaveformService2<double>)((global::System.IServiceProvider)analogWaveform).GetService(typeof(global::NationalInstruments.Restricted.IAnalogWaveformService2<double>))).LoadData(data, 0, samplesRead);
			if (includesTiming != 0)
			{
				WaveformTiming timing = null;
				if (global::NationalInstruments.DAQmx.Internal.ReaderUtilities.TryCreateWaveformTiming(waveformInfo[0].t0, waveformInfo[0].dt, ref timing))
				{
					// Here timing is assigned through the public Timing property, unlike the path
					// that reuses a waveform.
					analogWaveform.Timing = timing;
				}
			}
			return analogWaveform;
		}

		private global::NationalInstruments.DAQmx.AIPowerMeasurement[] ReadMultiSamplePowerCore(int numberOfSamples, ref global::NationalInstruments.DAQmx.AIPowerMeasurement[] data, global::NationalInstruments.DAQmx.ReallocationPolicy policy, ref int actualNumberOfSamplesRead)
		{
			if (data == null)
			{
				throw global::NationalInstruments.DAQmx.Internal.ExceptionBuilder.ArgumentNullWithTaskName("data", this.m_owner.Name);
			}
			global::NationalInstruments.DAQmx.Internal.ReaderUtilities.ValidateReallocationPolicy(policy);
			// Under DoNotReallocate, a request longer than the buffer throws before capping, as in
			// the double path.
			if (policy == global::NationalInstruments.DAQmx.ReallocationPolicy.DoNotReallocate)
			{
				global::NationalInstruments.DAQmx.AIPowerMeasurement[] checkedData = data;
				if (checkedData == null || (long)numberOfSamples > (long)checkedData.Length)
				{
					throw global::NationalInstruments.DAQmx.Internal.ExceptionBuilder.InvalidArrayLength();
				}
			}
			numberOfSamples = global::NationalInstruments.DAQmx.Internal.ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(this.m_owner, numberOfSamples, 16);
			global::NationalInstruments.DAQmx.AIPowerMeasurement[] currentData = data;
			// Under ToGrow, a buffer that is too short is dropped by setting data to null. The
			// replacement is allocated after the read, at the count actually read rather than the
			// count requested. For example, with a 10-element buffer, 25 requested and 20 read,
			// the caller gets a new 20-element array.
			if (currentData != null && numberOfSamples > currentData.GetLength(0))
			{
				if (policy == global::NationalInstruments.DAQmx.ReallocationPolicy.DoNotReallocate)
				{
					numberOfSamples = data.GetLength(0);
				}
				else if (policy == global::NationalInstruments.DAQmx.ReallocationPolicy.ToGrow)
				{
					data = null;
				}
			}
			global::NationalInstruments.DAQmx.Internal.ReaderUtilities.ValidateSingleChannel(this.m_owner);
			// The native struct array is always allocated fresh at the capped count, and the
			// results are converted element by element into the public array.
			global::NationalInstruments.DAQmx.Api.Internal.AIPowerMeasurement[] nativeData = new NationalInstruments.DAQmx.Api.Internal.AIPowerMeasurement[numberOfSamples];
			int samplesRead;
			this.m_owner.m_pTask.ReadPowerF64(numberOfSamples, this.m_owner.Stream.TimeoutAsDouble, NationalInstruments.DAQmx.Api.Internal.FillMode.GroupByChannel, nativeData, out samplesRead);
			actualNumberOfSamplesRead = samplesRead;
			// Unlike the double path there is no truncation: a reused buffer keeps its length, and
			// only the first samplesRead entries are written.
			if (data == null)
			{
				data = new NationalInstruments.DAQmx.AIPowerMeasurement[samplesRead];
			}
			for (int i = 0; i < actualNumberOfSamplesRead; i++)
			{
				global::NationalInstruments.DAQmx.AIPowerMeasurement aipowerMeasurement = new global::NationalInstruments.DAQmx.AIPowerMeasurement(nativeData[i].Voltage, nativeData[i].Current);
				data[i] = aipowerMeasurement;
			}
			return data;
		}

		private global::NationalInstruments.DAQmx.AIPowerMeasurement[] ReadMultiSamplePowerCore(int numberOfSamples)
		{
			numberOfSamples = global::NationalInstruments.DAQmx.Internal.ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(this.m_owner, numberOfSamples, 16);
			global::NationalInstruments.DAQmx.Internal.ReaderUtilities.ValidateSingleChannel(this.m_owner);
			global::NationalInstruments.DAQmx.Api.Internal.AIPowerMeasurement[] nativeData = new NationalInstruments.DAQmx.Api.Internal.AIPowerMeasurement[numberOfSamples];
			int samplesRead;
			this.m_owner.m_pTask.ReadPowerF64(numberOfSamples, this.m_owner.Stream.TimeoutAsDouble, NationalInstruments.DAQmx.Api.Internal.FillMode.GroupByChannel, nativeData, out samplesRead);
			// The allocating power read sizes its result array to samplesRead, so a short read
			// returns a shorter array without a separate helper call.
			global::NationalInstruments.DAQmx.AIPowerMeasurement[] samples = new NationalInstruments.DAQmx.AIPowerMeasurement[samplesRead];
			for (int i = 0; i < samplesRead; i++)
			{
				global::NationalInstruments.DAQmx.AIPowerMeasurement aipowerMeasurement = new global::NationalInstruments.DAQmx.AIPowerMeasurement(nativeData[i].Voltage, nativeData[i].Current);
				samples[i] = aipowerMeasurement;
			}
			return samples;
		}

		public static int Id = 3;

		/// <summary>
		/// The task that owns the stream; it supplies the native handle, the name, the timeout and
		/// the attribute mode used by the reads.
		/// </summary>
		private Task m_owner;

		private bool m_synchronizeCallbacks;
	}
}
