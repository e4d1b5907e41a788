using NationalInstruments.Core;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// The catalog builder's helper for an accessory: its root and connectors (written new: AccessoryHighLevelHelper
    /// implements it; catalog items get it through GetHighLevelHelper).
    /// </summary>
    [StableApi]
    public interface IAccessoryHighLevelHelper : IHardwareHighLevelHelper
    {
    }
}
