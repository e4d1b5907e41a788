using System;
using NationalInstruments.Restricted;
using System.Security.Permissions;
using NationalInstruments.NetworkVariable.Internal;

namespace NationalInstruments.NetworkVariable
{
    /// <summary>
    /// The NetworkVariableWriter class provides writer functions to write data of a specified data type to NVS.
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
	public class NetworkVariableWriter<TValue> : NetworkVariableManager
    {
        /// <summary> The default setting for <see cref="FlushOnWrite" />. </summary>
        internal const bool DefaultFlushOnWrite = true;

        /// <summary>
        /// Static and shared by every writer of this closed type; only its identity keys the
        /// handler list.
        /// </summary>
        private static readonly object writeCompleteEventKey = new object();
        private readonly AsyncWriteOperation<TValue> writeAsyncOperation;
        /// <summary>
        /// Internal so other code can use the same ten-second default.
        /// </summary>
        internal static readonly TimeSpan DefaultWriteTimeout = TimeSpan.FromSeconds(10d);

        /// <summary>
        /// Holds the setting while no valid handle exists, and is copied into the handle when
        /// Connect runs.
        /// </summary>
        private bool flushOnWrite;

        /// <summary>Initializes a new instance of the NetworkVariableWriter class.</summary>
        /// <param name="location"> The location that the NetworkVariableWriter connects to, for example "Writer Polymorphic Running Tag".</param>
        public NetworkVariableWriter(string location) : this(location, true) {}

        internal NetworkVariableWriter(string location, bool licenseCheck) : base(location, licenseCheck)
        {
            if (!DataHandle.IsTypeSupported(typeof(TValue)))
            {
                throw ExceptionBuilder.InvalidNetworkVariableType(typeof(TValue));
            }

            // One operation object per writer, reused by every WriteDataAsync call.
            this.writeAsyncOperation = new AsyncWriteOperation<TValue>(this, new AsyncOperationCompleteCallback(OnOperationAsyncComplete));

            // Set after the type check, so a writer that throws never holds this state.
            this.flushOnWrite = DefaultFlushOnWrite;
        }

        /// <summary>
        /// Indicates whether the NetworkVariableWriter writes data to memory (Context) only, 
        /// or flushes the data to the network (Context and Network Server) on each write request.
        /// </summary>
        /// <remarks>
        /// <para> When flush is true, the NetworkVariableWriter writes data to memory (Context) and then to
        /// to the network (Context and Network Server) on each write request. When flush is false,
        /// the NetworkVariableWriter writes data to memory (Context) only. Flushing the data to the 
        /// network slows down the NetworkVariableWriter, but limits the risk of data loss. For less risk
        /// and higher performance, use the WriteToNetwork property of an NetworkVariableDataSourceRunning instead.</para>
        /// <para> The default is true.</para>
        /// </remarks>
        public bool FlushOnWrite
        {
            get
            {
                ThrowExceptionIfDisposed();

                // Before connecting, or after the handle is invalidated, the cached field is the
                // answer.
                if (WriterHandle.IsInvalid)
                {
                    return this.flushOnWrite;
                }
                else
                {
                    // Once connected, the handle's own value is returned, which can differ from
                    // the cached field.
                    return WriterHandle.FlushOnWrite;
                }
            }

            set
            {
                ThrowExceptionIfDisposed();

                // Compares against the cached field, not the handle, so a value equal to the field
                // is not pushed to the handle.
                if (this.flushOnWrite != value)
                {
                    this.flushOnWrite = value;

                    if (!WriterHandle.IsInvalid)
                    {
                        // Pushed at once, so the change takes effect on the next write without
                        // reconnecting.
                        WriterHandle.FlushOnWrite = flushOnWrite;
                    }
                }
            }
        }

        #region Internals

        private WriterHandle WriterHandle
        {
            get { return ConnectionHandle as WriterHandle; }
        }

        internal override ConnectionHandle CreateInvalidHandle()
        {
            return WriterHandle.CreateInvalid();
        }

        internal override ConnectionHandle Connect(StatusCallback callback, int millisecondTimeout)
        {
            // Passes the current FlushOnWrite, so a value set before connecting carries over to
            // the new handle.
            return WriterHandle.Create(Location, callback, millisecondTimeout, FlushOnWrite);
        }

        #endregion

        #region Write (synchronous)

        /// <summary> Synchronously writes data to the Network Variable. </summary>
        /// <param name="data">The data to write to the Network Variable.</param>
        /// <exception cref="NetworkVariableTimeoutException">
        /// The write did not complete within the <see cref="NetworkVariableManager.DefaultTimeoutSeconds">default timeout period</see>.
        /// </exception>
        public void WriteData(NetworkVariableData<TValue> data)
        {
            WriteData(data, DefaultWriteTimeout);
        }

