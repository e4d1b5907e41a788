using System;
using System.Security.Permissions;

using NationalInstruments.NetworkVariable.Internal;

namespace NationalInstruments.NetworkVariable
{
    /// <summary>
    /// Receives each new value of a network variable through the DataUpdated event.
    /// </summary>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    public class NetworkVariableSubscriber<TValue> : NetworkVariableManager
    {
        private static readonly object dataUpdatedEventKey = new object();
        /// <summary>
        /// Kept in a field for as long as the subscriber lives: native code holds it as a function pointer.
        /// </summary>
        private readonly DataCallback dataCallback;
        private SubscriberConnectionBehavior connectionBehavior = SubscriberConnectionBehavior.DoNothing;

        /// <summary>Initializes a new instance of the NetworkVariableSubscriber class.</summary>
        /// <param name="location">The location that the subscriber connects to.</param>
        public NetworkVariableSubscriber(string location) : this(location, true) {}

        internal NetworkVariableSubscriber(string location, bool licenseCheck) : base(location, licenseCheck)
        {
            if (!DataHandle.IsTypeSupported(typeof(TValue)))
            {
                throw ExceptionBuilder.InvalidNetworkVariableType(typeof(TValue));
            }
            this.dataCallback = new DataCallback(OnData);
        }

        /// <summary>
        /// Gets or sets what the subscriber does when the connection is made; it applies from the next Connect.
        /// </summary>
        public SubscriberConnectionBehavior ConnectionBehavior
        {
            get { return connectionBehavior; }
            set { connectionBehavior = value; }
        }

        /// <summary>
        /// Occurs when the subscriber receives a value.
        /// </summary>
        public event EventHandler<DataUpdatedEventArgs<TValue>> DataUpdated
        {
            add { AddEventHandler(dataUpdatedEventKey, value); }
            remove { RemoveEventHandler(dataUpdatedEventKey, value); }
        }

        internal override ConnectionHandle CreateInvalidHandle()
        {
            return SubscriberHandle.CreateInvalid();
        }

        internal override ConnectionHandle Connect(StatusCallback callback, int millisecondTimeout)
        {
            SubscriberHandle handle = SubscriberHandle.CreateNotification(Location, dataCallback, callback, millisecondTimeout);
            if (connectionBehavior == SubscriberConnectionBehavior.UpdateOnConnect)
            {
                DataHandle mostRecent;
                ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVGetMostRecentData(handle, ConnectionAttribute.MostRecentData, out mostRecent));
                using (mostRecent)
                {
                    // No value has been written yet when the engine hands back no data.
                    if (!mostRecent.IsInvalid)
                    {
                        RaiseDataUpdated(mostRecent.ToData<TValue>());
                    }
                }
            }
            return handle;
        }

        /// <summary>
        /// Called by the native library on its own thread with each new value. The value stays the library's: it is
        /// converted here and never released.
        /// </summary>
        private void OnData(IntPtr handle, IntPtr data, IntPtr callbackData)
        {
            if (IsDisposed)
            {
                return;
            }
            DataHandle dataHandle = DataHandle.FromHandleNoInit(data);
            NetworkVariableData<TValue> value;
            try
            {
                value = dataHandle.ToData<TValue>();
            }
            catch (Exception)
            {
                // An exception must not reach the native caller; a value that can't be converted to TValue is dropped.
                return;
            }
            finally
            {
                dataHandle.SetHandleAsInvalid();
            }
            RaiseDataUpdated(value);
        }

        private void RaiseDataUpdated(NetworkVariableData<TValue> value)
        {
            Callbacks.RaiseGenericEventAsync(dataUpdatedEventKey, this, new DataUpdatedEventArgs<TValue>(value));
        }
    }
}
