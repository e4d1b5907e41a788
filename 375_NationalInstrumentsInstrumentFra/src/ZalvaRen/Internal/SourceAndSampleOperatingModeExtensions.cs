/*
 * Classifies a DC power output function, combined with a source mode in two cases, as pulsing, DC
 * or list operation. A DC function counts as DC mode with SinglePoint and as list mode with
 * Sequence. A pulse function is recognised by its output function alone, regardless of source
 * mode.
 */
using SourceMode = NationalInstruments.ModularInstruments.ZalvaRen.DCPowerSourceMode;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal;

internal static class SourceAndSampleOperatingModeExtensions
{
    /// <summary>
    /// True only for PulseCurrent and PulseVoltage. No source mode is involved, so a pulse function
    /// counts as pulsing in either source mode.
    /// </summary>
    public static bool IsPulsingMode(this NationalInstruments.ModularInstruments.ZalvaRen.DCPowerSourceOutputFunction outputFunction)
    {
        return outputFunction == NationalInstruments.ModularInstruments.ZalvaRen.DCPowerSourceOutputFunction.PulseCurrent ||
            outputFunction == NationalInstruments.ModularInstruments.ZalvaRen.DCPowerSourceOutputFunction.PulseVoltage;
    }

    /// <summary>
    /// True only when the source mode is SinglePoint and the function is DCCurrent or DCVoltage.
    /// For example, DCVoltage with Sequence returns false here but true from IsListMode.
    /// </summary>
    public static bool IsDcMode(this NationalInstruments.ModularInstruments.ZalvaRen.DCPowerSourceOutputFunction outputFunction, SourceMode sourceMode)
    {
        return sourceMode == SourceMode.SinglePoint &&
            (outputFunction == NationalInstruments.ModularInstruments.ZalvaRen.DCPowerSourceOutputFunction.DCCurrent ||
            outputFunction == NationalInstruments.ModularInstruments.ZalvaRen.DCPowerSourceOutputFunction.DCVoltage);
    }

    /// <summary>
    /// True only when the source mode is Sequence and the function is DCCurrent or DCVoltage. Pulse
    /// functions never count as list mode, even in Sequence.
    /// </summary>
    public static bool IsListMode(this NationalInstruments.ModularInstruments.ZalvaRen.DCPowerSourceOutputFunction outputFunction, SourceMode sourceMode)
    {
        return sourceMode == SourceMode.Sequence &&
            (outputFunction == NationalInstruments.ModularInstruments.ZalvaRen.DCPowerSourceOutputFunction.DCCurrent ||
            outputFunction == NationalInstruments.ModularInstruments.ZalvaRen.DCPowerSourceOutputFunction.DCVoltage);
    }
}
