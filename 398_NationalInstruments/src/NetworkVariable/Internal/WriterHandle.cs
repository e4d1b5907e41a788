using System;

namespace NationalInstruments.NetworkVariable.Internal
{
	/// <summary>
	/// SafeHandle for the low-level writer type.
	/// </summary>
	internal class WriterHandle : ConnectionHandle
	{
		private WriterHandle()
			: base()
		{
		}

		/// <summary>
		/// Wraps a zero pointer, so IsInvalid is true and nothing is released.
		/// </summary>
		public static WriterHandle CreateInvalid()
		{
			return new WriterHandle();
		}

		/// <summary>
		/// Creates a low-level writer. The caller keeps statusCallBack reachable for the writer's lifetime.
		/// </summary>
		public static WriterHandle Create(string location, StatusCallback statusCallBack, int waitTime, bool flushOnWrite)
		{
			WriterHandle writerHandle;
			ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVCreateWriter(location, statusCallBack, IntPtr.Zero, waitTime, flushOnWrite ? 1 : 0, IntPtr.Zero, out writerHandle));
			return writerHandle;
		}

		/// <summary>
		/// Gets or sets whether each write is flushed to the server; each access is a native call.
		/// </summary>
		public bool FlushOnWrite
		{
			get
			{
				int flush = 0;
				ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVGetFlushOnWrite(this, ConnectionAttribute.FlushOnWrite, ref flush));
				return flush != 0;
			}
			set
			{
				ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVSetFlushOnWrite(this, ConnectionAttribute.FlushOnWrite, new int[] { value ? 1 : 0 }));
			}
		}

		/// <summary>
		/// Writes the data; a native copy is made for the call and released after it returns.
		/// </summary>
		public void Write<TValue>(NetworkVariableData<TValue> data, int waitTime)
		{
			using (DataHandle dataHandle = DataHandle.FromData(data))
			{
				ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVWrite(this, dataHandle, waitTime));
			}
		}
	}
}
