/*
 * Turns each dynamic property notification (added, cleared or value changed) into a SymbolChanged
 * event that carries only the affected content. Subscribers learn that the content changed, but
 * not which property changed or what its old and new values were.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    internal class InstalledSoftwarePackagesSymbolObserver : ISystemModelPropertyObserver
    {
        public delegate void SymbolChangedEventHandler(
            object sender,
            InstalledSoftwarePackagesChangedEventArgs args);

        public event SymbolChangedEventHandler SymbolChanged;

        public bool OnAdded(ISystemModelContent content, DynamicPropertySymbol addedProperty, object newValue)
        {
            // The null-conditional invoke skips raising the event when nothing is subscribed.
            SymbolChanged?.Invoke(this, new InstalledSoftwarePackagesChangedEventArgs(content));
            // All three handlers return false, whether or not the event had subscribers.
            return false;
        }

        public bool OnCleared(ISystemModelContent content, DynamicPropertySymbol clearedProperty, object oldValue)
        {
            SymbolChanged?.Invoke(this, new InstalledSoftwarePackagesChangedEventArgs(content));
            return false;
        }

        public bool OnValueChanged(ISystemModelContent content, DynamicPropertySymbol updatedProperty, object oldValue, object newValue)
        {
            SymbolChanged?.Invoke(this, new InstalledSoftwarePackagesChangedEventArgs(content));
            return false;
        }
    }
}
