// Stand-in for the catalog class of the MEF composition-caching library, which the tree does not hold.
// Each generated catalog cache (CachingStub0.GetCatalogMetadata) names this type under the
// "System.ComponentModel.Composition.Caching.CatalogType" key, for the loader that reads the cache;
// the caches only name it, so it has no members, and that loader is not in the tree.
namespace System.ComponentModel.Composition.Hosting
{
    public class CachedAssemblyCatalog
    {
    }
}
