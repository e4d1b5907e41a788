/*
 * Supplies one shared filter that admits everything, so code can hold a filter instead of null.
 * Its type is stateless: every filter query answers Include, the metadata hooks leave their input
 * as it is, and cloning hands back the same object.
 */
using NationalInstruments.Core;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// Provides static access to instances of <see cref="ICompositionFilter"/>.
    /// </summary>
    public static class CompositionFilter
    {
        #region EmptyFilter

        /// <summary>
        /// Returns an instance of <see cref="ICompositionFilter"/> that may be used in place of null. The instance returned is an immutable singleton.
        /// </summary>
        public static ICompositionFilter Empty { get; } = new EmptyFilter();

        private sealed class EmptyFilter : ICompositionFilter, IQueryService
        {
            public ICompositionFilter Clone()
            {
                // No fields exist, so the instance itself serves as the clone.
                return this;
            }

            public FilterResult FilterCatalog(string licenseIdentifier)
            {
                return FilterResult.Include;
            }

            public FilterResult FilterExport(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part, string exportIdentifier)
            {
                return FilterResult.Include;
            }

            public FilterResult FilterLicensedExport(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part, System.Collections.Generic.IEnumerable<string> licenseIdentifiers)
            {
                return FilterResult.Include;
            }

            public QueryResult<T> QueryService<T>() where T : class
            {
                // Gives this filter when T is one of its own interfaces, such as IQueryService or
                // ICompositionFilter, and null otherwise.
                return new QueryResult<T>(this as T);
            }

            /// <summary>
            /// Leaves the metadata dictionary unchanged.
            /// </summary>
            public void FilterExportMetadata(string exportIdentifier, System.Collections.Generic.IDictionary<string, object> metadata)
            {
            }

            /// <summary>
            /// Feature toggle metadata also passes through unchanged.
            /// </summary>
            public void FilterFeatureToggleMetadata(NationalInstruments.FeatureToggles.FilterableFeatureToggleMetadata metadata)
            {
            }
        }
        #endregion
    }
}
