namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    /// <summary>Enum to represent and identify the PBrick hardware transport layer in a given VI.</summary>
    public enum HardwareTransportLayer : byte
    {
        /// <summary>Unknown hardware transport layer.</summary>
        None,

        /// <summary>USB transport..</summary>
        Usb,

        /// <summary>Bluetooth transport..</summary>
        Bluetooth,

        /// <summary>Wi-Fi transport..</summary>
        Wifi,
    }
}
