/*
 * Owns a native buffered writer and pushes typed values into its client buffer, converting each
 * value to a native data handle first.
 */
using System;
namespace NationalInstruments.NetworkVariable.Internal
{
	internal class BufferedWriterHandle : BufferedHandle
	{
		BufferedWriterHandle() : base()
		{
		}
		public static BufferedWriterHandle CreateInvalid()
		{
			return new BufferedWriterHandle();
		}
		public static BufferedWriterHandle Create(string url, DataTransferredCallback dataTransferedCallback, StatusCallback statusCallBack, int clientBufferMaxItems, int waitTime)
		{
			BufferedWriterHandle handle;
			ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVCreateBufferedWriter(url, dataTransferedCallback, statusCallBack, IntPtr.Zero, clientBufferMaxItems, waitTime, IntPtr.Zero, out handle));
			return handle;
		}
		public void Publish<TValue>(NetworkVariableData<TValue> data, int bufferFullTimeout)
		{
			// The converted handle is disposed after the put even when the put throws, for example
			// on a timeout.
			using(DataHandle buffer = DataHandle.FromData(data))
			{
				ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVPutDataInBuffer(this, buffer, bufferFullTimeout));
			}
		}
	}
}
