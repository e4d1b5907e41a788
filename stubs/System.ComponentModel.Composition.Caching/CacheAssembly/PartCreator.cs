// Stand-in for the half of the part creator that the MEF composition-caching tool writes into a cache assembly, in the
// cache's namespace (the tool and its loader are not in the tree; 109, the cache of NationalInstruments.RuntimeSerialization,
// holds the other half). The cache's half implements AddDiscoveredParts_InstanceExports, adding the catalog of its
// export lists; this half declares it and hands the loader the catalogs so gathered.
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;

namespace NationalInstruments.RuntimeSerialization
{
    public static partial class PartCreator
    {
        static partial void AddDiscoveredParts_InstanceExports(ref List<ComposablePartCatalog> genericParts);

        /// <summary>
        /// Gets the catalog of the parts the cache describes.
        /// </summary>
        public static ComposablePartCatalog CreateCatalog()
        {
            var genericParts = new List<ComposablePartCatalog>();
            AddDiscoveredParts_InstanceExports(ref genericParts);
            return new AggregateCatalog(genericParts);
        }
    }
}
