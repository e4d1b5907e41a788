/*
 * Acts as a composition filter that blocks exactly four exports, each matched by a fixed
 * identifier, and lets every other catalog, export and licensed export through. It changes no
 * export or feature-toggle metadata. Because it holds no state, Clone returns the same instance.
 * QueryService throws for every requested type.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

namespace NationalInstruments.VI.Visual
{
    internal class TestPanelCompositionFilter : IQueryService, ICompositionFilter
    {
        #region IQueryService Members

        /// <summary>
        /// No service type is answered; every call throws NotSupportedException.
        /// </summary>
        public QueryResult<T> QueryService<T>() where T : class
        {
            throw new System.NotSupportedException("Service queries are not supported by this filter.");
        }

        #endregion

        public ICompositionFilter Clone()
        {
            // The filter has no fields, so sharing the instance is equivalent to copying it.
            return this;
        }

        public FilterResult FilterCatalog(string licenseIdentifier)
        {
            return FilterResult.DoNotBlock;
        }

        public FilterResult FilterExport(ComposablePartDefinition part, string exportIdentifier)
        {
            // The comparison below is ordinal string equality, so the identifier must match these
            // literals exactly, braces and letter case included.
            const string testPanelAnimationQueueManager = "{B3C96045-9F33-40DB-81F1-2E2B77515E3D}";
            const string animationBasedContentPresenter = "{118DF007-36AE-49C9-8744-1C6B84421E3D}";
            const string modalCrossFadingPresenter = "{6F52FB88-C5E4-47D0-8FFB-C1F407A84A93}";
            const string testPanelCommands = "{EEBC8194-04FD-418D-B478-7F2A17DCF9BC}";

            if (testPanelAnimationQueueManager == exportIdentifier 
                || animationBasedContentPresenter == exportIdentifier
                || modalCrossFadingPresenter == exportIdentifier
                || testPanelCommands == exportIdentifier)
            {
                return FilterResult.Block;
            }

            return FilterResult.DoNotBlock;
        }

        /// <summary>
        /// The metadata dictionary is left unchanged for every export.
        /// </summary>
        public void FilterExportMetadata(string exportIdentifier, IDictionary<string, object> metadata)
        {
            // No filtering needed
        }

        public void FilterFeatureToggleMetadata(FilterableFeatureToggleMetadata metadata)
        {
            // No filtering needed
        }

        public FilterResult FilterLicensedExport(ComposablePartDefinition part, IEnumerable<string> licenseIdentifiers)
        {
            return FilterResult.DoNotBlock;
        }
    }
}
