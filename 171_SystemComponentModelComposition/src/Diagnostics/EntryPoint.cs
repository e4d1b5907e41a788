namespace System.ComponentModel.Composition.Diagnostics
{
    using System.ComponentModel.Composition.Caching;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Entry point for all generated partcatalog stubs.
    /// </summary>
    public static class EntryPoint
    {
        /// <summary>
        /// Returns the identifier of the root catalog stub; it must equal
        /// CachingStub0.GetCatalogIdentifier.
        /// </summary>
        public static string GetRootStub()
        {
            return "0";
        }
    }
}
