using System;

namespace NationalInstruments.Analysis.Internal
{
    internal class SignalArgumentChecks
    {
        /// <summary>
        /// Checks frequency. Frequency has to be >= 0.
        /// Throws an exception if frequency value is not as expected.
        /// </summary>
        /// <param name="frequency">Check this value</param>
        internal static void ValidateFrequency(double frequency)
        {
            // Zero is accepted here. NaN passes this check because every comparison with NaN is
            // false.
            if (frequency < 0)
            {
                throw ExceptionBuilder.ArgumentLTZero("frequency");
            }
        }

        /// <summary>
        /// Checks duty cycle. Duty cycle has to be within range 0-100%.
        /// Throws an exception if duty cycle value is not as expected.
        /// </summary>
        /// <param name="dutyCycle">Check this value</param>
        internal static void ValidateDutyCycle(double dutyCycle)
        {
            // Both ends are included, so 0 and 100 are valid. The range is in percent, not a 0 to
            // 1 fraction.
            if (dutyCycle < 0 || dutyCycle > 100)
            {
                throw ExceptionBuilder.DutyCycleOutOfRange("dutyCycle");
            }
        }

        /// <summary>
        /// Checks number of samples. NumberOfSamples should be greater than 0 and smaller or equal to Int32.Max
        /// Throws an exception if NumberOfSamples is not as expected.
        /// </summary>
        /// <param name="numberOfSamples">Check this value</param>
        internal static void ValidateNumberOfSamples(double numberOfSamples)
        {
            // A double is accepted, so fractional counts such as 2.5 pass. Only values that are
            // not positive or that exceed Int32.MaxValue are rejected.
            if (numberOfSamples <= 0)
            {
                throw ExceptionBuilder.ArgumentLEZero("numberOfSamples");
            }

            if (numberOfSamples > Int32.MaxValue)
            {
                throw ExceptionBuilder.NumberOfSamplesGTMaxValue("numberOfSamples");
            }
        }

        /// <summary>
        /// Checks sampling rate. SamplingRate should be > 0.
        /// Throws an exception if SamplingRate value is not as expected.
        /// </summary>
        /// <param name="samplingRate">Check this value</param>
        internal static void ValidateSamplingRate(double samplingRate)
        {
            // Zero is rejected because a rate of zero would give an infinite sample interval.
            if (samplingRate <= 0)
            {
                throw ExceptionBuilder.ArgumentLEZero("samplingRate");
            }
        }

        /// <summary>
        /// Checks sampling rate and number of samples. 
        /// NumberOfSamples should be greater than 0 and smaller or equal to Int32.Max.
        /// SamplingRate should be > 0.
        /// Throws an exception if NumberOfSamples or SamplingRate values are not as expected.
        /// </summary>
        /// <param name="samplingRate">Check this value</param>
        /// <param name="numberOfSamples">Check this value</param>
        internal static void ValidateSampleCountAndRate(double samplingRate, long numberOfSamples)
        {
            if (numberOfSamples <= 0)
            {
                throw ExceptionBuilder.ArgumentLEZero("numberOfSamples");
            }

            if (numberOfSamples > int.MaxValue)
            {
                throw ExceptionBuilder.NumberOfSamplesGTMaxValue("numberOfSamples");
            }

            if (samplingRate <= 0)
            {
                throw ExceptionBuilder.ArgumentLEZero("samplingRate");
            }
        }
    }
}
