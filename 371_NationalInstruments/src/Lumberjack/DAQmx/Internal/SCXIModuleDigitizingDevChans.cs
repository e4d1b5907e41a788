/*
 * Four channel-block codes whose values, 13602 to 13605, do not follow channel order.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum SCXIModuleDigitizingDevChans
    {
        k0To7 = 13602,
        k16To23 = 13604,
        k32To39 = 13603,
        k48To55 = 13605,
    }
}
