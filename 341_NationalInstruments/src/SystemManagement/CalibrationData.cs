using System;

namespace NationalInstruments.SystemManagement
{
    /// <summary>A class that contains Last External Calibration information for MINI-class hardware.</summary>
    public sealed class CalibrationData : IEquatable<CalibrationData>
    {
        /// <summary>Initializes a new instance of the <see cref="CalibrationData"/> class.</summary>
        /// <param name="name">A string representing the name of the Last Calibration Property</param>
        /// <param name="reading">A double representing the reading at the last external calibration</param>
        /// <param name="calibrationDate">The date at which the last external calibration was performed.</param>
        public CalibrationData(string name, double reading, DateTime calibrationDate)
        {
            // No argument checks are made, so a null name and any reading, including NaN or
            // infinity, are stored as given.
            Name = name;
            Reading = reading;
            CalibrationDate = calibrationDate;
        }

        /// <summary>
        /// Name of the last calibration property
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Reading at the last external calibration
        /// </summary>
        public double Reading { get; }

        /// <summary>
        /// Date at which last external calibration was performed
        /// </summary>
        public DateTime CalibrationDate { get; }

        /// <summary>
        /// Returns true if name, reading and calibrationDate values of both calData instances are equal, else, return false
        /// </summary>
        /// <param name="other">the other CalibrationData instance to compare against.</param>
        public bool Equals(CalibrationData other)
        {
            // A null other is never equal, so comparing against null returns false instead of
            // throwing.
            if (other == null)
            {
                return false;
            }

            // Same reference short-circuits the field comparison.
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Reading uses exact double equality, so two instances whose readings are NaN never
            // compare equal, and readings differing only in rounding are unequal. GetHashCode and
            // Equals(object) are not overridden here, so hashed collections and object-typed
            // comparisons fall back to reference identity.
            return Name == other.Name
                   && Reading == other.Reading
                   && CalibrationDate == other.CalibrationDate;
        }
    }
}
