using System.Collections.Generic;
using System.Xml.Serialization;

namespace NationalInstruments.Restricted.Composition
{
    /// <summary>
    /// Stores metadata for an export of a <see cref="DynamicCompositionCacheFile"/>
    /// </summary>
    [XmlType("Export")]
    [XmlRoot("Export")]
    public class DynamicCompositionCacheExport
    {
        /// <summary>
        /// Creates a new <see cref="DynamicCompositionCacheExport"/>.
        /// </summary>
        public DynamicCompositionCacheExport()
        {
            // Created here so that SetMetadata can add entries without first checking for null.
            Metadata = new List<MetadataEntry>();
        }

        /// <summary>
        /// Stores the key/value pair to the list of metadata
        /// </summary>
        /// <param name="metadata">a dictionary of key and value</param>
        public void SetMetadata(IDictionary<string, object> metadata)
        {
            // Entries are appended, not replaced, so calling this twice with the same keys leaves
            // duplicate entries. A null dictionary throws.
            foreach (var kvp in metadata)
            {
                var entry = new MetadataEntry(kvp.Key, kvp.Value);
                Metadata.Add(entry);
            }
        }

        /// <summary>
        /// An internal method that takes the data model and makes it serializable by converting fields to their serializable types
        /// </summary>
        internal void PrepareForSave()
        {
            foreach (var metadataEntry in Metadata)
            {
                metadataEntry.PrepareForSave();
            }
        }


        /// <summary>
        /// An internal method that takes the loaded data from XML and validates it
        /// </summary>
        internal void FinishLoad()
        {
            foreach (var metadataEntry in Metadata)
            {
                metadataEntry.FinishLoad();
            }
        }

        #region Serializable Data

        /// <summary>
        /// Unique ID of the provider that owns this export
        /// </summary>
        public string ProviderId { get; set; }

        /// <summary>
        /// The full name of the type exported by the export
        /// </summary>
        public string ExportType { get; set; }

        /// <summary>
        /// A list of metadata (i.e. key-value pairs) for the export
        /// </summary>
        [XmlArray("Metadata")]
        [XmlArrayItem(typeof(MetadataEntry), ElementName = "MetadataEntry")]
        public List<MetadataEntry> Metadata { get; set; }

        #endregion
    }
}
