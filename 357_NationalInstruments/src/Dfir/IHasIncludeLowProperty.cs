namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Property to specify include low.
    /// </summary>
    public interface IHasIncludeLowProperty
    {
        /// <summary>
        /// Gets or sets the  <see cref="Boolean" /> value to indicate whether to include low.
        /// </summary>
        bool IncludeLow { get; set; }
    }
}
