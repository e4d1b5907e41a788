using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// This MEF metadata object is used to attach metadata to a custom
    /// DistributionOutputTypeContentProvider. 
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ExportDistributionOutputTypeContentProviderAttribute : ExportAttribute
    {
        /// <summary>
        /// Initializes a new instance of the ExportDistributionOutputTypeContentProviderAttribute class.
        /// </summary>
        /// <param name="distributionOutputTypeIdentifier">The distribution output type this provider should work for.</param>
        /// <param name="buildJobIdentifier">The build queue job to associate the build log with.</param>
        /// <param name="typeForResources">The type to use for displayNameResourceKey look up.</param>
        /// <param name="displayNameResourceKey">A key into the supplied type that is to be looked up to find
        /// a resource string to use for the display name of the associated build queue job.  May be null.</param>
        public ExportDistributionOutputTypeContentProviderAttribute(string distributionOutputTypeIdentifier, string buildJobIdentifier, Type typeForResources,
            string displayNameResourceKey)
            : base(typeof(IDistributionOutputTypeContentProvider))
        {
            // MEF publishes these properties as metadata keyed by property name. The metadata
            // views must use the same names.
            DistributionOutputTypeIdentifier = distributionOutputTypeIdentifier;
            BuildQueueJobIdentifier = buildJobIdentifier;
            // The display name is looked up once, in the constructor, and stored as a string.
            // Later culture changes do not update it.
            BuildQueueJobDisplayName = GetLocalizedName(typeForResources, displayNameResourceKey);
        }

        /// <summary>
        /// Gets the distribution output type identifier.
        /// </summary>
        /// <value>The distribution output type identifier.</value>
        public string DistributionOutputTypeIdentifier { get; private set; }

        /// <summary>
        /// Gets the identifier of the associated build queue job.
        /// </summary>
        /// <value>The identifier of the build queue job.</value>
        public string BuildQueueJobIdentifier { get; private set; }

        /// <summary>
        /// Gets the display name of the associated build queue job.
        /// </summary>
        /// <value>The display name of the build queue job.</value>
        public string BuildQueueJobDisplayName { get; private set; }

        private static string GetLocalizedName(Type typeForResources, string displayNameResourceKey)
        {
            // A null key falls back to DefaultLocalizedNameResourceKey.
            // PublicResources.MissingStringResource is passed along as the fallback resource.
            return LocalizationHelpers.GetLocalizedString(typeForResources, displayNameResourceKey ?? LocalizationHelpers.DefaultLocalizedNameResourceKey, PublicResources.MissingStringResource, true, false, null);
        }
    }
}
