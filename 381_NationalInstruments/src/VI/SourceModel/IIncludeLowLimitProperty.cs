namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Implemented by element classes that can include or exclude the Low limit in a range.
    /// </summary>
    public interface IIncludeLowLimitProperty
    {
        /// <summary>
        /// When false, a value equal to the low limit counts as outside the range.
        /// </summary>
        bool IncludeLowLimit
        {
            get;
            set;
        }
    }
}
