/*
 * Converts a driver LCR measurement into the framework's LcrMeasurement, attaching a timestamp the
 * caller provides.
 */
namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal;

internal static class NILCRMeasurementExtensions
{
    /// <summary>
    /// Every value is passed by position into a constructor that takes many doubles in a row.
    /// Swapping two of them would still compile but would store the wrong quantity, so this order
    /// must match the constructor's parameter order exactly.
    /// </summary>
    public static NationalInstruments.InstrumentFramework.Vps.LcrMeasurement ToLcrMeasurement(this NationalInstruments.ModularInstruments.ZalvaRen.NILCRMeasurement niLcrMeasurement, NationalInstruments.PrecisionDateTime timeStamp)
    {
        return new NationalInstruments.InstrumentFramework.Vps.LcrMeasurement(
             niLcrMeasurement.Vdc,
             niLcrMeasurement.Idc,
             niLcrMeasurement.stimulusFrequency,
             niLcrMeasurement.ACVoltage,
             niLcrMeasurement.ACCurrent,
             niLcrMeasurement.Z,
             niLcrMeasurement.ZMagnitude,
             niLcrMeasurement.ZPhase,
             niLcrMeasurement.Y,
             niLcrMeasurement.YMagnitude,
             niLcrMeasurement.YPhase,
             niLcrMeasurement.Ls,
             niLcrMeasurement.Cs,
             niLcrMeasurement.Rs,
             niLcrMeasurement.Lp,
             niLcrMeasurement.Cp,
             niLcrMeasurement.Rp,
             niLcrMeasurement.D,
             niLcrMeasurement.Q,
             niLcrMeasurement.dcInCompliance,
             niLcrMeasurement.acInCompliance,
             timeStamp);
    }
}
