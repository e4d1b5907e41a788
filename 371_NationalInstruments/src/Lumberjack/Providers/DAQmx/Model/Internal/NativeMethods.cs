/*
 * P/Invoke bindings to niDaqScalingLibrary.dll that convert strain to volts and back, and RTD
 * temperature to volts and back. Each call writes its result into its first, ref parameter and
 * returns an int. Arguments are matched by position, so their order and types must match the
 * native functions exactly.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Skips the security stack walk that the .NET Framework runtime otherwise makes on each
    /// unmanaged call.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal static class NativeMethods
    {
        /// <summary>
        /// BestFitMapping and ThrowOnUnmappableChar govern only string marshaling, and no parameter
        /// here is a string; Cdecl means the caller cleans up the stack.
        /// </summary>
        [DllImport("niDaqScalingLibrary.dll", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int DaqScalingLibrary_ConvertStrainToVolts
        (
            ref double voltage,
            double strain,
            int bridgeType,
            double poissonRatio,
            double gaugeResistance,
            double leadResistance,
            double initialVoltage,
            double gaugeFactor,
            double shuntCalGainAdjust,
            double excitationVoltage
        );

        [DllImport("niDaqScalingLibrary.dll", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int DaqScalingLibrary_ConvertVoltsToStrain
        (
            ref double strain,
            double voltage,
            int bridgeType,
            double poissonRatio,
            double gaugeResistance,
            double leadResistance,
            double initialVoltage,
            double gaugeFactor,
            double shuntCalGainAdjust,
            double excitationVoltage
        );

        [DllImport("niDaqScalingLibrary.dll", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int DaqScalingLibrary_RtdConvertTempToVolts
        (
             ref double voltage,
             double temperature,
             double excitationValue,
             double zeroResistance,
             double a,
             double b,
             double c
        );

        /// <summary>
        /// Unlike the temperature-to-volts direction, this one also takes the lead resistance and a
        /// resistance configuration as an int.
        /// </summary>
        [DllImport("niDaqScalingLibrary.dll", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int DaqScalingLibrary_RtdConvertVoltsToTemp
        (
             ref double temperature,
             double voltage,
             double excitationValue,
             double zeroResistance,
             double a,
             double b,
             double c,
             double leadResistance,
             int resistanceConfiguration
        );
    }
}
