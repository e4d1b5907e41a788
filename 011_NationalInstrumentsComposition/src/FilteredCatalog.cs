/*
 * Presents only the parts of another catalog that a predicate accepts, which lets one catalog be
 * split into root and leaf parts.
 */
using System;
using System.ComponentModel.Composition.Primitives;
using System.Linq;

namespace NationalInstruments.Composition
{
    internal sealed class FilteredCatalog : ComposablePartCatalog
    {
        private IQueryable<ComposablePartDefinition> _partsBacking;
        
        public FilteredCatalog(ComposablePartCatalog catalogToFilter, Func<ComposablePartDefinition, bool> filter)
        {
            if (catalogToFilter == null)
            {
                throw new System.ArgumentNullException("catalogToFilter");
            }
            if (filter == null)
            {
                throw new System.ArgumentNullException("filter");
            }

            // The query is deferred, so the predicate runs again on every enumeration of Parts
            // rather than once here.
            _partsBacking = catalogToFilter.Parts.Where(part => filter(part));
        }

        public override IQueryable<ComposablePartDefinition> Parts
        {
            get { return _partsBacking; }
        }
    }
}
