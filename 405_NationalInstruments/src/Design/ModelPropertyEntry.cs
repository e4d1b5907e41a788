using NationalInstruments.SourceModel;
using System;
using System.ComponentModel;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Entry for property editors and configuration dialogs on diagram elements
    /// </summary>
    public class ModelPropertyEntry : PropertyEntry
    {
        /// <summary>
        /// _displayName and _propertyName always hold the same value. Both are taken from the
        /// symbol's Name in the constructor, and neither has a setter.
        /// </summary>
        string _displayName;
        string _propertyName;
        string _categoryName;
        Type _propertyType;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="propertySymbol">Property symbol</param>
        /// <param name="categoryName">Category name</param>
        /// <param name="propertyType">Property type</param>
        public ModelPropertyEntry(PropertySymbol propertySymbol, string categoryName, Type propertyType)
        {
            // propertySymbol must not be null. Its Name is read directly, so a null symbol throws
            // here.
            _displayName = propertySymbol.Name;
            _propertyName = _displayName;
            _categoryName = categoryName;
            // propertyType is stored as given, with no check against the symbol, so the caller
            // decides which type the editors see.
            _propertyType = propertyType;
        }

        /// <summary>
        /// Display name of the property entry
        /// </summary>
        public override string DisplayName => _displayName;

        /// <summary>
        /// Property name
        /// </summary>
        public override string PropertyName => _propertyName;

        /// <summary>
        /// Property type
        /// </summary>
        public override Type PropertyType => _propertyType;

        /// <summary>
        /// Category name
        /// </summary>
        public override string CategoryName => _categoryName;

        /// <summary>
        /// Browsable attribute for the property descriptor
        /// </summary>
        public override EditorBrowsableState Browsable => EditorBrowsableState.Always;

        /// <summary>
        /// Overrides ReadOnly to false
        /// </summary>
        public override bool IsReadOnly => false;
    }
}
