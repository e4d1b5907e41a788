using System;
using System.ComponentModel;
using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    /// <summary>
    /// Defines a description attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class ResourceDescriptionAttribute : DescriptionAttribute
    {
        /// <summary>
        /// False until the first read of Description. After that, DescriptionValue holds the
        /// looked-up text instead of the resource key.
        /// </summary>
        private bool _replaced;

        /// <overload>Initializes a new instance of the <see cref="ResourceDescriptionAttribute"/> class.</overload>
        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceDescriptionAttribute"/> class with the specified display name.
        /// </summary>
        /// <param name="description">Specifies the display name.</param>
        public ResourceDescriptionAttribute(string description)
            : base(description)
        {
            // Any string is accepted, including null. It is used as a resource key only when
            // Description is first read.
            ParameterCheck.NoValidation(description, "description");

            _replaced = false;
        }

        /// <summary>
        /// Gets the display name for a property, event, or public void method that takes no arguments stored in this attribute.
        /// </summary>
        /// <value></value>
        /// <returns>The display name.</returns>
        public override string Description
        {
            get
            {
                // The key is resolved lazily on first access, so the lookup uses the resource
                // culture current at that moment. Later culture changes are not picked up.
                if (!_replaced)
                {
                    // The flag is set before the lookup, so the lookup runs at most once. If
                    // GetString returns null for an unknown key, the description stays null rather
                    // than reverting to the key.
                    _replaced = true;
                    DescriptionValue = Resources.ResourceManager.GetString(base.Description, Resources.Culture);
                }

                return base.Description;
            }
        }
    }
}
