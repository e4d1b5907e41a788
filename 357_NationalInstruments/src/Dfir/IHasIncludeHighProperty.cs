namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Property to specify include high.
    /// </summary>
    public interface IHasIncludeHighProperty
    {
        /// <summary>
        /// Gets or sets the  <see cref="Boolean" /> value to indicate whether to include high.
        /// </summary>
        bool IncludeHigh { get; set; }
    }
}
