namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// Represents a filter that processes complex-valued data.
    /// </summary>
    public interface IFilterComplex
    {
        /// <summary>
        /// Resets the state of the filter.
        /// </summary>
        void Reset();

        /// <summary>
        /// Filters the input data.
        /// </summary>
        ComplexDouble[] FilterData(ComplexDouble[] inputData);
    }
}
