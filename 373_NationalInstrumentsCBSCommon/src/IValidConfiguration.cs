namespace NationalInstruments.CBSCommon
{
    /// <summary>
    /// This interface provides a property that retrieves a bool
    /// that represents a valid configuration.
    /// </summary>
    public interface IValidConfiguration
    {
        /// <summary>
        /// The valid <see cref="bool"/> associated with the implementing class.
        /// </summary>
        bool IsValidConfiguration { get; }
    }
}