        /// <summary> Synchronously writes data to the Network Variable. </summary>
        /// <param name="data">The data to write to the Network Variable.</param>
        /// <param name="timeout">The amount of time to allow for the write operation to succeed.</param>
        /// <exception cref="NetworkVariableTimeoutException">
        /// The write did not complete within the specified timeout period.
        /// </exception>
        public void WriteData(NetworkVariableData<TValue> data, TimeSpan timeout)
        {
            ThrowExceptionIfDisposed();

            // Null is rejected here before the timeout is checked, so a null argument never
            // reaches the handle.
            if (data == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("data");
            }

            // Converted to whole milliseconds and checked before the write is sent.
            int intTimeout = NetworkVariableManager.ValidateTimeout(timeout);

            // Blocks until the write finishes or the timeout ends.
            WriterHandle.Write(data, intTimeout);
        }

        /// <summary> Synchronously writes a value to the Network Variable. </summary>
        /// <param name="value">The value to write to the Network Variable.</param>
        /// <exception cref="NetworkVariableTimeoutException">
        /// The write did not complete within the <see cref="NetworkVariableManager.DefaultTimeoutSeconds">default timeout period</see>.
        /// </exception>
        public void WriteValue(TValue value)
        {
            // Checked before wrapping, because the data object would otherwise carry a null value.
            if (value == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("value");
            }

            WriteData(new NetworkVariableData<TValue>(value));
        }

        /// <summary> Synchronously writes a value to the Network Variable. </summary>
        /// <param name="value">The value to write to the Network Variable.</param>
        /// <param name="timeout">The amount of time to allow for the write operation to succeed.</param>
        /// <exception cref="NetworkVariableTimeoutException">
        /// The write did not complete within the specified timeout period.
        /// </exception>
        public void WriteValue(TValue value, TimeSpan timeout)
        {
            if (value == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("value");
            }

            WriteData(new NetworkVariableData<TValue>(value), timeout);
        }

        #endregion

        #region Write (asynchronous)

        /// <summary> Asynchronously writes data to the Network Variable. </summary>
        /// <param name="data">The data to write to the Network Variable.</param>
        /// <param name="userState">A user-defined object containing information about the asynchronous operation (such as a name).</param>
        public void WriteDataAsync(NetworkVariableData<TValue> data, object userState)
        {
            WriteDataAsync(data, DefaultWriteTimeout, userState);
        }

        /// <summary> Asynchronously writes data to the Network Variable. </summary>
        /// <param name="data">The data to write to the Network Variable.</param>
        /// <param name="timeout">The amount of time to allow for the write operation to succeed.</param>
        /// <param name="userState">A user-defined object containing information about the asynchronous operation (such as a name).</param>
        public void WriteDataAsync(NetworkVariableData<TValue> data, TimeSpan timeout, object userState)
        {
            ThrowExceptionIfDisposed();

            // The data and timeout go to the operation unchecked; a null data is not rejected at
            // this point.
            writeAsyncOperation.StartOperation(SynchronizeCallbacks, timeout, userState, data);
        }

        /// <summary> Asynchronously writes a value to the Network Variable. </summary>
        /// <param name="value">The value to write to the Network Variable.</param>
        /// <param name="userState">A user-defined object containing information about the asynchronous operation (such as a name).</param>
        public void WriteValueAsync(TValue value, object userState)
        {
            // Only the async value overloads check for null; WriteDataAsync does not check its
            // data.
            if (value == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("value");
            }

            WriteDataAsync(new NetworkVariableData<TValue>(value), userState);
        }

        /// <summary> Asynchronously writes a value to the Network Variable. </summary>
        /// <param name="value">The value to write to the Network Variable.</param>
        /// <param name="timeout">The amount of time to allow for the write operation to succeed.</param>
        /// <param name="userState">A user-defined object containing information about the asynchronous operation (such as a name).</param>
        public void WriteValueAsync(TValue value, TimeSpan timeout, object userState)
        {
            if (value == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("value");
            }

            WriteDataAsync(new NetworkVariableData<TValue>(value), timeout, userState);
        }

        /// <summary>
        /// Occurs when an asynchronous write operation completes.
        /// </summary>
        public event EventHandler<WriteCompletedEventArgs> WriteCompleted
        {
            add
            {
                AddEventHandler(writeCompleteEventKey, value);
            }
            remove
            {
                RemoveEventHandler(writeCompleteEventKey, value);
            }
        }

        /// <summary>
        /// Raises the <see cref="WriteCompleted"/> event.
        /// </summary>
        /// <param name="e">A <see cref="WriteCompletedEventArgs"/> object that contains event data.</param>
        protected virtual void OnWriteCompleted(WriteCompletedEventArgs e)
        {
            ThrowExceptionIfDisposed();

            // Called from the completion path, after the event has been moved to the right
            // context.
            Callbacks.RaiseGenericEventDirect<WriteCompletedEventArgs>(writeCompleteEventKey, this, e);
        }

        /// <summary>
        /// Completion callback given to the write operation in the constructor.
        /// </summary>
        private void OnOperationAsyncComplete(NetworkVariableOperation operation, System.ComponentModel.AsyncCompletedEventArgs args)
        {
            // A null argument reaches handlers if args is not a WriteCompletedEventArgs.
            WriteCompletedEventArgs asyncArgs = args as WriteCompletedEventArgs;

            // Handlers run on the context the AsyncOperation captured when the write started.
            CallbackManager.RaiseGenericEventAsync(operation.AsyncOperation, OnWriteCompleted, asyncArgs);
        }
        #endregion
    }
}
