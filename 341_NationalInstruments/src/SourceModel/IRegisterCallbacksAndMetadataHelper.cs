using System;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Registers build callbacks and metadata for catalog items.
    /// </summary>
    public interface IRegisterCallbacksAndMetadataHelper
    {
        /// <summary>
        /// Registers the callback used to build the specified catalog item.
        /// </summary>
        void RegisterBuildItemCallback(string catalogItemName, Action<ICatalogBuilderHelper> buildItemAction);

        /// <summary>
        /// Adds metadata to the specified catalog item.
        /// </summary>
        void AddMetadata(string catalogItemName, NationalInstruments.SystemModel.CatalogMetadataBuilder metadata);
    }
}
