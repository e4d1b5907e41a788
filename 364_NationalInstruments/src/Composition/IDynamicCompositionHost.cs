using System.Collections.Generic;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// The host side of dynamic composition.
    /// </summary>
    public interface IDynamicCompositionHost
    {
        /// <summary>
        /// Records an export that a dynamic composition made from a file, so that a later start can make it from
        /// the cache without reading the file again.
        /// </summary>
        void AddDynamicCompositionCacheExport(string dynamicCompositionType, string filePath, string providerId, string exportType, IDictionary<string, object> metadata);
    }
}
