using System;
using System.ComponentModel;
using System.Windows;
using NationalInstruments.SourceModel.PropertyEditing;
using System.Windows.Media;

namespace NationalInstruments.PlatformFramework.Diagnostics.TreeInspectorWindow
{
    /// <summary>
    /// Controls cache mode of a visual element
    /// </summary>
    public class TreeItemCacheModeProperty : PropertyEntry
    {
        /// <summary>
        /// This class displays cache modes and how the visual is currently
        /// Cashed at the time of creation.
        /// </summary>
        /// <param name="element"></param>
        public TreeItemCacheModeProperty(FrameworkElement element)
        {
            // Holds the element itself, not a snapshot of its cache mode, so ParentCacheMode reads
            // and writes the live CacheMode.
            _visualElement = element;
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>The name of the display.</value>
        public override string DisplayName
        {
            get { return _displayName; }
        }

        /// <summary>
        /// Gets the name of the property
        /// </summary>
        public override string PropertyName
        {
            get { return _propertyName; }
        }

        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public override Type PropertyType
        {
            get { return _propertyType; }
        }

        /// <summary>
        /// Gets the name of the category.
        /// </summary>
        /// <value>The name of the category.</value>
        public override string CategoryName
        {
            get { return _categoryName; }
        }

        /// <summary>
        /// Gets the browsable state of the property entry.
        /// </summary>
        /// <value>The browsable state.</value>
        public override EditorBrowsableState Browsable
        {
            get { return EditorBrowsableState.Always; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is read only.
        /// </summary>
        /// <value>Displays properties, but only as read only</value>
        public override bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Sets the parent cache mode, i.e. "disables" or "enables" caching of the 
        /// element in question
        /// </summary>
        public CacheMode ParentCacheMode
        {
            get { return _visualElement.CacheMode; }
            // Assigning null turns caching off. CacheModePropertyValue assigns a new BitmapCache
            // to turn it on.
            set { _visualElement.CacheMode = value; }
        }

        #region Private Variables

        /// <summary>
        /// Displays current properties on the visual element
        /// </summary>
        private FrameworkElement _visualElement;

        /// <summary>
        /// Holds properties describing caching properties of a visual element
        /// </summary>
        private string _displayName = "Cache Mode";
        /// <summary>
        /// Names the property on this class, not on the element.
        /// </summary>
        private string _propertyName = "ParentCacheMode";
        /// <summary>
        /// Shown as a bool even though the underlying property is a CacheMode.
        /// CacheModePropertyValue converts true to a BitmapCache and false to null.
        /// </summary>
        private Type _propertyType = typeof(bool);
        /// <summary>
        /// Matches the "Visual" tree selection that makes TreeItem add this entry. It is not
        /// "Model", so the category never blocks writes.
        /// </summary>
        private string _categoryName = "Visual";
        #endregion
    }
}
