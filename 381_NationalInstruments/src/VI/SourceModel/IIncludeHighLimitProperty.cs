namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Implemented by element classes that can include or exclude the high limit in a range.
    /// </summary>
    public interface IIncludeHighLimitProperty
    {
        /// <summary>
        /// When false, a value equal to the high limit counts as outside the range.
        /// </summary>
        bool IncludeHighLimit
        {
            get;
            set;
        }
    }
}
