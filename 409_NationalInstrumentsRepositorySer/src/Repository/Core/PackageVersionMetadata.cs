/*
 * Holds the identifying data of one package version: name, architecture, file name, version text,
 * location, optional stored id and optional checksum. PackageVersionGrouper groups these by name
 * and architecture in sets ordered by PackageVersionMetadataComparer, which uses Version and
 * Checksum. The six-argument constructor creates an entry with a null id.
 */
namespace NationalInstruments.RepositoryService.WebApi.Repository.Core
{
    public class PackageVersionMetadata
    {
        public string PackageName { get; private set; }
        public string Architecture { get; private set; }
        public string FileName { get; private set; }
        public string Version { get; private set; }
        public string PackageUri { get; private set; }
        /// <summary>
        /// Null when the entry was built without an id, and then it appears as null in id lists.
        /// </summary>
        public string? PackageId { get; private set; }
        /// <summary>
        /// When two entries have the same version, the comparer orders them by this value, so
        /// entries with different checksums both stay in a sorted set.
        /// </summary>
        public string? Checksum { get; private set; }

        public PackageVersionMetadata(string architecture,
                                      string packageName,
                                      string fileName,
                                      string version,
                                      string packageUri,
                                      string? checksum) : this(architecture, packageName, fileName, version, packageUri,
            null, checksum) { }

        public PackageVersionMetadata(string architecture,
                              string packageName,
                              string fileName,
                              string version,
                              string packageUri,
                              string? packageId,
                              string? checksum)
        {
            Architecture = architecture;
            PackageName = packageName;
            FileName = fileName;
            Version = version;
            PackageUri = packageUri;
            PackageId = packageId;
            Checksum = checksum;
        }
    }
}
