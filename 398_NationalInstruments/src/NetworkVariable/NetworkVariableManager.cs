using System;
using System.ComponentModel;
using System.Security.Permissions;

using NationalInstruments.NetworkVariable.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.NetworkVariable
{
    /// <summary>
    /// Base class of the network variable readers, writers and subscribers: owns the connection to one network
    /// variable, its status and the events of its asynchronous operations.
    /// </summary>
    [LicenseProvider(typeof(NetworkVariableLicenseProvider))]
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    public abstract class NetworkVariableManager : IDisposable, INotifyPropertyChanged
    {
        private const string ConnectionStatusPropertyName = "ConnectionStatus";
        private static readonly object connectCompletedEventKey = new object();
        private static readonly object propertyChangedEventKey = new object();

        private readonly string location;
        private readonly CallbackManager callbacks = new CallbackManager();
        /// <summary>
        /// Kept in a field for as long as the manager lives: native code holds it as a function pointer.
        /// </summary>
        private readonly StatusCallback statusCallback;
        private readonly AsyncConnectOperation connectAsyncOperation;
        private readonly object syncObject = new object();
        private ConnectionHandle connectionHandle;
        private bool disposed;

        internal NetworkVariableManager(string location, bool licenseCheck)
        {
            // Public constructors check the license before anything else; the data sources, which check their own,
            // create their managers without a second check.
            if (licenseCheck)
            {
                LicenseManager.Validate(typeof(NetworkVariableManager), this).Dispose();
            }
            if (location == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("location");
            }
            this.location = location;
            this.statusCallback = new StatusCallback(OnStatusChanged);
            this.connectionHandle = CreateInvalidHandle();
            this.connectAsyncOperation = new AsyncConnectOperation(this, new AsyncOperationCompleteCallback(OnConnectAsyncComplete));
        }

        /// <summary>
        /// Gets the location of the network variable, for example "\\machine\process\variable".
        /// </summary>
        public string Location
        {
            get { return location; }
        }

        /// <summary>
        /// Gets or sets whether events are raised in the synchronization context of the thread that added each
        /// handler. The default is true.
        /// </summary>
        public bool SynchronizeCallbacks
        {
            get { return callbacks.SynchronizeCallbacks; }
            set { callbacks.SynchronizeCallbacks = value; }
        }

        /// <summary>
        /// Gets the connection status; Disconnected until Connect succeeds.
        /// </summary>
        public ConnectionStatus ConnectionStatus
        {
            get
            {
                ThrowExceptionIfDisposed();
                ConnectionHandle handle = connectionHandle;
                return handle.IsInvalid ? ConnectionStatus.Disconnected : handle.ConnectionStatus;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the manager has been disposed.
        /// </summary>
        public bool IsDisposed
        {
            get { return disposed; }
        }

        internal ConnectionHandle ConnectionHandle
        {
            get { return connectionHandle; }
        }

        internal CallbackManager Callbacks
        {
            get { return callbacks; }
        }

        internal abstract ConnectionHandle CreateInvalidHandle();

        internal abstract ConnectionHandle Connect(StatusCallback callback, int millisecondTimeout);

        /// <summary>
        /// Synchronously connects to the network variable; a connection already made is replaced.
        /// </summary>
        /// <param name="timeout">The time to allow for the connection.</param>
        public void Connect(TimeSpan timeout)
        {
            ThrowExceptionIfDisposed();
            int intTimeout = ValidateTimeout(timeout);
            lock (syncObject)
            {
                ConnectionHandle newHandle = Connect(statusCallback, intTimeout);
                ConnectionHandle oldHandle = connectionHandle;
                connectionHandle = newHandle;
                oldHandle.Dispose();
            }
            RaisePropertyChanged(ConnectionStatusPropertyName);
        }

        /// <summary>
        /// Asynchronously connects to the network variable; ConnectCompleted reports the result.
        /// </summary>
        /// <param name="timeout">The time to allow for the connection.</param>
        public void ConnectAsync(TimeSpan timeout)
        {
            ThrowExceptionIfDisposed();
            connectAsyncOperation.StartOperation(SynchronizeCallbacks, timeout, null);
        }

        /// <summary>
        /// Occurs when an asynchronous connect completes.
        /// </summary>
        public event EventHandler<ConnectCompletedEventArgs> ConnectCompleted
        {
            add { AddEventHandler(connectCompletedEventKey, value); }
            remove { RemoveEventHandler(connectCompletedEventKey, value); }
        }

        /// <summary>
        /// Occurs when a property, such as ConnectionStatus, changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { AddEventHandler(propertyChangedEventKey, value); }
            remove { RemoveEventHandler(propertyChangedEventKey, value); }
        }

        /// <summary>
        /// Raises the ConnectCompleted event.
        /// </summary>
        protected virtual void OnConnectCompleted(ConnectCompletedEventArgs e)
        {
            ThrowExceptionIfDisposed();
            Callbacks.RaiseGenericEventDirect<ConnectCompletedEventArgs>(connectCompletedEventKey, this, e);
        }

        private void OnConnectAsyncComplete(NetworkVariableOperation operation, AsyncCompletedEventArgs args)
        {
            CallbackManager.RaiseGenericEventAsync(operation.AsyncOperation, OnConnectCompleted, args as ConnectCompletedEventArgs);
        }

        /// <summary>
        /// Called by the native library on its own thread when the connection status changes.
        /// </summary>
        private void OnStatusChanged(IntPtr handle, ConnectionStatus status, int error, IntPtr callbackData)
        {
            if (!disposed)
            {
                RaisePropertyChanged(ConnectionStatusPropertyName);
            }
        }

        private void RaisePropertyChanged(string propertyName)
        {
            // Posted, not sent: a handler's context may be waiting on the connect that reports the change.
            callbacks.RaiseEventAsync(propertyChangedEventKey, this, new PropertyChangedEventArgs(propertyName));
        }

        internal void AddEventHandler(object eventKey, Delegate value)
        {
            callbacks.AddEventHandler(eventKey, value);
        }

        internal void RemoveEventHandler(object eventKey, Delegate value)
        {
            callbacks.RemoveEventHandler(eventKey, value);
        }

        /// <summary>
        /// Converts a timeout to whole milliseconds for the native calls.
        /// </summary>
        internal static int ValidateTimeout(TimeSpan timeout)
        {
            if (timeout <= TimeSpan.Zero)
            {
                throw ExceptionBuilder.TimeoutLessThanOrEqualToZero("timeout");
            }
            if (timeout.TotalMilliseconds > int.MaxValue)
            {
                throw ExceptionBuilder.TimeoutGreaterThanIntegerValue("timeout");
            }
            return (int)timeout.TotalMilliseconds;
        }

        /// <summary>
        /// Throws an ObjectDisposedException once the manager has been disposed.
        /// </summary>
        protected void ThrowExceptionIfDisposed()
        {
            if (disposed)
            {
                throw ExceptionBuilderBase.ObjectDisposed(this);
            }
        }

        /// <summary>
        /// Closes the connection and releases the event handlers.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Closes the connection and releases the event handlers.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && !disposed)
            {
                disposed = true;
                lock (syncObject)
                {
                    connectionHandle.Dispose();
                }
                callbacks.Dispose();
            }
        }
    }
}
