using System.Collections.Generic;
using System.Xml.Serialization;

namespace NationalInstruments.Restricted.Composition
{
    /// <summary>
    /// Stores runtime metadata about discoverable dynamic exports in files for a particular
    /// <see cref="DynamicCompositionProvider{TMetadata}"/>.
    /// </summary>
    [XmlType("DynamicComposition")]
    [XmlRoot("DynamicComposition")]
    public class DynamicCompositionCache
    {
        /// <summary>
        /// Creates a new <see cref="DynamicCompositionCache"/>.
        /// </summary>
        public DynamicCompositionCache()
        {
            // Created here so that an empty cache serializes with no null collection, and the
            // per-file loops are safe to run.
            CachedFiles = new List<DynamicCompositionCacheFile>();
        }

        /// <summary>
        /// Creates a new <see cref="DynamicCompositionCache" />
        /// </summary>
        /// <param name="dynamicCompositionType">The dynamic composition type.</param>
        public
            DynamicCompositionCache(string dynamicCompositionType) : this()
        {
            // This ties the cache to the name of the composition that owns it, and it is stored in
            // the XML as the Type attribute.
            DynamicCompositionType = dynamicCompositionType;
        }

        /// <summary>
        /// An internal method that takes the data model and makes it serializable by converting fields to their serializable types
        /// </summary>
        internal void PrepareForSave()
        {
            foreach (var file in CachedFiles)
            {
                // PrepareForSave must be called before serializing, because each file, and through
                // it each export and metadata entry, converts its fields to serializable types.
                file.PrepareForSave();
            }
        }

        /// <summary>
        /// An internal method that takes the loaded data from XML and validates it
        /// </summary>
        internal void FinishLoad()
        {
            foreach (var file in CachedFiles)
            {
                // FinishLoad must be called after deserializing, so that the loaded data is
                // validated down to each metadata entry.
                file.FinishLoad();
            }
        }

        /// <summary>
        /// The name of the dynamic composition that owns the cache
        /// </summary>
        [XmlAttribute("Type")]
        public string DynamicCompositionType { get; set; }

        /// <summary>
        /// A list of the cached files containing exports
        /// </summary>
        [XmlArray("CachedFiles")]
        [XmlArrayItem(typeof(DynamicCompositionCacheFile), ElementName = "CachedFile")]
        public List<DynamicCompositionCacheFile> CachedFiles { get; set; }
    }
}
