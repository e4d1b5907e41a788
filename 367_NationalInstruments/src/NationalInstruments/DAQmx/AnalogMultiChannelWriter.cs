namespace NationalInstruments.DAQmx
{
	/// <summary>
	/// Writes analog output samples to a <see cref="DaqStream"/>.
	/// </summary>
	/// <remarks>
	/// Call the various Write methods to write samples to a <see cref="DaqStream"/>.
	/// </remarks>
	public class AnalogMultiChannelWriter : global::System.MarshalByRefObject, ISynchronizeCallbacks, ISupportSynchronizationContext
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AnalogMultiChannelWriter"/> class
		/// on the specified <see cref="DaqStream"/>.
		/// </summary>
		/// <param name="stream">
		/// The stream to which to write.
		/// </param>
		public AnalogMultiChannelWriter(DaqStream stream)
		{
			// Service id 2 must yield an IAnalogMultiChannelWriter; the cast throws if the stream
			// returns another type.
			this.m_pImpl = (global::NationalInstruments.Restricted.IAnalogMultiChannelWriter)stream.GetService(2);
		}

		public void WriteSingleSample(bool autoStart, double[] data)
		{
			this.m_pImpl.WriteSingleSample(autoStart, data);
		}

		public void WriteMultiSample(bool autoStart, double[,] data)
		{
			this.m_pImpl.WriteMultiSample(autoStart, data);
		}

		public void WriteWaveform<TData>(bool autoStart, AnalogWaveform<TData>[] data)
		{
			this.m_pImpl.WriteWaveformGeneric<TData>(autoStart, data);
		}

		public global::System.IAsyncResult BeginWriteSingleSample(bool autoStart, double[] data, global::System.AsyncCallback callback, object state)
		{
			return this.m_pImpl.BeginWriteSingleSample(autoStart, data, callback, state);
		}

		public global::System.IAsyncResult BeginWriteMultiSample(bool autoStart, double[,] data, global::System.AsyncCallback callback, object state)
		{
			return this.m_pImpl.BeginWriteMultiSample(autoStart, data, callback, state);
		}

		public global::System.IAsyncResult BeginWriteWaveform<TData>(bool autoStart, AnalogWaveform<TData>[] data, global::System.AsyncCallback callback, object state)
		{
			return this.m_pImpl.BeginWriteWaveformGeneric<TData>(autoStart, data, callback, state);
		}

		public void EndWrite(global::System.IAsyncResult asyncResult)
		{
			this.m_pImpl.EndWrite(asyncResult);
		}

		/// <summary>
		/// Kept for compatibility only: the getter always returns null and the setter discards the
		/// value, so callback marshalling is governed by SynchronizeCallbacks alone.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Obsolete("Use SynchronizeCallbacks to specify that the object marshals callbacks across threads appropriately.")]
		public virtual global::System.ComponentModel.ISynchronizeInvoke SynchronizingObject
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
		/// Forwards straight to the implementation, so the setting is shared with anything else
		/// holding the same implementation object.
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

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current <see cref="AnalogMultiChannelWriter"/> object.
		/// </returns>
		public override string ToString()
		{
			return this.GetType().Name;
		}

		private global::NationalInstruments.Restricted.IAnalogMultiChannelWriter m_pImpl;
	}
}
