namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Property to specify size.
    /// </summary>
    public interface IHasSizeProperty
    {
        /// <summary>
        /// Gets or sets a uint to indicate size.
        /// </summary>
        /// <value>Size can be 8, 16, 32, 64, or 1024 etc.</value>
        uint Size { get; set; }
    }
}
