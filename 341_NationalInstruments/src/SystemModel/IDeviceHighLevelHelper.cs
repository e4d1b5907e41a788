using NationalInstruments.Core;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// The catalog builder's helper for a device: its root, connectors and accessory slots (written new:
    /// DeviceHighLevelHelper implements it; catalog items get it through GetHighLevelHelper).
    /// </summary>
    [StableApi]
    public interface IDeviceHighLevelHelper : IHardwareHighLevelHelper, IAccessoryConnectorHighLevelHelper
    {
    }
}
