namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Represents the Scope Scalar Measurement Information.
    /// </summary>
    public class ScopeScalarMeasurementStatistics
    {
        #region Fields
        /// <summary>
        /// All the fields are set once by the internal constructor, and no member changes them
        /// afterwards.
        /// </summary>
        double _measurementResult;
        double _mean;
        double _standardDeviation;
        double _min;
        double _max;
        long _statisticsCount;
        #endregion

        #region Constructor
        /// <summary>
        /// Only the driver builds this, copying one measurement and its running statistics in a
        /// single step.
        /// </summary>
        internal ScopeScalarMeasurementStatistics(double measurementResult, double mean,double standardDeviation, double min, double max, long statisticsCount)
        {
            _measurementResult = measurementResult;
            _mean = mean;
            _standardDeviation = standardDeviation;
            _min = min;
            _max = max;
            _statisticsCount = statisticsCount;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns the measurement result for the measurement requested.
        /// </summary>
        public double MeasurementResult
        {
            get { return _measurementResult; }
        }
    
        /// <summary>
        /// Returns the statistics mean result for the measurement requested.
        /// </summary>
        public double Mean
        {
            get { return _mean; }
        }

        /// <summary>
        /// Returns the statistics standard deviation result for the measurement requested.
        /// </summary>
        public double StandardDeviation
        {
            get { return _standardDeviation; }
        }

        /// <summary>
        /// Returns the statistics min result for the measurement requested.
        /// </summary>
        public double Min
        {
            get { return _min; }
        }
    
    
        /// <summary>
        /// Returns the statistics max for the measurement requested.
        /// </summary>
        public double Max
        {
            get { return _max; }
        }

        /// <summary>
        /// Returns the statistics count for the measurement requested.
        /// </summary>
        public long StatisticsCount
        {
            // The number of acquisitions that went into the mean, standard deviation, minimum and
            // maximum.
            get { return _statisticsCount; }
        }
        #endregion
    }
}
