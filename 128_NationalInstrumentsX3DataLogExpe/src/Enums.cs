using System.Linq;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    /// <summary>
    /// Defines the possible rate modes for acquisition
    /// </summary>
    public enum DatalogRateMode
    {
        /// <summary>Sample rate of 1 - 100 used</summary>
        SamplesPerSecond = 0,
        /// <summary>Sample rate of 0.01 - 1 used</summary>
        SecondsBetweenSamples,    
    }

    /// <summary>
    /// Defines the units for acquisition duration
    /// </summary>
    public enum DatalogDurationUnit
    {
        /// <summary>Seconds</summary>
        Seconds = 0,
        /// <summary>Minutes</summary>
        Minutes,    
    }

    /// <summary>
    /// Defines the possible curve fit prediction types
    /// </summary>
    public enum DatalogCurveFit
    {
        /// <summary>
        /// No curve fit is applied.
        /// </summary>
        None = 0,
        /// <summary>
        /// Polynomial fits by degree, from linear through cubic.
        /// </summary>
        FirstOrder,
        SecondOrder,
        ThirdOrder,
        /// <summary>
        /// The points are joined as they stand: no polynomial is fitted.
        /// </summary>
        ConnectPoints
    }

    /// <summary>
    /// Defines the possible values for the source of a DataSet.
    /// Defined for states 0 - 7 so that they map exactly to integers in Determine Data.vi's SourceType property.
    /// </summary>
    public enum DataSetSource
    {
        /// <summary>No data source is configured.</summary>
        NotConfigured = 0,
        /// <summary>The data set is from a live sensor.</summary>
        Acquired = 1,
        /// <summary>The data set is from data that is calculated from other acquired or calculated data sets.</summary>
        Calculated = 2,
        /// <summary>The data set is from data that is predicted based on a formulaic prediction (linear, quadratic, cubic, inverse, power, exponential, sine, cosine, tan, inverse tan, natural log, or common log).</summary>
        FormulaPrediction = 3,
        /// <summary>The data set is from data that is predicted based on the previous three points of adjacent datasets.</summary>
        PencilPrediction = 4,
        /// <summary>The data set is from an array embedded in a Datalog file.</summary>
        Oscilloscope = 5,
        /// <summary>The data set is from a constant value.</summary>
        Constant = 6,
        /// <summary>A linear, quadratic, cubic, inverse, or exponential curve fit.</summary>
        CurveFit = 7
    }
}
