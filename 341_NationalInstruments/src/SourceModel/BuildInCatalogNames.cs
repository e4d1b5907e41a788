using NationalInstruments.SystemModel;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part): the product names of the mappings every facade holds, as the superimposition
    // container creates them.

    /// <summary>
    /// Names of the built-in mappings of a system model facade.
    /// </summary>
    internal static class BuildInCatalogNames
    {
        /// <summary>The product name of the root superimposition.</summary>
        public const string RootSuperimposition = SuperimpositionContainer.RootSuperimpositionName;
    }
}
