/*
 * Owns a native buffered subscriber and reads items out of its client buffer, converting each one
 * into typed NetworkVariableData.
 */
using System;
namespace NationalInstruments.NetworkVariable.Internal
{
	internal class BufferedSubscriberHandle : BufferedHandle
	{
		BufferedSubscriberHandle() : base()
		{
		}
		/// <summary>
		/// The handle pointer stays zero, so IsInvalid is true and disposal releases nothing.
		/// </summary>
		public static BufferedSubscriberHandle CreateInvalid()
		{
			return new BufferedSubscriberHandle();
		}

		public static BufferedSubscriberHandle Create(string location, StatusCallback statusCallback, int itemCapacity, int waitTime)
		{
			BufferedSubscriberHandle handle;
			ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVCreateBufferedSubscriber(location, statusCallback, IntPtr.Zero, itemCapacity, waitTime, IntPtr.Zero, out handle));
			return handle;
		}
		DataHandle GetData(out BufferedSubscriberDataStatus dataStatus)
		{ 
			DataHandle value;
			ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVGetDataFromBuffer(this, out value, out dataStatus));
			// When the buffer hands back no data, an Empty scalar is created instead, so Read can
			// still convert a valid handle. dataStatus keeps whatever the native call reported.
			if (value.IsInvalid)
			{
				ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVCreateScalar(out value, DataType.Empty, new int[1]));
			}
			return value;
		}
		public NetworkVariableData<TValue> Read<TValue>(out BufferedSubscriberDataStatus dataStatus)
		{
			NetworkVariableData<TValue> result;
			using(DataHandle handle = GetData(out dataStatus))
			{
				result = handle.ToData<TValue>();
			}
			return result;
		}
	}
}
