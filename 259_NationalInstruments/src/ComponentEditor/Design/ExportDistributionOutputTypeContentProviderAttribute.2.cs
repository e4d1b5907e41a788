/*
 * Marks a class as a MEF export of IDistributionOutputTypeContentProvider and records three string
 * metadata values: the output type id, the build job id and the build job's display name. The
 * display name is looked up once, in the constructor, from the resources of a given type, so the
 * metadata holds text rather than a resource key.
 */
using NationalInstruments.Core;
using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>Metadata of members exporting an IDistributionOutputTypeContentProvider.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ExportDistributionOutputTypeContentProviderAttribute : ExportAttribute
    {
        public ExportDistributionOutputTypeContentProviderAttribute(string distributionOutputTypeIdentifier, string buildJobIdentifier, Type typeForResources, string displayNameResourceKey)
            : base(typeof(IDistributionOutputTypeContentProvider))
        {
            DistributionOutputTypeIdentifier = distributionOutputTypeIdentifier;
            BuildQueueJobIdentifier = buildJobIdentifier;
            BuildQueueJobDisplayName = GetLocalizedName(typeForResources, displayNameResourceKey);
        }

        public string DistributionOutputTypeIdentifier
        {
            get;
            private set;
        }

        public string BuildQueueJobIdentifier
        {
            get;
            private set;
        }

        public string BuildQueueJobDisplayName
        {
            get;
            private set;
        }

        private static string GetLocalizedName(Type typeForResources, string displayNameResourceKey)
        {
            // A null displayNameResourceKey is replaced with
            // LocalizationHelpers.DefaultLocalizedNameResourceKey before the lookup.
            return LocalizationHelpers.GetLocalizedString(typeForResources, displayNameResourceKey ?? LocalizationHelpers.DefaultLocalizedNameResourceKey, PublicResources.MissingStringResource);
        }
    }
}
