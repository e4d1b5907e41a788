using System; 
using System.Resources;
namespace NationalInstruments.NetworkVariable.Internal
{
    /// <summary>
	/// SafeHandle for the low-level reader type.
    /// </summary>
	internal class ReaderHandle : ConnectionHandle
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="ReaderHandle"/> class.
		/// </summary>
        private ReaderHandle()
            : base()
        {
        }
		/// <summary>
		/// Creates an invalid instance.
		/// </summary>
		/// <returns>An invalid reader handle.</returns>
        public static ReaderHandle CreateInvalid()
		{
            // Makes no native call. Interop marshaling also needs the private parameterless
            // constructor to build the out parameter in Create.
            return new ReaderHandle();
        }
		/// <summary>
		/// Creates a low-level reader handle.
		/// </summary>
		/// <param name="location">Location from which reader is to read.</param>
		/// <param name="statusCallBack">The callback for a status change.</param>
		/// <param name="waitTime">The time to wait for the instance to be created.</param>
		/// <returns>If successful, returns a valid reader handle. Otherwise, returns an invalid reader handle.</returns>
		public static ReaderHandle Create(string location, StatusCallback statusCallBack, int waitTime)
		{
            ReaderHandle readerHandle;
			// The delegate becomes a native function pointer, and this method keeps no reference
			// to it. The caller must keep statusCallBack reachable for the reader's lifetime, or
			// it may be collected while native code still calls it.
			ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVCreateReader(location,
																					statusCallBack,
                                                                                    IntPtr.Zero,
                                                                                    waitTime,
                                                                                    IntPtr.Zero,
                                                                                    out readerHandle));

            // The status was passed to CheckErrorAndThrow before the handle is handed back.
            return readerHandle;
        }
		/// <summary>
		/// Reads a network variable using the specified reader handle.
		/// </summary>
		/// <param name="waitTime">The time to wait for the instance to be created.</param>
		/// <returns>If successful, returns a network variable reader handle. Otherwise, returns an invalid reader handle.</returns>
		private DataHandle Read(int waitTime)
	    {
            DataHandle dataHandle;
            ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVRead(this,
                                                                           waitTime,
                                                                           out dataHandle));
            return dataHandle;
        }
		/// <summary>
		/// Reads a network variable using the current reader.
		/// </summary>
		/// <typeparam name="TValue">The type to read from the reader.</typeparam>
		/// <param name="waitTime">The time to wait for the instance to be created.</param>
		/// <returns>The data read from the network variable engine.</returns>
		/// <exception cref="TimeoutException">The operation timed out.</exception>
		public NetworkVariableData<TValue> Read<TValue>(int waitTime)
        {
            NetworkVariableData<TValue> returnValue;
            // The using block frees the native data on every path, including the timeout throw and
            // a failing ToData.
            using (DataHandle dataHandle = Read(waitTime))
            {
                // An invalid data handle from a call that passed the status check means no value
                // arrived within waitTime, so it is reported as a timeout.
                if (dataHandle.IsInvalid)
                {
                    throw ExceptionBuilder.Timeout();
                }
                // The conversion must happen inside the using block, because the data handle is
                // disposed as soon as the block ends.
                returnValue = dataHandle.ToData<TValue>();
            }
            return returnValue;
        }
	}    
}
