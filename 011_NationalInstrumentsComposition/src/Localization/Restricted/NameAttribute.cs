using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.Localization.Restricted;

namespace NationalInstruments.Composition.Localization.Restricted
{
    /// <summary>
    /// Custom MEF Metadata attribute used to localize a name
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct,
    AllowMultiple = false)]
    [MetadataAttribute]
    public class NameAttribute : Attribute
    {
        /// <summary>
        /// The name is resolved once, when the attribute is constructed, so the culture at that
        /// moment is used. MEF exposes it as the Name metadata value.
        /// </summary>
        private readonly string _localizedName;
        
        /// <summary>
        /// Gets the localized name
        /// </summary>
        public string Name
        {
            get
            {
                return _localizedName;
            }
        }

        /// <summary>
        /// Initializes a new instance of NameAttribute class
        /// <param name="resourceType">Resource type.</param>
        /// </summary>
        public NameAttribute(Type resourceType)
        {
            // This reads the default name key from the resource type, and
            // PublicResources.MissingStringResource is passed for the case where no string is
            // found.
            _localizedName = LocalizationHelpers.GetLocalizedString(resourceType, LocalizationHelpers.DefaultLocalizedNameResourceKey, PublicResources.MissingStringResource, true, false, null);
        }

        /// <summary>
        /// Initializes a new instance of NameAttribute class
        /// </summary>
        /// <param name="resourceType">Resource type.</param>
        /// <param name="resourceKey">Resource key to use.</param>
        public NameAttribute(Type resourceType, string resourceKey)
        {
            // This works like the single-argument form but with a caller-chosen resource key.
            _localizedName = LocalizationHelpers.GetLocalizedString(resourceType, resourceKey, PublicResources.MissingStringResource, true, false, null);
        }
    }
}
