/*
 * Bridge configurations 0 to 3. default(T) is None rather than any bridge.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    public enum BridgeConfiguration
    {
        None = 0,
        FullBridge = 1,
        HalfBridge = 2,
        QuarterBridge = 3,
    }
}
