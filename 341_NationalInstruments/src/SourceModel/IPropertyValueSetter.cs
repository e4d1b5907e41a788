using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Provides the ability to set a property value that should work regardless if that symbol is promoted or not in a catalog item. This is useful
    /// when needing to modify a content's responding to a user selecting some UI. Doing a SetValueUnsafe can cause a disconnect between the value
    /// the property mapper will return in a user facing scenario, where is doing this will guarantee that the value is either set where ever it lives,
    /// be it on the content or on its Prototype instance, directly via SetValue or if the content is promoted to the catalog item and a user facing value
    /// a transaction will be used to set the correct value.
    /// </summary>
    [StableApi]
    public interface IPropertyValueSetter
    {
        /// <summary>
        /// Sets the specified value on the specified content. If the specified symbol is promoted then props will be shown in the UI and that will
        /// be respected.
        /// </summary>
        void SetValue<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol, T value);
    }
}
