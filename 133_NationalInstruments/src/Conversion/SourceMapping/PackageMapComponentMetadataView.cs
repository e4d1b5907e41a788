using NationalInstruments.Conversion.Classic.Heap;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// The metadata view for IPackageMapComponentMetadata.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    public class PackageMapComponentMetadataView :MetadataViewBase, IPackageMapComponentMetadata
    {
        /// <summary>
        /// The export type value for <c>ExportTypeIdentity</c>.
        /// </summary>
        public static readonly string ExportType = typeof(IPackageMapComponent).FullName;

        /// <summary>
        /// The <see cref="IPackageMapComponentProvider"/> identifier.
        /// </summary>
        public static readonly string PackageMapProviderIdentifier = typeof(IPackageMapComponentMetadata).FullName;

        /// <summary>
        /// Initializes a new instance of the <see cref="PackageMapComponentMetadataView"/> class.
        /// </summary>
        /// <param name="metadataValues">The metadata values.</param>
        public PackageMapComponentMetadataView(IDictionary<string, object> metadataValues)
            : base(metadataValues)
        {
        }

        /// <summary>
        /// Workaround bug: the ids are reverted from the attributes, so we need to cast them for real.
        /// </summary>
        protected void SetPrimitiveIds(object value)
        {
            // Metadata may arrive as plain ints, as written by CreateMetadataDictionary, so they
            // are cast back to PrimitiveId; anything else must already be a PrimitiveId sequence
            // or the cast throws.
            IEnumerable<int> values = value as IEnumerable<int>;
            if (values != null)
            {
                // ToList materializes now, so later enumeration does not re-run the cast over the
                // source.
                SourcePrimitiveIds = values.Select(id => (PrimitiveId)id).ToList();
            }
            else
            {
                SourcePrimitiveIds = (IEnumerable<PrimitiveId>)value;
            }
        }

        /// <summary>
        /// Workaround bug: the qualified names are reverted from the attributes, so we need to cast them for real.
        /// </summary>
        protected void SetSourceQualifiedNames(object value)
        {
            // Names stored as encoded strings are parsed back; any other value must already be a
            // QualifiedName sequence.
            IEnumerable<string> values = value as IEnumerable<string>;
            if (values != null)
            {
                // Parse reverses ToEncodedString used when the dictionary is built.
                SourceQualifiedNames = values.Select(name => QualifiedName.Parse(name)).ToList();
            }
            else
            {
                SourceQualifiedNames = (IEnumerable<QualifiedName>)value;
            }
        }

        /// <summary>
        /// The paths of all files referenced by the source paths.
        /// </summary>
        public IEnumerable<string> RootSourcePaths { get; set; }

        /// <summary>
        /// Gets the source qualified names.
        /// </summary>
        [MetadataSetter("SetSourceQualifiedNames")]
        public IEnumerable<QualifiedName> SourceQualifiedNames { get; set; }

        /// <summary>
        /// Gets the source primitive ids.
        /// </summary>
        [MetadataSetter("SetPrimitiveIds")]
        public IEnumerable<PrimitiveId> SourcePrimitiveIds { get; set; }

        /// <summary>
        /// Gets a value indicating whether the component is from a package that is installed.
        /// </summary>
        public bool FromInstalledPackage { get; set; }

        /// <summary>
        /// Gets the corresponding package file path.
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Gets the package reference.
        /// </summary>
        public string PackageReference { get; set; }

        /// <summary>
        /// Creates the metadata dictionary from individual metadata elements.
        /// </summary>
        public static IDictionary<string, object> CreateMetadataDictionary(
            IEnumerable<string> rootSourcePaths,
            IEnumerable<QualifiedName> sourceQualifiedNames,
            IEnumerable<PrimitiveId> sourcePrimitiveIds,
            bool fromInstalledPackage,
            string filePath,
            string packageReference)
        {
            // Values are stored in primitive forms, strings and ints, which the setters above
            // convert back; ids go through short first, so only their 16-bit value is kept before
            // widening to int.
            return new Dictionary<string, object>()
            {
                // Create known values
                { "ExportTypeIdentity", ExportType },
                { "RootSourcePaths", rootSourcePaths.ToList() },
                { "SourceQualifiedNames", sourceQualifiedNames.Select(name => name.ToEncodedString()).ToList() },
                { "SourcePrimitiveIds", sourcePrimitiveIds.Select(id => (int)(short)id).ToList() },
                { "FromInstalledPackage", fromInstalledPackage },
                { "FilePath", filePath },
                { "PackageReference", packageReference },
            };
        }
    }
}
