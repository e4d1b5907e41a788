/*
 * Computes FIR coefficients for a band given by four edge frequencies. The constructor and Reset
 * allocate a Coefficients array of numberOfCoefficients doubles and pass it to AALFunc66 with the
 * sampling frequency and the edges. AALFunc66 also writes the ripple field through its out
 * parameter. No native handle is kept, so the design result lives entirely in managed arrays on
 * the base class. The edge frequencies are stored for the properties, which return them without a
 * disposal check. Reset also replaces TemporaryFilterConditions with a fresh array of the same
 * length.
 */
using System;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// The debugger summary uses the base-class coefficient count and sampling frequency.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("\\{NumberOfCoefficients={NumberOfCoefficients} SamplingFrequency={SamplingFrequency}}")]
    public class EquiRippleBandpassFilter : FirFilterBase
    {
        private double lowerStopbandFrequency;
        private double lowerPassbandFrequency;
        private double upperPassbandFrequency;
        private double upperStopbandFrequency;
        /// <summary>
        /// Written only through the out argument of AALFunc66, so it holds the value from the most
        /// recent construction or Reset.
        /// </summary>
        private double ripple;

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public EquiRippleBandpassFilter(double samplingFrequency, double lowerStopbandFrequency, double lowerPassbandFrequency, double upperPassbandFrequency, double upperStopbandFrequency, int numberOfCoefficients)
            : base(samplingFrequency, numberOfCoefficients)
        {
            NationalInstruments.Restricted.AnalysisLicenser licenser = new NationalInstruments.Restricted.AnalysisLicenser();
            this.lowerStopbandFrequency = lowerStopbandFrequency;
            this.lowerPassbandFrequency = lowerPassbandFrequency;
            this.upperPassbandFrequency = upperPassbandFrequency;
            this.upperStopbandFrequency = upperStopbandFrequency;
            // The array is allocated at the requested length and filled in place by the native
            // call; a negative count makes new double[] throw OverflowException before AALFunc66
            // runs.
            this.Coefficients = new double[numberOfCoefficients];
            // The four edges are passed in the order lower stopband, lower passband, upper
            // passband, upper stopband, which matches the field order.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc66(samplingFrequency, lowerStopbandFrequency, lowerPassbandFrequency, upperPassbandFrequency, upperStopbandFrequency, numberOfCoefficients, this.Coefficients, out this.ripple));
        }

        public double LowerStopbandFrequency
        {
            get
            {
                // Returns the stored edge directly, with no disposal check.
                return this.lowerStopbandFrequency;
            }
        }

        public double LowerPassbandFrequency
        {
            get
            {
                return this.lowerPassbandFrequency;
            }
        }

        public double UpperPassbandFrequency
        {
            get
            {
                return this.upperPassbandFrequency;
            }
        }

        public double UpperStopbandFrequency
        {
            get
            {
                return this.upperStopbandFrequency;
            }
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public void Reset(double samplingFrequency, double lowerStopbandFrequency, double lowerPassbandFrequency, double upperPassbandFrequency, double upperStopbandFrequency, int numberOfCoefficients)
        {
            // The base values are set first, so NumberOfCoefficients already matches the length of
            // the arrays rebuilt below.
            this.SamplingFrequency = samplingFrequency;
            this.NumberOfCoefficients = numberOfCoefficients;
            this.lowerStopbandFrequency = lowerStopbandFrequency;
            this.lowerPassbandFrequency = lowerPassbandFrequency;
            this.upperPassbandFrequency = upperPassbandFrequency;
            this.upperStopbandFrequency = upperStopbandFrequency;
            // Both arrays are replaced rather than cleared: for 31 coefficients, Reset makes two
            // new zero-filled arrays of length 31 before AALFunc66 fills Coefficients, and arrays
            // obtained before Reset are not written by this call.
            this.TemporaryFilterConditions = new double[numberOfCoefficients];
            this.Coefficients = new double[numberOfCoefficients];
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc66(samplingFrequency, lowerStopbandFrequency, lowerPassbandFrequency, upperPassbandFrequency, upperStopbandFrequency, numberOfCoefficients, this.Coefficients, out this.ripple));
        }
    }
}
