namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Moderates the type of a bound property.
    /// </summary>
    public interface IPropertyTypeModerator
    {
        /// <summary>
        /// Gets the binding behavior (the data type) a property of the control prefers, or null when it has none.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        /// <returns>The behavior, or null.</returns>
        NationalInstruments.CommonModel.PropertyBindingBehavior GetPreferredBehavior(string propertyName);
    }
}
