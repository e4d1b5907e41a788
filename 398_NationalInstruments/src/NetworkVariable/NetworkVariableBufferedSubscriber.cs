using System;
using System.Security.Permissions;

using NationalInstruments.NetworkVariable.Internal;

namespace NationalInstruments.NetworkVariable
{
    /// <summary>
    /// Keeps the values of a network variable in a client buffer, from which ReadData takes them one at a time.
    /// </summary>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    public class NetworkVariableBufferedSubscriber<TValue> : NetworkVariableManager
    {
        private const int DefaultItemCapacity = 10;

        /// <summary>
        /// Holds the capacity while no valid handle exists; Connect creates the buffer with it.
        /// </summary>
        private int itemCapacity = DefaultItemCapacity;

        /// <summary>Initializes a new instance of the NetworkVariableBufferedSubscriber class.</summary>
        /// <param name="location">The location that the subscriber connects to.</param>
        public NetworkVariableBufferedSubscriber(string location) : this(location, true) {}

        internal NetworkVariableBufferedSubscriber(string location, bool licenseCheck) : base(location, licenseCheck)
        {
            if (!DataHandle.IsTypeSupported(typeof(TValue)))
            {
                throw ExceptionBuilder.InvalidNetworkVariableType(typeof(TValue));
            }
        }

        private BufferedSubscriberHandle BufferedSubscriberHandle
        {
            get { return ConnectionHandle as BufferedSubscriberHandle; }
        }

        /// <summary>
        /// Gets or sets how many values the client buffer holds.
        /// </summary>
        public int ItemCapacity
        {
            get
            {
                ThrowExceptionIfDisposed();
                return BufferedSubscriberHandle.IsInvalid ? itemCapacity : BufferedSubscriberHandle.ItemCapacity;
            }
            set
            {
                ThrowExceptionIfDisposed();
                if (value <= 1)
                {
                    throw ExceptionBuilder.ItemCapacityOutOfRange("value");
                }
                itemCapacity = value;
                if (!BufferedSubscriberHandle.IsInvalid)
                {
                    BufferedSubscriberHandle.ItemCapacity = value;
                }
            }
        }

        internal override ConnectionHandle CreateInvalidHandle()
        {
            return BufferedSubscriberHandle.CreateInvalid();
        }

        internal override ConnectionHandle Connect(StatusCallback callback, int millisecondTimeout)
        {
            return BufferedSubscriberHandle.Create(Location, callback, itemCapacity, millisecondTimeout);
        }

        /// <summary>
        /// Takes the next value from the client buffer; the data holds no value when the buffer is empty.
        /// </summary>
        /// <returns>The data taken from the buffer.</returns>
        public NetworkVariableData<TValue> ReadData()
        {
            ThrowExceptionIfDisposed();
            BufferedSubscriberDataStatus dataStatus;
            return BufferedSubscriberHandle.Read<TValue>(out dataStatus);
        }
    }
}
