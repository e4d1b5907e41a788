/*
 * Turns raw DMM sample buffers into analog waveforms with regular timing and a unit label. It also
 * converts precision time spans between the Ivi.Driver and NationalInstruments types in both
 * directions. CreateWaveformContainingBuffer loads the samples and then passes the waveform to
 * InsertWaveformInformation, which can also be called on a waveform that already holds data.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security;

using Ivi.Driver;
using Ivi.Dmm;
using NationalInstruments;
using NationalInstruments.ModularInstruments.SelbeDor;
using NationalInstruments.Restricted;

namespace NationalInstruments.ModularInstruments.SelbeDor.Internal
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "All methods in this class will use the the SelbeDorInterop class and utilize Core Framework.")]
    [SecuritySafeCritical]
    static class DmmUtility
    {
        /// <summary>
        /// Sample intervals in seconds below this 1 ms limit get precision timing; intervals at or
        /// above it get TimeSpan-based timing.
        /// </summary>
        const double TimingLimit = .001;

        public static AnalogWaveform<double> CreateWaveformContainingBuffer(double[] rawDataArray, int numberOfSamples, double sampleInterval, string unitDescription)
        {
            // Starts empty. LoadData then fills it with numberOfSamples values of rawDataArray,
            // starting at index 0.
            AnalogWaveform<double> analogWaveform = new AnalogWaveform<double>(0);

            // Copy buffer into the Waveform container
            (((IServiceProvider)analogWaveform).GetService(typeof(IAnalogWaveformService2<double>)) as IAnalogWaveformService2<double>).LoadData(rawDataArray, 0, numberOfSamples);

            // Insert additional information into Waveform container
            InsertWaveformInformation(analogWaveform, sampleInterval, unitDescription);

            return analogWaveform;
        }

        public static void InsertWaveformInformation(AnalogWaveform<double> analogWaveform, double sampleInterval, string unitDescription)
        {
            IAnalogWaveformService2<double> analogWaveformService = ((IServiceProvider)analogWaveform).GetService(typeof(IAnalogWaveformService2<double>)) as IAnalogWaveformService2<double>;

            // A waveform that does not supply IAnalogWaveformService2 is rejected here, before any
            // timing or unit is set.
            if (analogWaveformService == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidArgument("analogWaveform", "The analogWaveformService cannot be null");
            }

            // For example, 0.0005 s takes the precision branch, while exactly 0.001 s falls to the
            // TimeSpan branch because the test is strict.
            if (sampleInterval < DmmUtility.TimingLimit)
            {
                analogWaveformService.SetTimingNoChangedEvent(NationalInstruments.PrecisionWaveformTiming.CreateWithRegularInterval(NationalInstruments.PrecisionTimeSpan.FromSeconds(sampleInterval)));
            }
            else
            {
                analogWaveformService.SetTimingNoChangedEvent(NationalInstruments.WaveformTiming.CreateWithRegularInterval(TimeSpan.FromSeconds(sampleInterval)));
            }

            analogWaveform.UnitDescription = unitDescription;
            analogWaveform.ScaleMode = WaveformScaleMode.None;
        }

        public static NationalInstruments.PrecisionTimeSpan ConvertFromIviPrecisionTimeSpanToNIPrecisionTimeSpan(Ivi.Driver.PrecisionTimeSpan precisionTimeSpan)
        {
            // MaxValue is mapped directly rather than scaled, so the largest span stays the
            // largest after conversion.
            if (precisionTimeSpan == Ivi.Driver.PrecisionTimeSpan.MaxValue)
            {
                return NationalInstruments.PrecisionTimeSpan.MaxValue;
            }
            
            decimal secondsInBiggestFemtosecond = 1000000000000000L;
            decimal precisionModifier = 18446744073709551616m;

            // Femtoseconds are rescaled to units of 2^-64 s by multiplying by 2^64/10^15. For
            // example, 5×10^14 fs (0.5 s) becomes 2^63. Decimal keeps the 2^64 factor exact.
            UInt64 femtosecondsAdjusted = (ulong)((decimal)precisionTimeSpan.Femtoseconds * (precisionModifier / secondsInBiggestFemtosecond));

            return new NationalInstruments.PrecisionTimeSpan((long)precisionTimeSpan.SecondsTotal, femtosecondsAdjusted);
        }

        public static Ivi.Driver.PrecisionTimeSpan ConvertFromNIPrecisionTimeSpanToIviPrecisionTimeSpan(NationalInstruments.PrecisionTimeSpan precisionTimeSpan)
        {
            if (precisionTimeSpan == NationalInstruments.PrecisionTimeSpan.MaxValue)
            {
                return Ivi.Driver.PrecisionTimeSpan.MaxValue;
            }

            // Whole seconds above the IVI maximum are rejected before conversion.
            if (precisionTimeSpan.WholeSeconds > (long)Ivi.Driver.PrecisionTimeSpan.MaxValue.SecondsTotal)
            {
                throw new ArgumentOutOfRangeException("precisionTimeSpan", "value exceeds accuracy/ range supported by Ivi.Driver.PrecisionTimeSpan");
            }

            decimal secondsPerSmallestTick = (decimal)NationalInstruments.PrecisionTimeSpan.SecondsPerFractionalTicks;
            decimal fractionalMultiplier = (decimal)precisionTimeSpan.FractionalSecondTicks;
            // Multiplying the fractional tick count by the seconds per tick gives the fraction in
            // seconds. It is handed to the IVI constructor as a double.
            decimal seconds = fractionalMultiplier * secondsPerSmallestTick;

            return new Ivi.Driver.PrecisionTimeSpan(precisionTimeSpan.WholeSeconds,(double)seconds);
        }
    }
}
