using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// Decides which catalogs and exports take part in a composition.
    /// </summary>
    public interface ICompositionFilter
    {
        /// <summary>
        /// Returns a copy of the filter that can be changed without changing this one.
        /// </summary>
        ICompositionFilter Clone();

        /// <summary>
        /// Decides whether the catalog of an assembly that carries the given licence identifier is composed.
        /// </summary>
        FilterResult FilterCatalog(string licenseIdentifier);

        /// <summary>
        /// Decides whether a part with the given export identifier is composed.
        /// </summary>
        FilterResult FilterExport(ComposablePartDefinition part, string exportIdentifier);

        /// <summary>
        /// Changes the metadata of an export with the given export identifier before it is handed out.
        /// </summary>
        void FilterExportMetadata(string exportIdentifier, IDictionary<string, object> metadata);

        /// <summary>
        /// Changes the readiness levels of a feature toggle that a part exposes.
        /// </summary>
        void FilterFeatureToggleMetadata(FilterableFeatureToggleMetadata metadata);

        /// <summary>
        /// Decides whether a part that needs the given licences is composed.
        /// </summary>
        FilterResult FilterLicensedExport(ComposablePartDefinition part, IEnumerable<string> licenseIdentifiers);
    }
}
