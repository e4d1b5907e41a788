/*
 * Builds, for one UDR type, a list of property node filters from a UdrClass and its ancestors, and
 * answers filter queries against that list. AssociateWithClass runs once. It creates one filter
 * per distinct identifier declared in the ancestors, copies each descriptor's settings, attaches
 * preference buckets and sub-item kinds, and assigns each property to the filters it names. If no
 * filters were declared, it falls back to a single include-all filter. GetFilters then drops
 * filters whose preference is off unless all are requested, and GetDefaultFilter picks the
 * configured identifier or the first visible filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This class is used to convert UDR Filters into GetDefaultFilter & GetFilters calls.
    /// This allows registration of UDR Prop Node behaviors to remain the same on compiled & decompiled VIs.
    /// </summary>
    [Obsolete("2020-07-06: " + nameof(UdrPropertyNodeTypeHelper) + " is obsolete. Use " + nameof(UdrPropertyNodeTypeBehavior) + " instead. (TechDebt: 1080379")]
    public class UdrPropertyNodeTypeHelper : IPropertyNodeTypeHelper, IUdrPropertyNodeFilterFactory
    {
        /// <summary>
        /// Rejects types that lack the refnum attribute or the UdrNamespace and UdrClass attributes
        /// before the type is stored for HandlesType.
        /// </summary>
        protected internal UdrPropertyNodeTypeHelper(ValriTor udrType)
        {
            // presumably this should always be the case because we should have registered UDR classes with this type convert strategy
            if (!RefnumAttributes.HasRefnumAttribute(udrType))
            {
                throw new InvalidOperationException("Type must have refnum attribute.");
            }
            if (!RefnumAttributes.HasRefnumUdrNamespaceAndClassAttributes(udrType))
            {
                throw new InvalidOperationException("Type must have UdrNamespace and UdrClass attributes.");
            }
            _udrType = udrType;
            IncludeFilterInRightRail = true; // by default we'll assume derived classes want to include everything
        }

        public bool HandlesType(ValriTor type) => type.IsOfUdrClass(_udrType);

        public bool IncludeFilterInRightRail { get; set; }

        /// <summary>
        /// Derived helpers can return their own filter subclass. AssociateWithClass uses this
        /// method only for the fallback filter and keeps the result only if it is a
        /// UdrPropertyNodeFilter.
        /// </summary>
        public virtual IPropertyNodeFilter CreateFilter(string identifier)
        {
            return new UdrPropertyNodeFilter(identifier);
        }

        public void AddFilter(UdrPropertyNodeFilter filter)
        {
            _filters.Add(filter);
        }

        public virtual IEnumerable<IPropertyNodeFilter> GetFilters(ValriTor type, bool allFilters)
        {
            // With allFilters false, a filter stays if it has no preference key or its preference
            // reads true. The default is false, so a keyed filter is dropped until its preference
            // is set. The query is lazy and reads the preferences again on each enumeration.
            var filters = allFilters ? _filters : _filters.Where(filter => string.IsNullOrEmpty(filter.PreferencesKey) || PreferencesHelper.Instance.GetPreference(filter.PreferencesKey, false));
            // An empty result becomes a one-item sequence of the shared filter that hides every
            // property. For example, this happens when all filters are keyed to unset preferences,
            // so this implementation never returns an empty sequence.
            return filters.Any() ? filters : EnumerableHelper.ToEnumerable(DefaultEmptyPropertyNodeFilter.Singleton);
        }

        public string DefaultFilterIdentifier { get; set; }

        public IPropertyNodeFilter GetDefaultFilter(ValriTor type)
        {
            // Only visible filters are searched, so a default identifier that names a filter whose
            // preference is off falls through to the first visible filter.
            var filters = GetFilters(type, false);
            if (filters is null)
            {
                return new DefaultPropertyNodeFilter();
            }
            if (!string.IsNullOrEmpty(DefaultFilterIdentifier))
            {
                var filter = filters.FirstOrDefault(f => f.Identifier == DefaultFilterIdentifier);
                if (filter != null)
                {
                    return filter;
                }
            }
            // Example: with filters A and B visible and DefaultFilterIdentifier set to C, A is
            // returned.
            return filters.FirstOrDefault() ?? new DefaultPropertyNodeFilter();
        }

        internal void AssociateWithClass(UdrClass udrClass, ITypeAssetProvider typeAssetProvider, IUdrPropertyNodeFilterFactory filterFactory)
        {
            // Only the first call builds filters, and later calls are ignored whatever class or
            // provider they pass.
            if (_initialized)
                return;

            _initialized = true;

            var addedFilters = new Dictionary<string, UdrPropertyNodeFilter>();
            // The ancestors are materialized because they are enumerated three times below: for
            // filters, for properties and for the default identifier.
            var ancestors = udrClass.CalculateAncestors(false).ToList();
            foreach (var filterDescriptor in ancestors.SelectMany(c => c.Filters))
            {
                var filterName = filterDescriptor.UdrIdentifier;
                var needsToBeAdded = false;
                // Descriptors with the same identifier share one filter. Only the first of them
                // sets its options, include-all flag, preference key and sorting; later ones can
                // still add buckets or a missing sub-item kind.
                if (!addedFilters.TryGetValue(filterName, out var filter))
                {
                    filter = filterFactory.CreateFilter(filterName) as UdrPropertyNodeFilter;
                    needsToBeAdded = true;
                }
                // If the factory returns null or a type other than UdrPropertyNodeFilter, the loop
                // ends and the remaining descriptors are not processed.
                if (filter is null)
                    break;
                if (needsToBeAdded)
                {
                    filter.Options = filterDescriptor.Options;
                    filter.IncludeAllProperties = filterDescriptor.IncludeAllProperties;
                    filter.PreferencesKey = filterDescriptor.PreferencesKey;
                    if (udrClass.SortProperties)
                    {
                        // Long display names are compared ordinally, and the sort then runs on
                        // each FilterPropertiesBase call.
                        filter.EnableSortingByLongDisplayName(typeAssetProvider, StringComparer.Ordinal);
                    }
                }

                // enable "preference filter buckets" for the filter. These buckets are used to
                // handle PropertyItemOptions.Internal for properties that are set as "hidden"
                if (!string.IsNullOrEmpty(filterDescriptor.PreferencesKey))
                {
                    // A filter holds one bucket collection, and each keyed descriptor adds a
                    // bucket or merges into the bucket with the same preference key.
                    if (filter.PreferenceFilterBuckets is null)
                    {
                        filter.AddPreferencesFilterBuckets(new UdrPreferenceFilterBuckets());
                    }

                    // "Properties" is a smaller list of all properties on the class which use this filter (and their names)
                    var properties = filterDescriptor.OwningClass.Properties
                        .Where(p => p.Filters.Contains(filterName))
                        .Select(p => p.UdrIdentifier);

                    // The bucket lists the owning class's properties that name this filter. Those
                    // properties are marked Internal, and are also put in the right rail while the
                    // preference is false.
                    filter.PreferenceFilterBuckets.AddPreferenceFilterBucket(filterDescriptor.PreferencesKey, properties);
                }

                var activeItem = filterDescriptor.ActiveItem;
                // The first descriptor that has an active item sets the sub-item kind and the
                // default string, and later descriptors leave both unchanged.
                if (filter.SubItemKind is null && activeItem != null)
                {
                    filter.SubItemKind = new UdrPropertyNodeSubItemKind(activeItem);
                    // The All state maps to an empty string and Wired maps to null; any other
                    // text, such as a named sub-item, is kept as it is.
                    filter.DefaultSubItemString = filterDescriptor.DefaultSubItemString == UdrFilter.DefaultSubItemStringStates.All.ToString() 
                        ? string.Empty 
                        : filterDescriptor.DefaultSubItemString == UdrFilter.DefaultSubItemStringStates.Wired.ToString() 
                            ? null 
                            : filterDescriptor.DefaultSubItemString;
                }

                // The filter is registered only after setup, keyed by its own Identifier rather
                // than by the descriptor name.
                if (needsToBeAdded)
                {
                    AddFilter(filter);
                    addedFilters[filter.Identifier] = filter;
                }
            }

            // When no filter was declared, one filter comes from this helper's own CreateFilter;
            // it includes every property and shows in the right rail.
            if (!addedFilters.Any())
            {
                if (CreateFilter(string.Empty) is UdrPropertyNodeFilter defaultFilter)
                {
                    defaultFilter.IncludeAllProperties = true;
                    defaultFilter.Options = PropertyItemOptions.InRightRail;
                    AddFilter(defaultFilter);
                    addedFilters[defaultFilter.Identifier] = defaultFilter;
                    if (udrClass.SortProperties)
                    {
                        defaultFilter.EnableSortingByLongDisplayName(typeAssetProvider, StringComparer.Ordinal);
                    }
                }
            }

            var preferencePathLastElementNameMaps = new Dictionary<string, List<string>>();

            // Each property is added by its UdrIdentifier to every filter it names, and
            // FilterPropertiesBase matches that identifier against the last member name of a path.
            foreach (var propertyDescripor in ancestors.SelectMany(c => c.Properties))
            {
                foreach (var filterIdentifier in propertyDescripor.Filters)
                {
                    if (addedFilters.TryGetValue(filterIdentifier, out var filter))
                    {
                        filter.AddProperty(propertyDescripor.UdrIdentifier);
                    }
                    else
                    {
                        // A filter name with no matching filter is reported through an assertion,
                        // and that property joins no filter under that name.
                        Log.Assert(400700674, false, propertyDescripor.UdrIdentifier + " in " + udrClass.Name +
                            " has specified to be assoicated with filter '" + filterIdentifier + "', however this filter isn't defined in the class");
                    }
                }

                // this sets up a mapping for UdrPreferenceFilterBuckets which the filters use to
                // handle properties which have their ShouldShow value set to Private/Develop
                if (!string.IsNullOrEmpty(propertyDescripor.PreferencesKey))
                {
                    // Property identifiers are grouped by preference key across all ancestors; for
                    // example, properties p1 and p2 with key K give K mapped to p1 and p2.
                    if (!preferencePathLastElementNameMaps.TryGetValue(propertyDescripor.PreferencesKey, out var mapping))
                    {
                        mapping = new List<string>();
                        preferencePathLastElementNameMaps.Add(propertyDescripor.PreferencesKey, mapping);
                    }

                    mapping.Add(propertyDescripor.UdrIdentifier);
                }
            }

            // finish up the mapping for UdrPreferenceFilterBuckets
            foreach (var filter in addedFilters.Values)
            {
                // Every filter, including the fallback, receives every preference group, and each
                // group merges into an existing bucket with the same key.
                foreach (var item in preferencePathLastElementNameMaps)
                {
                    if (filter.PreferenceFilterBuckets is null)
                    {
                        filter.AddPreferencesFilterBuckets(new UdrPreferenceFilterBuckets());
                    }

                    // if we support blob loc in udrs, this becomes an ambiguous scenario.
                    // would need to do something to disambiguate them.
                    filter.PreferenceFilterBuckets.AddPreferenceFilterBucket(item.Key, item.Value);
                }
            }

            // The first non-null default identifier in ancestor order is used.
            DefaultFilterIdentifier = ancestors.Select(c => c.DefaultFilterIdentifier).Where(id => id != null).FirstOrDefault();

            // This replaces the constructor's value of true with the class's own setting.
            IncludeFilterInRightRail = udrClass.IncludeFilterInRightRail;
        }

        /// <summary>
        /// Filters are kept in registration order, which decides what GetFilters returns first and
        /// which filter GetDefaultFilter falls back to.
        /// </summary>
        private readonly List<UdrPropertyNodeFilter> _filters = new List<UdrPropertyNodeFilter>();
        private readonly ValriTor _udrType;
        /// <summary>
        /// Set on the first AssociateWithClass call and never cleared.
        /// </summary>
        private bool _initialized;
    }
}
