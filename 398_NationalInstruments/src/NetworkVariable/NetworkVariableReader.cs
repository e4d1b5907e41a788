using System;
using System.ComponentModel;
using System.Security.Permissions;
using NationalInstruments.Restricted;
using NationalInstruments.NetworkVariable.Internal;

namespace NationalInstruments.NetworkVariable
{
    /// <summary>
    /// The NetworkVariableReader Class provides reader functions to retrieve data of a specified data type from NVS.
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
	public class NetworkVariableReader<TValue> : NetworkVariableManager
    {
        /// <summary>
        /// Shared by every reader instance of this closed type; it only keys the handler list, so
        /// its identity matters, not its value.
        /// </summary>
        private static readonly object readDataCompletedEventKey = new object();
        private readonly AsyncReadOperation<TValue> readAsyncOperation;
        /// <summary>
        /// Ten seconds, used by the overloads that take no timeout.
        /// </summary>
        private static readonly TimeSpan DefaultReadTimeout = TimeSpan.FromSeconds(10d);

        #region constructors

        /// <summary>Initializes a new instance of the NetworkVariableReader class.</summary>
        /// <param name="location"> The location that the NetworkVariableReader connects to, for example "Reader Polymorphic Running Tag".</param>
        public NetworkVariableReader(string location) : this(location, true) {}

        internal NetworkVariableReader(string location, bool licenseCheck) : base(location, licenseCheck)
        {
            // The type argument is checked once here, so every read below can assume TValue is
            // supported.
            if (!DataHandle.IsTypeSupported(typeof(TValue)))
            {
                throw ExceptionBuilder.InvalidNetworkVariableType(typeof(TValue));
            }

            // Created once per reader and reused for every ReadDataAsync call.
            this.readAsyncOperation = new AsyncReadOperation<TValue>(this, new AsyncOperationCompleteCallback(OnOperationAsyncComplete));
        }

        #endregion

        #region Internals

        private ReaderHandle ReaderHandle
        {
            // Null if the base class holds a handle that is not a ReaderHandle.
            get { return ConnectionHandle as ReaderHandle; }
        }

        internal override ConnectionHandle CreateInvalidHandle()
        {
            return ReaderHandle.CreateInvalid();
        }

        /// <summary>
        /// The base class calls this to open the connection; the timeout is already in
        /// milliseconds.
        /// </summary>
        internal override ConnectionHandle Connect(StatusCallback callback, int millisecondTimeout)
        {
            return ReaderHandle.Create(Location, callback, millisecondTimeout);
        }

        #endregion

        #region ReadData

        /// <summary>
        /// Synchronously reads the data from the Network Variable.
        /// </summary>
        /// <exception cref="NetworkVariableTimeoutException">
        /// The read did not complete within the <see cref="NetworkVariableManager.DefaultTimeoutSeconds">default timeout period</see>.
        /// </exception>
        /// <returns>The data read from the Network Variable.</returns>
        public NetworkVariableData<TValue> ReadData()
        {
            return ReadData(DefaultReadTimeout);
        }

        /// <summary> Sychronously reads data from the Network Variable. </summary>
        /// <param name="timeout">The amount of time to allow for the read operation to succeed.</param>
        /// <exception cref="NetworkVariableTimeoutException">
        /// The NetworkVariableReader did not complete within the specified timeout period.
        /// </exception>
        /// <returns>The data read from the Network Variable.</returns>
        public NetworkVariableData<TValue> ReadData(TimeSpan timeout)
        {
            ThrowExceptionIfDisposed();
            // The TimeSpan becomes whole milliseconds here and is checked before the handle is
            // touched.
            int intTimeout = NetworkVariableManager.ValidateTimeout(timeout);

		    return ReaderHandle.Read<TValue>(intTimeout);
        }

		/// <summary>
        /// Asynchronously reads from the Network Variable.
        /// </summary>
        /// <param name="userState">A user-defined object that contains information about the Async Operation (such as a name).</param>
        /// <seealso cref="ReadData()" />
        public void ReadDataAsync(Object userState)
        {
            ReadDataAsync(DefaultReadTimeout, userState);
        }

        /// <summary>
        /// Asynchronously reads data from the Network Variable.
        /// </summary>
        /// <param name="timeout">The amount of time to allow for the read operation to succeed.</param>
        /// <param name="userState">A user-defined object that contains information about the Async Operation (such as a name).</param>
        /// <seealso cref="ReadData(TimeSpan)" />
        public void ReadDataAsync(TimeSpan timeout, Object userState)
        {
            ThrowExceptionIfDisposed();

            // The timeout is passed through unconverted; the operation validates it, not this
            // method.
            readAsyncOperation.StartOperation(SynchronizeCallbacks, timeout, userState);
        }

        /// <summary>
        /// Occurs when an asynchronous Read operation completes.
        /// </summary>
        /// <remarks>
        /// <para>Creating and accessing the data buffers in the event handler should be performed synchronously;
        /// that is, in the event handler itself.</para>
        /// <para>The asynchronous event buffers are valid only while within the event handler.</para>
        /// </remarks>
        public event EventHandler<ReadDataCompletedEventArgs<TValue>> ReadDataCompleted
        {
            add
            {
                AddEventHandler(readDataCompletedEventKey, value);
            }
            remove
            {
                RemoveEventHandler(readDataCompletedEventKey, value);
            }
        }

        /// <summary>
        /// Raises the <see cref="ReadDataCompleted"/> event.
        /// </summary>
        /// <param name="e">A ReadDataCompletedEventArgs object that contains event data.</param>
        protected virtual void OnReadDataCompleted(ReadDataCompletedEventArgs<TValue> e)
        {
            ThrowExceptionIfDisposed();

            // Raises on the calling thread; the cross-thread step happens in
            // OnOperationAsyncComplete.
            Callbacks.RaiseGenericEventDirect<ReadDataCompletedEventArgs<TValue>>(readDataCompletedEventKey, this, e);
        }

        /// <summary>
        /// Completion callback of the reader's single async operation, given to it in the
        /// constructor.
        /// </summary>
        private void OnOperationAsyncComplete(NetworkVariableOperation operation, AsyncCompletedEventArgs args)
        {
            // If args is not a ReadDataCompletedEventArgs of this TValue, handlers get a null
            // argument.
            ReadDataCompletedEventArgs<TValue> asyncOperation = args as ReadDataCompletedEventArgs<TValue>;
            // Posts through the operation's AsyncOperation, so handlers run on the context
            // captured when the read started.
            CallbackManager.RaiseGenericEventAsync(operation.AsyncOperation, OnReadDataCompleted, asyncOperation);
        }

         #endregion
    }
}
