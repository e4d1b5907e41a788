namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The contract a catalog metadata addendum is exported under (written new: AddMetadataToCatalogAttribute exports
    /// its classes as this type; they declare no members, their metadata attributes are what they add).
    /// </summary>
    public interface ICatalogMetadataAddendum
    {
    }

    /// <summary>
    /// A catalog metadata addendum for the catalog item <typeparamref name="TCatalogItem"/>, whose static name field
    /// names the item the metadata is added to.
    /// </summary>
    public interface ICatalogMetadataAddendum<TCatalogItem> : ICatalogMetadataAddendum
    {
    }
}
