using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Linq;
namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// A do-nothing implementation of <see cref="IProxiedObjectManager"/> used for serving as the
    /// <see cref="ImagePresenter"/>'s <c>ProxiedObjectManager</c> because the <c>ProxyManager</c> cannot be null.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied", Justification = "TODO")]
    public sealed class NullProxiedObjectManager : IProxiedObjectManager
    {
        #region IProxiedObjectManager Implementation

        /// <summary>
        /// Every member does nothing, and ProxiedEntries is always empty. Because of this, the
        /// extension methods that loop over the entries become no-ops, and GetProxiedEntry returns
        /// null.
        /// </summary>
        void IProxiedObjectManager.Initialize(XamlElement owner) {}

        /// <summary>
        /// Gets the list of proxies in the ProxiedObjectManager.
        /// </summary>
        public IEnumerable<ProxiedElementEntry> ProxiedEntries { get { return Enumerable.Empty<ProxiedElementEntry>(); } }

        /// <summary>
        /// Adds an IProxy to the manager's ProxiedEntries collection.
        /// </summary>
        /// <param name="entry">The new proxied element entry</param>
        public void AddProxiedObject(ProxiedElementEntry entry) { }

        /// <summary>
        /// Removes an IProxy from the manager's ProxiedEntries collection. 
        /// </summary>
        /// <param name="id">The id of the element to remove</param>
        public void RemoveProxiedObject(int id) { }

        /// <summary>
        /// Removes all proxies from the manager's ProxiedEntries collection.
        /// </summary>
        public void ClearProxiedObjects() { }

        /// <summary>
        /// Modifies the proxied object's specified <see cref="PropertyIdentifier"/> with the specified value.
        /// </summary>
        /// <param name="entry">The entry for which to push properties.</param>
        /// <param name="info">The information for the property to push.</param>
        public void PushPropertyToEntry(ProxiedElementEntry entry, PropertyPushInfo info) { }

        /// <summary>
        /// Clears the specified property on all proxied objects.
        /// </summary>
        /// <param name="property">The property identifier of the object to clear out.</param>
        public void ClearPropertyOnAll(PropertyIdentifier property) { }

        /// <summary>
        /// Updates the target with the data contained in the proxiedElement's Tag
        /// </summary>
        /// <param name="proxiedElement">The Element upon which to find the mapping information</param>
        /// <param name="editingElement">The dependency object to find the data on</param>
        public void UpdateEditingElement(FrameworkElement proxiedElement, DependencyObject editingElement) { }

        /// <summary>
        /// Removes all TemplateProxiedEntries from the manager's ProxiedEntries collection.
        /// </summary>
        public void ClearTemplateProxiedEntries() { }

        /// <summary>
        /// Called when the ImagePresenter is added to the VisualTree.
        /// </summary>
        public void OnAddedToVisualTree() { }

        /// <summary>
        /// Called when the ImagePresenter is removed from the VisualTree.
        /// </summary>
        public void OnRemovedFromVisualTree() { }

        #endregion
    }
}
