// Stand-in for 32feet.NET's client, device information and discovery component (see
// InTheHand.Net.Personal.csproj). Opening a client needs a Bluetooth stack, which this machine lacks, so the
// constructor throws PlatformNotSupportedException, and nothing that needs a client can be reached.
using System;
using System.Net.Sockets;
using InTheHand.Net.Bluetooth;

namespace InTheHand.Net.Sockets
{
    /// <summary>
    /// A remote device found by discovery.
    /// </summary>
    public class BluetoothDeviceInfo
    {
        internal BluetoothDeviceInfo(BluetoothAddress address)
        {
            DeviceAddress = address;
            DeviceName = address.ToString();
        }

        public BluetoothAddress DeviceAddress { get; private set; }

        public string DeviceName { get; set; }

        /// <summary>
        /// Re-reads the cached information from the stack; with no stack there is nothing to read.
        /// </summary>
        public void Refresh()
        {
        }

        /// <summary>
        /// Writes the name back to the stack; with no stack there is nothing to write to.
        /// </summary>
        public void Update()
        {
        }

        /// <summary>
        /// Two infos are one device when their addresses are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as BluetoothDeviceInfo;
            return other != null && DeviceAddress.Equals(other.DeviceAddress);
        }

        public override int GetHashCode()
        {
            return DeviceAddress.GetHashCode();
        }
    }

    /// <summary>
    /// An RFCOMM client connection and device inquiry.
    /// </summary>
    public class BluetoothClient : IDisposable
    {
        public BluetoothClient()
        {
            if (!BluetoothRadio.IsSupported)
                throw new PlatformNotSupportedException("No supported Bluetooth protocol stack found.");
        }

        public TimeSpan InquiryLength { get; set; }

        public BluetoothDeviceInfo[] DiscoverDevices(int maxDevices, bool authenticated, bool remembered, bool unknown, bool discoverableOnly)
        {
            return new BluetoothDeviceInfo[0];
        }

        public void Connect(BluetoothEndPoint remoteEP)
        {
            throw new SocketException((int)SocketError.HostUnreachable);
        }

        public NetworkStream GetStream()
        {
            throw new InvalidOperationException("The client is not connected.");
        }

        public void Close()
        {
        }

        public void Dispose()
        {
            Close();
        }
    }

    /// <summary>
    /// Devices reported by an asynchronous discovery.
    /// </summary>
    public class DiscoverDevicesEventArgs : EventArgs
    {
        internal DiscoverDevicesEventArgs(BluetoothDeviceInfo[] devices)
        {
            Devices = devices;
        }

        public BluetoothDeviceInfo[] Devices { get; private set; }
    }

    /// <summary>
    /// Runs a discovery in the background and reports its progress and end.
    /// </summary>
    public class BluetoothComponent : IDisposable
    {
        private readonly BluetoothClient _client;

        public BluetoothComponent(BluetoothClient client)
        {
            _client = client;
        }

        public event EventHandler<DiscoverDevicesEventArgs> DiscoverDevicesProgress;

        public event EventHandler<DiscoverDevicesEventArgs> DiscoverDevicesComplete;

        public void DiscoverDevicesAsync(int maxDevices, bool authenticated, bool remembered, bool unknown, bool discoverableOnly, object state)
        {
            var e = new DiscoverDevicesEventArgs(_client.DiscoverDevices(maxDevices, authenticated, remembered, unknown, discoverableOnly));
            var progress = DiscoverDevicesProgress;
            if (progress != null)
                progress(this, e);
            var complete = DiscoverDevicesComplete;
            if (complete != null)
                complete(this, e);
        }

        public void Dispose()
        {
        }
    }
}
