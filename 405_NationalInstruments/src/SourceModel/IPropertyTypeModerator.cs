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

        /// <summary>
        /// Gets how a property of the control takes <paramref name="newBehavior"/> (its data type and buffering): as it is,
        /// once changed to the type the result carries, not at all, or with no say (another moderator decides).
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        /// <param name="newBehavior">The behavior asked for.</param>
        /// <returns>The compatibility.</returns>
        NationalInstruments.CommonModel.PropertyTypeCompatibilityResult IsCompatibleBehavior(string propertyName, NationalInstruments.CommonModel.PropertyBindingBehavior newBehavior);

        /// <summary>
        /// Gets the properties whose types change together with <paramref name="propertyName"/>'s, or null when none do.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        /// <returns>The entangled properties, or null.</returns>
        System.Collections.Generic.IEnumerable<string> GetEntangledProperties(string propertyName);

        /// <summary>
        /// Gets the type the entangled property <paramref name="entangledPropertyName"/> takes when
        /// <paramref name="propertyName"/> takes <paramref name="newBehavior"/>.
        /// </summary>
        /// <param name="propertyName">The name of the property whose type changes.</param>
        /// <param name="newBehavior">Its new behavior.</param>
        /// <param name="entangledPropertyName">The name of an entangled property.</param>
        /// <returns>The entangled property's type.</returns>
        System.Type GetEntangledPropertyType(string propertyName, NationalInstruments.CommonModel.PropertyBindingBehavior newBehavior, string entangledPropertyName);

        /// <summary>
        /// Gets whether a bound data item of <paramref name="managedType"/> may be stored in a native data wrapper (313's
        /// data item storage asks every binding's moderator; 318's moderators answer).
        /// </summary>
        /// <param name="managedType">The managed type of the data item.</param>
        /// <returns>True when the wrapper is supported.</returns>
        bool SupportsNativeDataWrapper(System.Type managedType);
    }
}
