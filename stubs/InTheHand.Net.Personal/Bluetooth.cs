// Stand-in for 32feet.NET's radio, security and service-class types (see InTheHand.Net.Personal.csproj).
// This machine has no Bluetooth stack: there is no radio and no pairing succeeds.
using System;

namespace InTheHand.Net.Bluetooth
{
    /// <summary>
    /// Service class ids.
    /// </summary>
    public static class BluetoothService
    {
        /// <summary>
        /// The Serial Port Profile, the standard 16-bit id 0x1101 on the Bluetooth base UUID.
        /// </summary>
        public static readonly Guid SerialPort = new Guid("00001101-0000-1000-8000-00805F9B34FB");
    }

    /// <summary>
    /// The local Bluetooth radio.
    /// </summary>
    public sealed class BluetoothRadio
    {
        private BluetoothRadio()
        {
        }

        /// <summary>
        /// False: no Bluetooth stack is installed.
        /// </summary>
        public static bool IsSupported
        {
            get { return PrimaryRadio != null; }
        }

        /// <summary>
        /// Null: no radio is present.
        /// </summary>
        public static BluetoothRadio PrimaryRadio
        {
            get { return null; }
        }

        public BluetoothAddress LocalAddress { get; private set; }

        public string Manufacturer { get; private set; }

        public string SoftwareManufacturer { get; private set; }

        public string StackFactory { get; private set; }

        public string HardwareStatus { get; private set; }

        public string Mode { get; private set; }

        public string ClassOfDevice { get; private set; }
    }

    /// <summary>
    /// Pairing with remote devices.
    /// </summary>
    public static class BluetoothSecurity
    {
        /// <summary>
        /// Pairs with the device using the PIN; false, since there is no radio to pair with.
        /// </summary>
        public static bool PairRequest(BluetoothAddress device, string pin)
        {
            return BluetoothRadio.PrimaryRadio != null;
        }
    }
}
