using System.Windows.Media;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.PlatformFramework.Diagnostics.TreeInspectorWindow
{
    /// <summary>
    /// Cache mode property, as in, where the parent is retunred so we can modify in TreeItem
    /// </summary>
    public class CacheModePropertyValue : PropertyValue
    {
        /// <summary>
        /// Constructor for CacheMode
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="value"></param>
        /// <param name="valueSource"></param>
        public CacheModePropertyValue(PropertyEntry parent, object value,
            PropertyValueSource valueSource)
            : base(parent)
        {
            // The value is expected to be a boxed bool. SetValueCore unboxes it, so any other type
            // throws InvalidCastException.
            _value = value;
            _valueSource = valueSource;
        }

        /// <summary>
        /// Gets the value core.
        /// </summary>
        /// <returns></returns>
        protected override object GetValueCore()
        {
            // Returns the stored flag and does not re-read the element. A cache mode changed
            // elsewhere is not reflected here.
            return _value;
        }

        /// <summary>
        /// Sets the value core.
        /// </summary>
        /// <param name="value">The value.</param>
        protected override void SetValueCore(object value)
        {
            // Parent must be a TreeItemCacheModeProperty. True installs a fresh BitmapCache with
            // default settings, replacing any cache mode already set; false clears it.
            _value = value;
            ((TreeItemCacheModeProperty)Parent).ParentCacheMode = ((bool)value) ? new BitmapCache() : null;
        }

        /// <summary>
        /// Gets a value indicating whether determines if this property is mixed,
        /// When Cahcemode is either on or off.
        /// </summary>
        /// <value></value>
        public override bool IsMixed
        {
            // A single element is edited, so the flag is never mixed.
            get { return false; }
        }

        /// <summary>
        /// Gets the property value source.
        /// The current mode where caching exists
        /// </summary>
        /// <value></value>
        public override PropertyValueSource PropertyValueSource
        {
            // Reports whatever source was passed in. TreeItem always passes Local.
            get { return _valueSource; }
        }

        /// <summary>
        /// Gets a value indicating whether it is a collection
        /// Always no because there are no other caching modes
        /// </summary>
        /// <value></value>
        public override bool IsCollection
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the collection
        /// Null because there are no fixed Cachemodes
        /// </summary>
        /// <value></value>
        public override PropertyValueCollection Collection
        {
            get { return null; }
        }

        #region Private Variables

        private object _value;

        private PropertyValueSource _valueSource;
        #endregion
    }
}
