namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// Represents a filter that processes real-valued data.
    /// </summary>
    public interface IFilter
    {
        /// <summary>
        /// Resets the state of the filter.
        /// </summary>
        void Reset();

        /// <summary>
        /// Filters the input data.
        /// </summary>
        double[] FilterData(double[] inputData);
    }
}
