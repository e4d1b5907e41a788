/*
 * Abstracts VISA hardware discovery behind an interface. The GPIB and serial identification calls
 * return int results. The LXI lookup returns a native handle and a count through
 * resourceNameCount, and callers read results through GetNextLxiResourceInfo.
 */
namespace NationalInstruments.Visa.SystemDesign.SystemManagement;

internal interface IVisaHardwareDiscovery
{
    bool IsValid { get; }

    int FindAndIdentifyGpibInstruments(string interfaceName);

    int IdentifyGpibInstrument(string interfaceName, string resourceName);

    int IdentifySerialInstrument(string resourceName, uint baud, ushort dataBits, ushort parity, ushort stopBits, ushort flowControl, out bool settingsValid);

    nint FindLxiResourceNamesForAddress(string hostnameOrAddress, out int resourceNameCount);

    /// <summary>
    /// Takes the handle from FindLxiResourceNamesForAddress and fills the caller's StringBuilders,
    /// along with bufferSize, for the next resource.
    /// </summary>
    void GetNextLxiResourceInfo(nint resourceEnumerator,
        long bufferSize,
        System.Text.StringBuilder hostname,
        System.Text.StringBuilder lxiDeviceName,
        System.Text.StringBuilder manufacturerName,
        System.Text.StringBuilder modelName,
        System.Text.StringBuilder resourceName,
        System.Text.StringBuilder serialNumber,
        out bool isInstrumentResource,
        out uint portNumber);
}
