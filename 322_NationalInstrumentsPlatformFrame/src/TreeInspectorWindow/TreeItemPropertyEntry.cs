using System;
using System.ComponentModel;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.PlatformFramework.Diagnostics.TreeInspectorWindow
{
    /// <summary>
    /// A propertyEntry Implementation that does most of the dirty work
    /// Using this also allows us to display read only to the user, and otherwise
    /// Keeps track of properties to display based on relevancy
    /// </summary>
    public class TreeItemPropertyEntry : PropertyEntry
    {
        /// <summary>
        /// Holds current variables as it is shown on the property grid, and non modifiable
        /// </summary>
        private string _displayName;
        private string _propertyName;
        private Type _propertyType;
        private string _categoryName;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type"></param>
        /// <param name="displayName"></param>
        /// <param name="propertyName"></param>
        /// <param name="categoryName"></param>
        public TreeItemPropertyEntry(Type type, string displayName,
            string propertyName, string categoryName)
        {
            // Set once here and never changed, so an entry reports the same name, type and
            // category for its whole life.
            _propertyType = type;
            _displayName = displayName;
            // TreeItem.SetPropertyValue looks this name up by reflection. It must name a public
            // property of the element's runtime type or the write is skipped.
            _propertyName = propertyName;
            // An entry in category "Model" is shown but its edits are never written to the
            // element.
            _categoryName = categoryName;
        }

        #region Property Entry Inherited Values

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
            // Always false, so the grid offers every entry for editing. Whether the edit reaches
            // the element is decided by TreeItem.SetPropertyValue.
            get { return false; }
        }
        #endregion
    }
}
