// Written new: declared nowhere in the tree; IONameControl and NameControlProviderProxy use them, and the name-control
// providers of 258, 309, 352 and 353 implement and fill them.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.ExecutionFramework
{
    /// <summary>
    /// The instance data of a name control (an I/O name or refnum constant or control): the
    /// user-defined-refnum namespace and class that pick its provider, the provider's identifier,
    /// and the provider's own entries (filters and settings by name).
    /// </summary>
    public class InstanceDataDictionary : Dictionary<string, object>, System.Collections.Specialized.INotifyCollectionChanged
    {
        /// <summary>
        /// Raised when an entry is added, replaced or removed through this class (the name elements mirror the entries
        /// in their models): the items are the entries' key/value pairs.
        /// </summary>
        public event System.Collections.Specialized.NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>Gets or sets the entry of <paramref name="key"/>; setting raises an Add or a Replace.</summary>
        /// <param name="key">The entry's key.</param>
        public new object this[string key]
        {
            get => base[key];
            set
            {
                bool replaces = TryGetValue(key, out var oldValue);
                base[key] = value;
                var newItem = new KeyValuePair<string, object>(key, value);
                CollectionChanged?.Invoke(this, replaces
                    ? new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Replace, newItem, new KeyValuePair<string, object>(key, oldValue))
                    : new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Add, newItem));
            }
        }

        /// <summary>Adds an entry and raises an Add.</summary>
        /// <param name="key">The entry's key.</param>
        /// <param name="value">The entry's value.</param>
        public new void Add(string key, object value)
        {
            base.Add(key, value);
            CollectionChanged?.Invoke(this, new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Add, new KeyValuePair<string, object>(key, value)));
        }

        /// <summary>Removes the entry of <paramref name="key"/> and raises a Remove when there was one.</summary>
        /// <param name="key">The entry's key.</param>
        /// <returns>Whether there was an entry.</returns>
        public new bool Remove(string key)
        {
            if (!TryGetValue(key, out var oldValue) || !base.Remove(key))
            {
                return false;
            }
            CollectionChanged?.Invoke(this, new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Remove, new KeyValuePair<string, object>(key, oldValue)));
            return true;
        }

        /// <summary>Removes every entry and raises a Remove of them (when there were any).</summary>
        public new void Clear()
        {
            var removed = new List<KeyValuePair<string, object>>(this);
            base.Clear();
            if (removed.Count > 0)
            {
                CollectionChanged?.Invoke(this, new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Remove, removed));
            }
        }

        /// <summary>Gets or sets the namespace of the user-defined refnum; it picks the provider.</summary>
        public string UdrNamespace { get; set; }

        /// <summary>Gets or sets the class of the user-defined refnum.</summary>
        public string UdrClass { get; set; }

        /// <summary>Gets or sets the identifier of the provider bound to the data.</summary>
        public string ProviderIdentifier { get; set; }
    }

    /// <summary>
    /// A resource that a name control lists: the text shown, the value stored, its category and icon.
    /// </summary>
    public class IONameControlResource
    {
        /// <summary>
        /// Creates a resource whose text and value are its name, with no category or icon.
        /// </summary>
        public IONameControlResource(string name)
            : this(string.Empty, true, null, name)
        {
        }

        /// <summary>
        /// Creates a resource whose text and value are its name.
        /// </summary>
        public IONameControlResource(string category, bool isEnabled, ImageSource icon, string name)
        {
            Category = category;
            IsEnabled = isEnabled;
            Icon = icon;
            Text = name;
            Value = name;
        }

        /// <summary>Gets the category the resource is listed under.</summary>
        public string Category { get; }

        /// <summary>Gets whether the resource can be chosen.</summary>
        public bool IsEnabled { get; }

        /// <summary>Gets the icon shown beside the resource.</summary>
        public ImageSource Icon { get; }

        /// <summary>Gets the text shown for the resource.</summary>
        public string Text { get; }

        /// <summary>Gets the value stored when the resource is chosen.</summary>
        public string Value { get; }
    }

    /// <summary>
    /// The system a name control's resources are looked up on.
    /// </summary>
    public interface INameControlTarget
    {
        /// <summary>Gets the persistent identifier of the system.</summary>
        string PersistentSystemId { get; }

        /// <summary>Gets the network address of the system, or null for the local one.</summary>
        string TargetAddress { get; }

        /// <summary>Gets the application reference of the target.</summary>
        ApplicationReference TargetApplicationReference { get; }
    }

    /// <summary>
    /// Lists, browses and creates the resources of a name control for the user-defined-refnum
    /// namespaces it supports.
    /// </summary>
    public interface INameControlProvider
    {
        /// <summary>Gets the user-defined-refnum namespaces the provider serves.</summary>
        IEnumerable<string> SupportedUdrNamespaces { get; }

        /// <summary>Gets the user-defined-refnum classes the provider serves.</summary>
        IEnumerable<string> SupportedUdrClasses { get; }

        /// <summary>Lets the user browse for a resource; null when none was chosen.</summary>
        string Browse(InstanceDataDictionary instanceData, INameControlTarget target);

        /// <summary>Lets the user create a resource; null when none was created.</summary>
        string CreateNew(InstanceDataDictionary instanceData, INameControlTarget target);

        /// <summary>Refreshes the provider's resources.</summary>
        void Refresh(InstanceDataDictionary instanceData, INameControlTarget target);

        /// <summary>Tells the provider that the selected resource changed.</summary>
        void ValueUpdated(InstanceDataDictionary instanceData, string selectedResource, INameControlTarget target);

        /// <summary>Gets whether the resources changed since they were last listed.</summary>
        bool HaveResourcesChanged(InstanceDataDictionary instanceData, INameControlTarget target);

        /// <summary>Lists the resources.</summary>
        Task<IEnumerable<IONameControlResource>> GetResourcesAsync(InstanceDataDictionary instanceData, INameControlTarget target);

        /// <summary>Gets the icon of the selected resource.</summary>
        NineGridData GetIcon(InstanceDataDictionary instanceData, string selectedResource, NameControlIconSize iconSize, INameControlTarget target);

        /// <summary>Gets the glyph the control shows for its kind of resource.</summary>
        NineGridData GetGlyphIcon(InstanceDataDictionary instanceData, INameControlTarget target);
    }

    /// <summary>
    /// The export metadata of an <see cref="INameControlProvider"/>.
    /// </summary>
    public interface INameControlProviderMetadata
    {
        /// <summary>Gets the user-defined-refnum namespaces the provider serves.</summary>
        string[] UdrNamespace { get; }

        /// <summary>Gets the identifier of the provider (the instance data's provider identifier names it); null when
        /// its export gives none.</summary>
        [System.ComponentModel.DefaultValue(null)]
        string Identifier { get; }
    }

    /// <summary>
    /// The size of the icon a name control asks its provider for.
    /// </summary>
    public enum NameControlIconSize
    {
        /// <summary>A small icon.</summary>
        Small,

        /// <summary>A 16 by 16 icon.</summary>
        Size16x16,

        /// <summary>The icon of a constant.</summary>
        Constant
    }
}
