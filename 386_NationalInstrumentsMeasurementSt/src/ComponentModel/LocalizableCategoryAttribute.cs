using System;

namespace NationalInstruments.MeasurementStudio.ComponentModel
{
    /// <summary>
    /// Specifies the localized category for an item to be organized under in controls
    /// like the property grid.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class LocalizableCategoryAttribute : System.ComponentModel.CategoryAttribute
    {
        string _category;
        Type _resourceType;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizableCategoryAttribute"/> class. 
        /// </summary>
        /// <param name="category">Specifies the category to place the item under.</param>
        /// <param name="resourceType">Specifies the type where the resource with the localized
        /// category is located.</param>
        public LocalizableCategoryAttribute(string category, Type resourceType)
        {
            ParameterCheck.ValidateNotEmpty(category, "category");
            ParameterCheck.ValidateNotNull(resourceType, "resourceType");
            
            _category = category;
            _resourceType = resourceType;
        }
     
        #region CategoryAttribute overrides

        /// <summary>
        /// Returns localized string.
        /// </summary>
        /// <param name="value">Specifies the string to localize.</param>
        /// <returns>The localized string.</returns>
        protected override string GetLocalizedString(string value)
        {
            ParameterCheck.ValidateNotEmpty(value, "value");

            // The constructor already rejects an empty category, so this throws only if the field
            // changes afterwards.
            if (string.IsNullOrEmpty(_category))
                throw new System.Exception();
            if (_resourceType == null)
                throw new System.Exception();

            // The category string names a static property on the resource type, public or not. An
            // unknown name makes GetProperty return null, and the GetValue call then throws
            // NullReferenceException. A value that is not a string comes back as null.
            return _resourceType.GetProperty(
                _category,
                System.Reflection.BindingFlags.Static |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic).GetValue(null, System.Reflection.BindingFlags.Static, null, null, null) as string;
        }

        #endregion
    }
}
