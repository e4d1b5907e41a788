/*
 * Model copy of a package import descriptor with six string fields. The parameterless constructor
 * leaves every field null, and the other constructor copies all six fields from the message type.
 * No conversion back to the message type is defined here.
 */
using NationalInstruments.RepositoryService.WebApi.Repository.Messages;
namespace NationalInstruments.RepositoryService.WebApi.Repository
{
    public class PackageImportDescriptorModel
    {
        public PackageImportDescriptorModel() { }

        /// <summary>
        /// packageImportDescriptor must not be null.
        /// </summary>
        public PackageImportDescriptorModel(PackageImportDescriptor packageImportDescriptor)
        {
            Architecture = packageImportDescriptor.Architecture;
            Description = packageImportDescriptor.Description;
            FeedUri = packageImportDescriptor.FeedUri;
            PackageName = packageImportDescriptor.PackageName;
            PackageUri = packageImportDescriptor.PackageUri;
            Version = packageImportDescriptor.Version;
        }

        public string Architecture { get; set; }
        public string Description { get; set; }
        public string FeedUri { get; set; }
        public string PackageName { get; set; }
        public string PackageUri { get; set; }
        public string Version { get; set; }
    }
}
