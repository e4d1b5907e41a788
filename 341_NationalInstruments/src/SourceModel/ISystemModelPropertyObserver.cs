using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Provides information about changes to system model property values.
    /// </summary>
    [StableApi]
    public interface ISystemModelPropertyObserver
    {
        /// <summary>
        /// Callback for when a property was added to a content.
        /// </summary>
        /// <param name="content">The content that the property was added to.</param>
        /// <param name="addedProperty">Symbol for the added property.</param>
        /// <param name="newValue">New property value.</param>
        /// <returns>If false, do not persist the property.</returns>
        bool OnAdded(ISystemModelContent content, DynamicPropertySymbol addedProperty, object newValue);

        /// <summary>
        /// Callback for when a property value was changed on a content.
        /// </summary>
        /// <param name="content">The content the property belongs to.</param>
        /// <param name="updatedProperty">Symbol for the updated property.</param>
        /// <param name="oldValue">Old property value.</param>
        /// <param name="newValue">New property value.</param>
        /// <returns>If false, do not persist the property.</returns>
        bool OnValueChanged(ISystemModelContent content, DynamicPropertySymbol updatedProperty, object oldValue, object newValue);

        /// <summary>
        /// Callback for when a property value was cleared on a content.
        /// </summary>
        /// <param name="content">The content the property belongs to.</param>
        /// <param name="clearedProperty">Symbol for the cleared property.</param>
        /// <param name="oldValue">Old property value.</param>
        /// <returns>If false, do not persist the property.</returns>
        bool OnCleared(ISystemModelContent content, DynamicPropertySymbol clearedProperty, object oldValue);
    }
}
