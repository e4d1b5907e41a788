using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Extension methods for the <see cref="IProxiedObjectManager"/> interface.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied", Justification = "TODO")]
    public static class IProxiedObjectManagerExtensions
    {
        /// <summary>
        /// Pushes a property to all proxied objects.
        /// </summary>
        /// <param name="manager">Proxied object manager.</param>
        /// <param name="info">Property to push.</param>
        /// <remarks>
        /// This method pushes a property to all proxied elements, managed by the specified 
        /// <see cref="IProxiedObjectManager"/> interface. Use this method when modifying the 
        /// rendered the properties for all elements
        /// </remarks>
        public static void PushPropertyToAll(this IProxiedObjectManager manager, PropertyPushInfo info)
        {
            // The push is passed on entry by entry to the manager, so how it is applied and which
            // property kind is favoured are both decided by PushPropertyToEntry.
            foreach (var entry in manager.ProxiedEntries)
            {
                manager.PushPropertyToEntry(entry, info);
            }
        }

        /// <summary>
        /// Pushes a property to all proxied objects.
        /// </summary>
        /// <param name="manager">Proxied object manager.</param>
        /// <param name="property">Property to push.</param>
        /// <param name="favorDependencyProperty">Set to <value>true</value> to favor pushing a dependency property, <value>false</value> to favor
        /// a non-dependency property, allowing a dependency property push only when the non-dependency property is not supported by the proxied element.</param>
        /// <param name="valueFunction">Function that computes the property value for each proxy entry.</param>
        /// <remarks>
        /// This method pushes a property to all proxied elements, managed by the specified 
        /// <see cref="IProxiedObjectManager"/> interface. Use this method when modifying the 
        /// rendered the properties for all elements
        /// </remarks>
        public static void PushPropertyToAll(this IProxiedObjectManager manager, PropertyIdentifier property, bool favorDependencyProperty, 
            Func<ProxiedElementEntry, object> valueFunction)
        {
            // valueFunction runs once per entry, just before that entry's push. Each entry gets
            // its own PropertyPushInfo, so values may differ per entry.
            foreach (var entry in manager.ProxiedEntries)
            {
                manager.PushPropertyToEntry(entry, new PropertyPushInfo {Property = property, FavorDependencyProperty = favorDependencyProperty, Value = valueFunction(entry)});
            }            
        }

        /// <summary>
        /// Gets the proxied entry.
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="id">The id.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proxied", Justification = "TODO")]
        public static ProxiedElementEntry GetProxiedEntry(this IProxiedObjectManager manager, int id)
        {
            // Ids are matched linearly, and the first match wins. This returns null when no entry
            // has the id, and always returns null for the null manager.
            return manager.ProxiedEntries.FirstOrDefault(entry => entry.Id == id);
        }

    }
}
