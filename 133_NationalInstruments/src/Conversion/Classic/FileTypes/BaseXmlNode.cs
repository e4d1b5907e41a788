using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Restricted.Conversion.Classic.FileTypes;

namespace NationalInstruments.Conversion.Classic.FileTypes
{
    /// <summary>
    /// Common base for either <Item> or <Property> elements.
    /// </summary>
    public class BaseXmlNode
    {
        /// <summary>
        /// Null only for a root; SelfAndAncestors stops there.
        /// </summary>
        private readonly BaseXmlNode _parent;
        private string _itemType;

        /// <summary>
        /// Gets or sets the name of the item.
        /// </summary>
        /// <value>The name of the item.</value>
        public string ItemName { get; set; }

        /// <summary>
        /// Gets or sets the type of the item.
        /// </summary>
        /// <value>The type of the item.</value>
        public string ItemType
        {
            get
            {
                return _itemType;
            }
            set
            {
                // Values are passed through the mapping, so the stored type string can differ from
                // the one assigned.
                _itemType = GuidToItemTypeMapping.GetProjectItemString(value);
            }
        }

        /// <summary>
        /// Gets or sets the full path.
        /// </summary>
        /// <value>The full path.</value>
        public string FullPath { get; set; }

        /// <summary>
        /// Gets the parent.
        /// </summary>
        public BaseXmlNode Parent
        {
            get { return _parent; }
        }

        /// <summary>
        /// A read-only reference, but mods can be made (Add/Remove).
        /// </summary>
        public Dictionary<string, object> Properties
        {
            get
            { return _properties;  }
        }

        /// <summary>
        /// A read-only reference, but mods can be made (Add/Remove).
        /// </summary>
        public Collection<BaseXmlNode> Items
        {
            get
            {
                return _items;
            }
        }

        private readonly Collection<BaseXmlNode> _items = new Collection<BaseXmlNode>();
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseXmlNode"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        public BaseXmlNode(BaseXmlNode parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseXmlNode"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="name">The name.</param>
        /// <param name="type">The type.</param>
        public BaseXmlNode(BaseXmlNode parent, string name, string type)
            : this(parent)
        {
            ItemName = name;
            ItemType = type;
        }

        /// <summary>
        /// Gets an enumerable of self and all nodes between it and the root. Self will be
        /// the first item in the enumerable.
        /// </summary>
        /// <value>An enumerable of this <c>BaseXml</c> node attached to this <c>AggregateFile</c>,
        /// along with all ancestors up to and including the <see cref="RootNode"/>. The "self" the enumerable
        /// refers to is this <c>BaseXmlNode</c> instance, and the first node it returns in the enumerable
        /// sequence.</value>
        public IEnumerable<BaseXmlNode> SelfAndAncestors
        {
            get
            {
                var currentNode = this;
                // The loop stops at the first node whose parent is null; a parent cycle would make
                // it loop forever.
                while (currentNode != null)
                {
                    yield return currentNode;
                    currentNode = currentNode.Parent;
                }
            }
        }

        /// <summary>
        /// Gets an enumerable of self and all XML nodes below it.
        /// </summary>
        /// <value>An enumerable of this <c>BaseXmlNode</c> node, along with all descendants in the XML tree.
        /// The nodes will be returned in depth-first order.</value>
        public IEnumerable<BaseXmlNode> SelfAndDescendantsDepthFirst
        {
            get
            {
                yield return this;
                // Each level of depth adds a nested iterator, so very deep trees cost more per
                // node.
                foreach (var node in Items.SelectMany(c => c.SelfAndDescendantsDepthFirst))
                {
                    yield return node;
                }
            }
        }

        /// <summary>
        /// Sets the property.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public void SetProperty(string key, object value)
        {
            // The first value for a key wins; later SetProperty calls with the same key are
            // ignored.
            if (!_properties.ContainsKey(key))
            {
                _properties[key] = value;
            }
        }

        /// <summary>
        /// Gets the property.  This methods throws an exception if the key doesn't exist!
        /// This must be called in only Build context!!!!!
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public object GetProperty(string key)
        {
            // Throws KeyNotFoundException for a missing key; use HasProperty or GetTypedProperty
            // to avoid that.
            return _properties[key];
        }

        /// <summary>
        /// Gets the typed property.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public T GetTypedProperty<T>(string key)
        {
            // A missing key or a value of another type gives default(T), which is null for string.
            var retVal = default(T);
            object value;
            if (_properties.TryGetValue(key, out value) && value is T)
            {
                retVal = (T) value;
            }

            return retVal;
        }

        /// <summary>
        /// Determines whether the specified key contains property.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>
        ///   <c>true</c> if the specified key contains property; otherwise, <c>false</c>.
        /// </returns>
        public bool HasProperty(string key)
        {
            return _properties.ContainsKey(key);
        }

        public bool HasTypedProperty<T>(string key)
        {
            object value;
            // Stricter than HasProperty: the key counts only when its value is of type T.
            return _properties.TryGetValue(key, out value) && value is T;
        }

        /// <summary>
        /// Adds a child node.
        /// </summary>
        /// <param name="node">The node.</param>
        public void AddItem(BaseXmlNode node)
        {
            _items.Add(node);
        }

        /// <summary>
        /// Determines whether the specified key has item.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>
        ///   <c>true</c> if the specified key has item; otherwise, <c>false</c>.
        /// </returns>
        public bool HasItem(string key)
        {
            // Only direct children are checked, and names are compared ordinally.
            return _items.Any(e => e.ItemName == key);
        }
    }
}
