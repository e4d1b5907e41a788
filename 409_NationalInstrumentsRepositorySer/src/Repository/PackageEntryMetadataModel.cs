/*
 * Stored form of a package's metadata fields, nested in PackageModel.Metadata.
 * ToPackageEntryMetadata copies every field one-to-one into the message type. The collections and
 * the Attributes dictionary are handed over as the same instances, so edits on either side are
 * shared. Essential, InstalledSize and Size are nullable and may be absent, while Priority is a
 * plain int that is 0 when unset.
 */
using System.Collections.Generic;
using MongoDB.Bson.Serialization.Attributes;
using NationalInstruments.RepositoryService.WebApi.Repository.Messages;
namespace NationalInstruments.RepositoryService.WebApi.Repository
{
    public class PackageEntryMetadataModel
    {
        public string PackageName { get; set; }
        public string Version { get; set; }
        public string Architecture { get; set; }
        /// <summary>
        /// Relationship lists are IEnumerable, so they may be null or lazily evaluated; the mapping
        /// passes them on without enumerating them.
        /// </summary>
        public IEnumerable<string> Breaks { get; set; }
        public IEnumerable<string> Conflicts { get; set; }
        public IEnumerable<string> Depends { get; set; }
        public string Description { get; set; }
        public IEnumerable<string> Enhances { get; set; }
        public bool? Essential { get; set; }
        public string FileName { get; set; }
        public string Homepage { get; set; }
        public long? InstalledSize { get; set; }
        public string Maintainer { get; set; }
        public IEnumerable<string> Predepends { get; set; }
        public int Priority { get; set; }
        public IEnumerable<string> Provides { get; set; }
        public IEnumerable<string> Recommends { get; set; }
        public string ReleaseNotes { get; set; }
        public IEnumerable<string> Replaces { get; set; }
        public string Section { get; set; }
        public long? Size { get; set; }
        public string Source { get; set; }
        public IEnumerable<string> Suggests { get; set; }
        public string Tags { get; set; }
        /// <summary>
        /// Free-form key/value pairs carried through the mapping unchanged.
        /// </summary>
        public IDictionary<string, string> Attributes { get; set; }

        /// <summary>
        /// Adding a field to this model or to PackageEntryMetadata needs a matching line here, or
        /// the value is silently dropped in the conversion.
        /// </summary>
        public PackageEntryMetadata ToPackageEntryMetadata()
        {
            return new PackageEntryMetadata
            {
                PackageName = this.PackageName,
                Version = this.Version,
                Architecture = this.Architecture,
                Breaks = this.Breaks,
                Conflicts = this.Conflicts,
                Depends = this.Depends,
                Description = this.Description,
                Enhances = this.Enhances,
                Essential = this.Essential,
                FileName = this.FileName,
                Homepage = this.Homepage,
                InstalledSize = this.InstalledSize,
                Maintainer = this.Maintainer,
                Predepends = this.Predepends,
                Priority = this.Priority,
                Provides = this.Provides,
                Recommends = this.Recommends,
                ReleaseNotes = this.ReleaseNotes,
                Replaces = this.Replaces,
                Section = this.Section,
                Size = this.Size,
                Source = this.Source,
                Suggests = this.Suggests,
                Tags = this.Tags,
                Attributes = this.Attributes,
            };
        }
    }
}
