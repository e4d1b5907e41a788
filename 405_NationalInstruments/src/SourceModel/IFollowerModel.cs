namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An element that follows another one (its leader): a label follows the control it names, a loop's count terminal
    /// its loop. Selection and layout skip followers and act on their leaders.
    /// </summary>
    public interface IFollowerModel
    {
        /// <summary>
        /// Gets the element this one follows.
        /// </summary>
        Element Leader { get; }
    }
}
