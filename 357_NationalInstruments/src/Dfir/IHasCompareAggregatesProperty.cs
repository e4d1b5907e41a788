namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Property to specify compare aggregate.
    /// </summary>
    public interface IHasCompareAggregatesProperty
    {
        /// <summary>
        /// Gets or sets the  <see cref="Boolean" />.
        /// </summary>
        bool CompareAggregates { get; set; }
    }
}
