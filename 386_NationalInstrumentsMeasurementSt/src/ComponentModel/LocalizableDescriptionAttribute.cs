using System;
using System.Reflection;

namespace NationalInstruments.MeasurementStudio.ComponentModel
{
    /// <summary>
    /// Describes and provides a localized explanation of the property or event
    /// for the typechain it is attached to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class LocalizableDescriptionAttribute : System.ComponentModel.DescriptionAttribute
    {
        string _description;
        Type _resourceType;

        /// <summary>
        /// Initializes a new instance of the LocalizableDescriptionAttribute class.
        /// </summary>
        /// <param name="description">The description of the property or event.</param>
        /// <param name="resourceType">The type where the description resource is declared.</param>
        public LocalizableDescriptionAttribute(string description, Type resourceType)
        {
            // The description names a static property on the resource type that holds the
            // localized text.
            ParameterCheck.ValidateNotEmpty(description, "descrption");
            ParameterCheck.ValidateNotNull(resourceType, "resourceType");
            
            _description = description;
            _resourceType = resourceType;
        }
    
        #region DescriptionAttribute overrides

        /// <summary>
        /// Returns the description of the property or event.
        /// </summary>
        public override string Description
        {
            get
            {
                if (string.IsNullOrEmpty(_description))
                    throw new System.Exception();
                if (_resourceType == null)
                    throw new System.Exception();

                // This lookup runs on every read with no caching; an unknown property name makes
                // GetProperty return null, and the chained call then throws.
                return _resourceType.GetProperty(
                    _description,
                    BindingFlags.Static |
                    BindingFlags.Public |
                    BindingFlags.NonPublic).GetValue(null, BindingFlags.Static, null, null, null) as string;
            }
        }

        #endregion
    }
}
