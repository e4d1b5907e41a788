namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Values are explicit so each code keeps a stable number; None = 0 is the default for an unset
    /// code.
    /// </summary>
    internal enum DynamicCatalogBuilderErrorCode
    {
        /// <summary>
        /// No Error 
        /// </summary>
        None = 0,

        /// <summary>
        /// The catalog name couldn't be gotten from the metadata
        /// </summary>
        MissingCatalogNameInMetadata = 1,

        /// <summary>
        /// The catalog kind couldn't be gotten from the metadata
        /// </summary>
        MissingCatalogKindInMetadata = 2,

        /// <summary>
        /// We failed to build metadata for the given catalog item
        /// </summary>
        FailedToBuildMetadata = 3,

        /// <summary>
        /// There was already an existing catalog item with this name in the catalog
        /// </summary>
        DuplicateCatalogItemName = 4,

        /// <summary>
        /// Kind Is Invalid For Recomposable Item in the catalog
        /// </summary>
        KindIsInvalidForRecomposableItem = 5,

        /// <summary>
        /// Recomposable item has a Recomposable subcatalog item
        /// </summary>
        RecomposableItemHasRecomposableSubCatalogItem = 6,

        /// <summary>
        /// The catalog item does not have the same kind as what is listed in the metadata.
        /// </summary>
        CatalogItemKindDoesNotMatchWithMetadataKind = 7,

        /// <summary>
        /// The catalog item doesnt have the same name as what is listed in the metadata
        /// It was probably built with the wrong catalog builder
        /// </summary>
        CatalogItemHasDifferentNameThenInMetadata = 8,

        /// <summary>
        /// Failed to build the catalog item.
        /// </summary>
        FailedToBuildCatalogItem = 9,
    }
}
