namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Provides access to a property local storage.
    /// </summary>
    public interface IPropertyLocalStorageProxy
    {
        /// <summary>
        /// Gets the property local storage.
        /// </summary>
        IPropertyLocalStorage PropertyLocalStorage { get; }
    }
}
