using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// An opaque data structure for cable metadata. Used to expose this information in catalog metadata.
    /// In general, extract the required information from a IMetadataDictionary via Getting the instance of
    /// CableMetadata.
    ///
    /// To programatically create the metadata structure, use the Builder methods on IMetadataCacheBuilder. This will set
    /// the values in the Metadata Cache and this API can be used to retrieve the information for a given IProcess in the
    /// tree.
    /// </summary>
    public sealed class CableMetadata
    {
        /// <summary>
        /// Get the Cable Metadata from a metadata dictionary.
        /// </summary>
        /// <param name="metadata">The metadata dictionary to retrieve information from.</param>
        /// <returns>The Cable Metadata if present.</returns>
        public static CableMetadata GetFrom(IMetadataDictionary metadata)
        {
            // Returns null both for a missing dictionary and for a missing alias.
            if (metadata == null)
            {
                return null;
            }

            if (!metadata.TryGetValue(CableMetadataKeys.AliasName, out string aliasName))
            {
                return null;
            }

            return new CableMetadata(aliasName);
        }

        /// <summary>
        /// Retrieves the CableMetadata with a given associated port in the Source Model, otherwise returns null.
        /// </summary>
        /// <param name="port">The Port to retrieve cables from.</param>
        /// <returns>Returns a metadata instance. </returns>
        public static CableMetadata GetFrom(IPort port)
        {
            KindInfo kindInfo = null;
            // A null port, or a port without AssociatedCableKind, gives null.
            if (port?.TryGetValue(Symbols.AssociatedCableKind, out kindInfo) != true)
            {
                return null;
            }
            // Takes the first catalog entry for the kind and throws if the catalog has none. The
            // metadata may still lack an alias, which gives null.
            return GetFrom(port.Curator.Catalog.GetMetadata(EnumerableHelper.ToEnumerable(kindInfo)).Values.First());
        }

        /// <summary>
        /// The XName of the associated Cable Catalog Item from a given port;
        /// </summary>
        /// <param name="port">The Port to retrieve Cable Catalog Items from.</param>
        /// <returns>Returns a xname of a catalog item. </returns>
        public static XName GetAssociatedCableCatalogName(IPort port)
        {
            // Unlike GetFrom, this does not guard against a null port or a missing cable kind.
            var kindInfo = port.GetValue(Symbols.AssociatedCableKind);
            return port.Curator.Catalog.GetMetadata(EnumerableHelper.ToEnumerable(kindInfo)).Keys.First();
        }

        private CableMetadata(string aliasName)
        {
            AliasName = aliasName;
        }

        /// <summary>
        /// Retrieves the alias name associated with a cable.
        /// </summary>
        public string AliasName { get; }
    }
}
