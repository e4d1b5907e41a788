/*
 * Limits a composition host to a fixed set of exports. FilterExport requires the four listed
 * export identifiers and denies all others, catalog and licensed-export requests are always
 * denied, and export metadata passes through untouched. Clone returns the same instance because
 * the filter holds no state, and QueryService throws for every service type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    internal class TestPanelCompositionFilter : ICompositionFilter, IQueryService
    {

        #region ICompositionFilter Members

        public ICompositionFilter Clone()
        {
            return this;
        }

        public FilterResult FilterCatalog(string licenseIdentifier)
        {
            return FilterResult.Deny;
        }

        public FilterResult FilterExport(ComposablePartDefinition part, string exportIdentifier)
        {
            // The identifiers are compared with string ==, which is ordinal and case sensitive, so
            // the same identifier written in different letter case is denied.
            if (exportIdentifier == "{B3C96045-9F33-40DB-81F1-2E2B77515E3D}")
            {
                return FilterResult.Require;
            }
            if (exportIdentifier == "{118DF007-36AE-49C9-8744-1C6B84421E3D}")
            {
                return FilterResult.Require;
            }
            if (exportIdentifier == "{6F52FB88-C5E4-47D0-8FFB-C1F407A84A93}")
            {
                return FilterResult.Require;
            }
            if (exportIdentifier == "{EEBC8194-04FD-418D-B478-7F2A17DCF9BC}")
            {
                return FilterResult.Require;
            }
            return FilterResult.Deny;
        }

        /// <summary>
        /// With an empty body, every export keeps whatever metadata it already has.
        /// </summary>
        public void FilterExportMetadata(string exportIdentifier, IDictionary<string, object> metadata)
        {
        }

        public FilterResult FilterLicensedExport(ComposablePartDefinition part, IEnumerable<string> licenseIdentifiers)
        {
            return FilterResult.Deny;
        }

        #endregion

        #region IQueryService Members

        public QueryResult<T> QueryService<T>() where T : class
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
