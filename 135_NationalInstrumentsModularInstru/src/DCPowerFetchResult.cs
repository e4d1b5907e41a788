using System;
using System.Linq;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;
using System.Security.Permissions;
using System.Security;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// This structure is a container for the result of a measurement fetch.
    /// It is used to return results from a fetch with count call as well as a Fetch Multiple From a sequence.
    /// </summary>
    public struct DCPowerFetchResult
    {
        /// <summary>
        /// The arrays are stored and returned by reference and never copied here, so changing an
        /// element of a returned array changes this result too.
        /// </summary>
        private double[] _voltageMeasurements;
        private double[] _currentMeasurements;
        private bool[] _inCompliance;

        /// <summary>
        /// The three arrays are index-aligned: element i of each describes the same measurement.
        /// </summary>
        internal DCPowerFetchResult(double[] voltageMeasurements, double[] currentMeasurements, bool[] inCompliance)
        {
            _voltageMeasurements = voltageMeasurements;
            _currentMeasurements = currentMeasurements;
            _inCompliance = inCompliance;
        }

        #region Public Properties

        /// <summary>
        /// Indicates a collection of voltage measurements.
        /// </summary>
        public double[] VoltageMeasurements
        {
            get
            {
                return _voltageMeasurements;
            }
        }

        /// <summary>
        /// Indicates a collection of current measurements.
        /// </summary>
        public double[] CurrentMeasurements
        {
            get
            {
                return _currentMeasurements;
            }
        }

        /// <summary>
        /// Indicates a collection of whether each corresponding measurement was taken in compliance.
        /// </summary>
        public bool[] InCompliance
        {
            get
            {
                return _inCompliance;
            }
        }
        #endregion

        #region Public operators
        /// <summary>
        /// Indicates whether a specified Object is a DCPowerFetchResult and whether it is the the same as this DCPowerFetchResult.
        /// </summary>
        /// <param name="obj">Specifies the expected DCPowerFetchResult.</param>
        /// <returns>Returns true if obj is Equal to this DCPowerFetchResult; false otherwise.</returns>
        [SecuritySafeCritical]
        public override bool Equals(Object obj)
        {
            if (!(obj is DCPowerFetchResult))
            {
                return false;
            }

            // Equals delegates to ==, so a boxed DCPowerFetchResult compares by its arrays, not by
            // reference.
            return (((DCPowerFetchResult)obj) == this);
        }

        /// <summary>
        /// Indicates whether the specified DCPowerFetchResult is the same as this DCPowerFetchResult.
        /// </summary>
        /// <param name="result">Specifies the expected DCPowerFetchResult.</param>
        /// <returns>Returns true if result is Equal to this DCPowerFetchResult; false otherwise.</returns>
        public bool Equals(DCPowerFetchResult result)
        {
            return result == this;
        }

        /// <summary>
        /// Indicates whether the same DCPowerFetchResult structures are equal.
        /// </summary>
        /// <param name="result1">Specifies the first DCPowerFetchResult.</param>
        /// <param name="result2">Specifies the second DCPowerFetchResult to compare to the first.</param>
        /// <returns>Returns true if result1 has the same voltage measurements, current measurements, and compliance settings as result2; false otherwise.</returns>
        public static bool operator ==(DCPowerFetchResult result1, DCPowerFetchResult result2)
        {
            // All three arrays are compared through DCPowerArrayUtility.AreEqual, and a difference
            // in any one of them makes the results unequal.
            return DCPowerArrayUtility.AreEqual<double>(result1.CurrentMeasurements, result2.CurrentMeasurements) &&
                    DCPowerArrayUtility.AreEqual<double>(result1.VoltageMeasurements, result2.VoltageMeasurements) &&
                    DCPowerArrayUtility.AreEqual<bool>(result1.InCompliance, result2.InCompliance);
        }

        /// <summary>
        /// Indicates whether the same DCPowerFetchResult structures are not equal.
        /// </summary>
        /// <param name="result1">Specifies the first DCPowerFetchResult.</param>
        /// <param name="result2">Specifies the second DCPowerFetchResult to compare to the first.</param>
        /// <returns>Returns true if result1 has different voltage measurements, current measurements and/or compliance settings than result2; false otherwise.</returns>
        public static bool operator !=(DCPowerFetchResult result1, DCPowerFetchResult result2)
        {
            return !(result1 == result2);
        }

        /// <summary>
        /// Provides a hash code for the structure's value.
        /// </summary>
        /// <returns>Returns the hash code for this structure.</returns>
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = (this.VoltageMeasurements == null) ? 0 : this.VoltageMeasurements.Length;
                hash = (hash * 31) + ((this.CurrentMeasurements == null) ? 0 : this.CurrentMeasurements.Length);
                return (hash * 31) + ((this.InCompliance == null) ? 0 : this.InCompliance.Length);
            }
        }
        #endregion
    }
}
