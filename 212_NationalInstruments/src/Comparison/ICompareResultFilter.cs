namespace NationalInstruments.Comparison
{
    /// <summary>
    /// Decides which compare results and difference descriptions are shown.
    /// </summary>
    public interface ICompareResultFilter
    {
        /// <summary>Whether the result or description is shown.</summary>
        bool IsVisible(object result);

        /// <summary>Whether the other filter shows the same results.</summary>
        bool IsTheSame(ICompareResultFilter filter);
    }
}
