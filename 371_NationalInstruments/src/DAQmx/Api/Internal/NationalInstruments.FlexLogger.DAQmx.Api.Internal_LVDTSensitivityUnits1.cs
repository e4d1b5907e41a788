/*
 * Lists two LVDT sensitivity units, per millimeter or per milliinch, with fixed numbers.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal enum LVDTSensitivityUnits1
    {
        MillivoltsPerVoltPerMillimeter = 12506,
        MillivoltsPerVoltPerMilliinch = 12505
    }
}
