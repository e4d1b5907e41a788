using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Contains the result set returned by the ZalvaRen.Measure methods.
    /// </summary>
    public struct DCPowerMeasureResult
    {
        /// <summary>
        /// The arrays are stored as given and returned without copying, so a caller who changes
        /// them changes this result.
        /// </summary>
        private double[] _voltageMeasurements;

        private double[] _currentMeasurements;

        /// <summary>
        /// Internal, so only driver code builds results; default(DCPowerMeasureResult) holds two
        /// null arrays.
        /// </summary>
        internal DCPowerMeasureResult(double[] voltageMeasurements, double[] currentMeasurements)
        {
            _voltageMeasurements = voltageMeasurements;
            _currentMeasurements = currentMeasurements;
        }

        /// <summary>
        /// Gets the measured voltage channel values, if any.
        /// </summary>
        /// <returns>The measured voltage channel values, if any. 0 if no values returned.</returns>
        public double[] VoltageMeasurements
        {
            get
            {
                return _voltageMeasurements;
            }
        }

        /// <summary>
        /// Gets the measured current channel values, if any.
        /// </summary>
        /// <returns>The measured current channel values, if any. 0 if no values returned.</returns>
        public double[] CurrentMeasurements
        {
            get
            {
                return _currentMeasurements;
            }
        }

        /// <include file='GlobalDoc.xml' path='docs/member[@name="object.Equals"]/node()' />
        [System.Security.SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            if (!(obj is DCPowerMeasureResult))
            {
                return false;
            }

            // Unboxes the value and compares the array contents through the == operator.
            return (DCPowerMeasureResult)obj == this;
        }

        /// <include file='GlobalDoc.xml' path='docs/member[@name="IEquatable.Equals"]/node()' />
        /// <summary>
        /// Determines whether the specified MeasureResults value is equal to an instance of the measureResults type.
        /// </summary>
        /// <param name="result">The object to compare with the current instance.</param>
        /// <returns><c>true</c> if the objects are considered equal; otherwise, <c>false</c>.</returns>
        public bool Equals(DCPowerMeasureResult result)
        {
            return result == this;
        }

        /// <summary>
        /// Determines whether two <see cref="DCPowerMeasureResult"/> instances are considered the same.
        /// </summary>
        /// <param name="result1">The first <see cref="DCPowerMeasureResult"/> to compare.</param>
        /// <param name="result2">The second <see cref="DCPowerMeasureResult"/> to compare.</param>
        /// <returns><c>true</c> if the Voltage and Current measurement values are equal; <c>false</c> otherwise.</returns>
        public static bool operator ==(DCPowerMeasureResult result1, DCPowerMeasureResult result2)
        {
            // Compares the current arrays first and then the voltage arrays, so equality depends
            // on the elements as defined by DCPowerArrayUtility.AreEqual.
            return DCPowerArrayUtility.AreEqual(result1.CurrentMeasurements, result2.CurrentMeasurements)
                && DCPowerArrayUtility.AreEqual(result1.VoltageMeasurements, result2.VoltageMeasurements);
        }

        /// <include file='GlobalDoc.xml' path='docs/member[@name="operator_not_eq"]/node()' />
        /// <summary>
        /// Determines whether two DCPowerMeasurementResult objects are not considered to represent the same measurement values.
        /// </summary>
        /// <param name="result1">The first object to compare.</param>
        /// <param name="result2">The second object to compare.</param>
        /// <returns><c>true</c> if the objects are considered to have different measurement values; otherwise, <c>false</c>.</returns>
        public static bool operator !=(DCPowerMeasureResult result1, DCPowerMeasureResult result2)
        {
            return !(result1 == result2);
        }

        /// <include file='GlobalDoc.xml' path='docs/member[@name="object.GetHashCode"]/node()' />
        [System.Security.SecuritySafeCritical]
        public override int GetHashCode()
        {
            // Uses only the array lengths (0 for a null array), so results equal under == hash alike.
            int voltageLength = VoltageMeasurements == null ? 0 : VoltageMeasurements.Length;
            int currentLength = CurrentMeasurements == null ? 0 : CurrentMeasurements.Length;
            return (voltageLength * 31) ^ currentLength;
        }
    }
}
