namespace NationalInstruments.Vision.Analysis
{
    using System;
    using NationalInstruments.Vision.Internal;

    /// <summary>
    /// Part of the return value for 
    /// <see cref="Algorithms.ParticleMeasurement(VisionImage, MeasurementOptions, ParticleMeasurementsReport, VisionErrorHandler)"/>,
    /// and 
    /// <see cref="Algorithms.ParticleMeasurement(VisionImage, MeasurementTypes, MeasurementOptions, ParticleMeasurementsReport, VisionErrorHandler)"/>
    /// methods. Contains the actual measured values for particles in an image and detailed statistics breakdown.
    /// </summary>
    [Serializable]
    public sealed class ParticleMeasurementsReport
    {
        /// <summary>
        /// Rows and columns follow the layout produced by the measurement call. Null can be stored,
        /// because the constructors do not check.
        /// </summary>
        private double[,] _pixelMeasurements;
        private double[,] _calibratedMeasurements;

        /// <summary>
        /// Initializes a new instance of the <see cref="ParticleMeasurementsReport"/> class.
        /// </summary>
        public ParticleMeasurementsReport() : this(new double[0, 0]) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParticleMeasurementsReport"/> class.
        /// </summary>
        /// <param name="pixelMeasurements">A 2D array that contains the pixel measurement statistics.</param>
        public ParticleMeasurementsReport (double[,] pixelMeasurements) : this(pixelMeasurements, new double[0, 0]) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParticleMeasurementsReport"/> class.
        /// </summary>
        /// <param name="pixelMeasurements">A 2D array that contains the pixel measurement statistics.</param>
        /// <param name="calibratedMeasurements">A 2D array that contains the calibrated measurement statistics.</param>
        public ParticleMeasurementsReport(double[,] pixelMeasurements, double[,] calibratedMeasurements)
        {
            // The arrays are stored as given, so later writes by the caller are visible through
            // this report.
            _pixelMeasurements = pixelMeasurements;
            _calibratedMeasurements = calibratedMeasurements;
        }

        /// <summary>
        /// Returns the calibrated measurement statistics for the current particle analysis operaion.
        /// </summary>
        /// <value>A 2D array that contains the calibrated measurement statistics.</value>
        public double[,] CalibratedMeasurements
        {
            // Returns the stored array itself, so callers can change the report's contents through
            // it.
            get { return _calibratedMeasurements; }
        }

        /// <summary>
        /// Returns the pixel measurement statistics for the current particle analysis operaion.
        /// </summary>
        /// <value>A 2D array that contains the pixel measurement statistics.</value>
        public double[,] PixelMeasurements
        {
            get { return _pixelMeasurements; }
        }

        /// <summary>
        /// Determines whether the specified 
        /// <see cref="ParticleMeasurementsReport"/> is equal to this 
        /// <see cref="ParticleMeasurementsReport"/>.
        /// </summary>
        /// <param name="other">
        /// The 
        /// <see cref="ParticleMeasurementsReport"/> to compare 
        /// with this 
        /// <see cref="ParticleMeasurementsReport"/>.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if the specified 
        /// <see cref="ParticleMeasurementsReport"/> is equal to 
        /// this object; otherwise, <see langword="false"/>.
        /// </returns>
        public bool Equals(ParticleMeasurementsReport other)
        {
            // The tables are compared through Utilities.ArraysEqual.
            return other != null
                && Utilities.ArraysEqual(_pixelMeasurements, other._pixelMeasurements)
                && Utilities.ArraysEqual(_calibratedMeasurements, other._calibratedMeasurements);
        }

        /// <summary>
        /// Determines whether the specified structure is equal to the current <see cref="ParticleMeasurementsReport"/>.
        /// </summary>
        /// <param name="obj">
        /// The structure to compare with the current 
        /// <see cref="ParticleMeasurementsReport"/>.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if the specified object is equal to the current 
        /// <see cref="ParticleMeasurementsReport"/>; 
        /// otherwise, <see langword="false"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // The class is sealed, so exact type comparison matches an is-test.
            if ((object)obj.GetType() != (object)GetType()) return false;
            ParticleMeasurementsReport other = (ParticleMeasurementsReport)obj;
            return Equals(other);
        }

        /// <summary>
        /// Returns the hash code for this 
        /// <see cref="ParticleMeasurementsReport"/>.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // A null table adds 0 to the hash.
            return ArrayHash(_pixelMeasurements) ^ ArrayHash(_calibratedMeasurements);
        }

        private static int ArrayHash(double[,] array)
        {
            if (array == null) return 0;
            int hash = array.Length;
            foreach (double value in array)
            {
                hash = unchecked(hash * 31 + value.GetHashCode());
            }
            return hash;
        }

        /// <summary>
        /// Converts the 
        /// <see cref="ParticleMeasurementsReport"/>
        /// to its equivalent representation as a string.
        /// </summary>
        /// <returns>A string that represents the current 
        /// <see cref="ParticleMeasurementsReport"/>.
        /// </returns>
        public override string ToString()
        {
            // A null table is skipped. A non-null array prints through the default array ToString,
            // which shows the type name rather than the values.
            return "ParticleMeasurementsReport: " + (_pixelMeasurements != null ? "PixelMeasurements: " + _pixelMeasurements : "") +
                (_calibratedMeasurements != null ? "CalibratedMeasurements: " + _calibratedMeasurements : "");
        }
    }
}
