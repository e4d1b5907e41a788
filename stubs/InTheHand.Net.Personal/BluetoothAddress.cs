// Stand-in for 32feet.NET's Bluetooth address and end point (see InTheHand.Net.Personal.csproj).
using System;
using System.Globalization;

namespace InTheHand.Net
{
    /// <summary>
    /// A 48-bit Bluetooth device address.
    /// </summary>
    public sealed class BluetoothAddress
    {
        private readonly long _address;

        public BluetoothAddress(long address)
        {
            _address = address;
        }

        public long ToInt64()
        {
            return _address;
        }

        /// <summary>
        /// Twelve upper-case hex digits, most significant byte first, e.g. 0016533D0102.
        /// </summary>
        public override string ToString()
        {
            return _address.ToString("X12", CultureInfo.InvariantCulture);
        }

        public override bool Equals(object obj)
        {
            var other = obj as BluetoothAddress;
            return other != null && other._address == _address;
        }

        public override int GetHashCode()
        {
            return _address.GetHashCode();
        }
    }

    /// <summary>
    /// A service on a remote device: its address and the service class id.
    /// </summary>
    public class BluetoothEndPoint
    {
        public BluetoothEndPoint(BluetoothAddress address, Guid service)
        {
            Address = address;
            Service = service;
        }

        public BluetoothAddress Address { get; private set; }

        public Guid Service { get; private set; }
    }
}
