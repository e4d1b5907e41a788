using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NationalInstruments.Restricted.Composition
{
    /// <summary>
    /// Stores an cached dynamically discoverable file
    /// </summary>
    [XmlType("CachedFile")]
    [XmlRoot("CachedFile")]
    public class DynamicCompositionCacheFile
    {
        /// <summary>
        /// Creates a new <see cref="DynamicCompositionCacheFile"/>.
        /// </summary>
        public DynamicCompositionCacheFile()
        {
            // The list is created in the constructor so that a file with no exports serializes as
            // an empty list instead of null, and loops over CachedExports never meet null.
            CachedExports = new List<DynamicCompositionCacheExport>();
        }

        /// <summary>
        /// Constructor used to cache plugin export files
        /// </summary>
        /// <param name="filePath">Full path to dll containing an export</param>
        /// <param name="timestamp">Timestamp of file</param>
        public DynamicCompositionCacheFile(string filePath, DateTime timestamp) : this()
        {
            FilePath = filePath;
            // The timestamp is kept so that a later change to the file on disk can be detected by
            // comparing against it, which marks the cache entry as stale.
            Timestamp = timestamp;
        }

        /// <summary>
        /// An internal method that takes the data model and makes it serializable by converting fields to their serializable types
        /// </summary>
        internal void PrepareForSave()
        {
            foreach (var exp in CachedExports)
            {
                // Conversion runs from the top down, so each export and its metadata are converted
                // before the whole cache is written.
                exp.PrepareForSave();
            }
        }

        /// <summary>
        /// An internal method that takes the loaded data from XML and validates it
        /// </summary>
        internal void FinishLoad()
        {
            foreach (var exp in CachedExports)
            {
                // Each export is validated after XML loading, because the serializer fills in the
                // properties without running any checks.
                exp.FinishLoad();
            }
        }

        /// <summary>
        /// The full path to the file to cache
        /// </summary>
        [XmlAttribute("FilePath")]
        public string FilePath { get; set; }

        /// <summary>
        /// The timestamp of the file (used to determine whether the file is dirty)
        /// </summary>
        [XmlAttribute("Timestamp")]
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// Cached exports for this file
        /// </summary>
        [XmlArray("CachedExports")]
        [XmlArrayItem(typeof(DynamicCompositionCacheExport), ElementName = "Export")]
        public List<DynamicCompositionCacheExport> CachedExports { get; set; }
    }
}
