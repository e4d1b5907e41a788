namespace NationalInstruments.Restricted.Comparison.CompareEngine
{
    /// <summary>
    /// A state of the longest-common-subsequence search: the better of two states is kept, and the next state
    /// is made from a state when one more pair of items is matched.
    /// </summary>
    public interface IStatus
    {
        /// <summary>Whether this state is better than the other.</summary>
        bool GreaterThan(IStatus rightStatus);

        /// <summary>Whether this state is as good as the other.</summary>
        bool Equal(IStatus rightStatus);

        /// <summary>The state after one more matched pair, from this state and the other's factor.</summary>
        IStatus NextStatus(IStatus rightStatus);
    }
}
