namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Implemented by element classes that can have a separate comparison mode for their data inputs.
    /// </summary>
    public interface IComparisonModeProperty
    {
        /// <summary>
        /// Kept separate from the node kind so any comparison node can switch between element and
        /// aggregate comparison.
        /// </summary>
        ComparisonMode ComparisonMode
        {
            get;
            set;
        }
    }
}
