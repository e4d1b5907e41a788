namespace NationalInstruments.Config.ObjectModel
{
    /// <summary>
    /// The data-bound interface to a property.
    /// </summary>
    public interface IPropertyModel
    {
        /// <summary>
        /// Gets a value indicating whether or not this property is valid (i.e. whether or not there is a value for this property).
        /// </summary>
        bool IsPresent { get; }

        /// <summary>
        /// Gets or sets a value indicating whether or not the UI element for this property is visible in the UI.
        /// </summary>
        bool ShouldDisplay { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not this property can be written (i.e. it is read-only).
        /// </summary>
        bool IsWritable { get; set; }
    }
}
