using System;
using System.ComponentModel;

namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    /// <summary>
    /// Defines a display name for a member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Event)]
    internal sealed class ResourceDisplayNameAttribute : DisplayNameAttribute
    {
        /// <summary>
        /// False until DisplayName is first read. After that, DisplayNameValue holds the localized
        /// text in place of the resource key.
        /// </summary>
        private bool _replaced;

        /// <overload>Initializes a new instance of the <see cref="ResourceDisplayNameAttribute"/> class.</overload>
        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceDisplayNameAttribute"/> class with the specified display name.
        /// </summary>
        /// <param name="displayName">Specifies the display name.</param>
        public ResourceDisplayNameAttribute(string displayName)
            : base(displayName)
        {
            // The constructor argument is kept as a resource key, not as the text to show.
            // Translation happens on first read.
            _replaced = false;
        }

        /// <overload>Properties</overload>
        /// <summary>
        /// Gets the display name for a property, event, or public void method that takes no arguments stored in this attribute.
        /// </summary>
        /// <value><inheritDoc/></value>
        /// <returns>The display name.</returns>
        public override string DisplayName
        {
            get
            {
                // The key is resolved only once, using the culture current at that first read.
                // Later reads return the cached result.
                if (!_replaced)
                {
                    // Set before the lookup, so a missing key yields a null display name
                    // permanently instead of retrying or falling back to the key.
                    _replaced = true;
                    DisplayNameValue = Resources.ResourceManager.GetString(base.DisplayName, Resources.Culture);
                }

                return base.DisplayName;
            }
        }
    }
}
