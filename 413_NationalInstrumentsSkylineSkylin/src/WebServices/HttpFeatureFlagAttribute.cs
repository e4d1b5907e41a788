using System;

namespace NationalInstruments.Skyline.SkylineUtilities.WebServices
{
    /// <summary>
    /// Specifies that the REST method will be published only if a feature setting exists that matches the
    /// application changeset and the system ID.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface, Inherited = false, AllowMultiple = true)]
    public sealed class HttpFeatureFlagAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HttpFeatureFlagAttribute"/> class.
        /// </summary>
        /// <param name="featureName">The mutancy feature name.</param>
        public HttpFeatureFlagAttribute(string featureName)
        {
            // Stored as given, with no check for null or empty.
            FeatureName = featureName;
        }

        /// <summary>
        /// Get the name of the Mutancy feature flag, or empty if not associated with a feature flag.
        /// </summary>
        public string FeatureName { get; }
    }
}
