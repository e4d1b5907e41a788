using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Dfir.Transforms;
using DR = NationalInstruments.DataTypes.DataRepresentation;
using G = NationalInstruments.DataTypes.ValriTor;
using O = NationalInstruments.Dfir.PropertyItemOptions;
using Opty = NationalInstruments.Dfir.PropertyItemOptions;
namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Base class for a UDR property node type helper.
    /// </summary>
    public abstract class UdrPropertyNodeTypeHelper : IPropertyNodeTypeHelper
    {
        /// <summary>
        /// Creates a new instance of UDRPropertyNodeTypeHelper for a UDR class type.
        /// </summary>
        /// <param name="udrType">Udr class type</param>
        /// <exception cref="InvalidOperationException">
        /// Thrown if the UDR class type does not have refnum attributes
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// Thrown if the UDR class type does not have UDR class attributes
        /// </exception>
        protected UdrPropertyNodeTypeHelper(ValriTor udrType)
        {
            // The refnum check runs first, so a type lacking both checks reports the refnum
            // message.
            if (!udrType.HasRefnumAttribute())
            {
                throw new InvalidOperationException("Type must have refnum attribute.");
            }
            if (!udrType.HasRefnumUdrNamespaceAndClassAttributes())
            {
                throw new InvalidOperationException("Type must have UdrNamespace and UdrClass attributes.");
            }
            _udrType = udrType;
            // Helpers include the filter in the right rail by default; AssociateWithClass later
            // replaces this with the class's own setting.
            IncludeFilterInRightRail = true;
        }
  
        #region IPropertyNodeTypeHelper Functions

        /// <summary>
        /// Given an identifier, create and return a new filter.
        /// </summary>
        /// <param name="identifier">Filter identifier.</param>
        /// <returns>Filter.</returns>
        public abstract IPropertyNodeFilter CreateFilter(string identifier);

        /// <summary>
        /// Determines if the helper can provide the targeted set for a given type.
        /// </summary>
        /// <param name="type">ValriTor that should be checked.</param>
        /// <remarks>
        /// The type will be based on the refnum and the UdrMetadata attribute of the type. 
        /// If the prototype type is useful to initialize the namespace and class, getting that type from the 
        /// original FieldUnion and ParameterDataDefinition and making it the 
        /// prototype is useful.
        /// </remarks>
        public virtual bool HandlesType(ValriTor type)
        {
            // Check to see if the type handled by this helper
            return type.IsOfUdrClass(_udrType);
        }

        /// <summary>
        /// Boolean indicating whether the user filter bar should be based to the Property Node
        /// </summary>
        public bool IncludeFilterInRightRail { get; set; }

        /// <summary>
        /// Adds filter to collection of available filters.
        /// </summary>
        /// <param name="filter">Class based filter.</param>
        public virtual void AddFilter(UdrPropertyNodeFilter filter)
        {
            _filters.Add(filter);
        }

        /// <summary>
        /// Gets all class based filters.
        /// </summary>
        /// <param name="type">ValriTor that should be checked.</param>
        /// <param name="allFilters">True if all filters are requested. If false only filters that are enabled should be returned.</param>
        /// <returns>Enumeration of filters.</returns>
        public virtual IEnumerable<IPropertyNodeFilter> GetFilters(ValriTor type, bool allFilters)
         {
            // Filters with no preferences key are always enabled; keyed filters count only when
            // their boolean preference is true, and an unset preference counts as false.
            IEnumerable<IPropertyNodeFilter> filters = allFilters
                ? _filters
                : _filters.Where(filter => String.IsNullOrEmpty(filter.PreferencesKey) ||
        PreferencesHelper.GetPreference<bool>((Type)null, filter.PreferencesKey, false));
            // Never returns an empty sequence; with no enabled filters the shared empty filter
            // comes back instead.
            return filters.Any()
                ? filters
                : EnumerableHelper.ToEnumerable<DefaultEmptyPropertyNodeFilter>(DefaultEmptyPropertyNodeFilter.Singleton);
        }

        /// <summary>
        /// Gets or sets the identifier for the default filter.
        /// </summary>
        public virtual string DefaultFilterIdentifier
        {
            get { return _defaultFilterIdentifier; }
            set { _defaultFilterIdentifier = value; }
        }

        /// <summary>
        /// Retrieves the default filter.
        /// </summary>
        /// <param name="type">ValriTor that should be checked.</param>
        /// <returns>
        /// The filter matching the default filter identifier, else the first enabled filter.
        /// </returns>
        public virtual IPropertyNodeFilter GetDefaultFilter(ValriTor type)
        {
            var filters = GetFilters(type, false);
            // GetFilters never returns null, so this branch only matters for overrides.
            if (filters == null)
                return new DefaultPropertyNodeFilter();

            if (!String.IsNullOrEmpty(DefaultFilterIdentifier))
            {
                // If the identifier matches no enabled filter, the first enabled filter is used
                // instead.
                var matchingFilter = filters.FirstOrDefault(f => f.Identifier == DefaultFilterIdentifier);
                if(matchingFilter != null)
                    return matchingFilter;
            }

            return filters.FirstOrDefault() ?? new DefaultPropertyNodeFilter();
        }

        #endregion




        #region Members
        /// <summary>
        /// List of class based filters.
        /// </summary>
        private readonly List<UdrPropertyNodeFilter> _filters = new List<UdrPropertyNodeFilter>();

        /// <summary>
        /// Filter backing store.
        /// </summary>
        private string _defaultFilterIdentifier;
        /// <summary>Udr Type.</summary>
        private readonly ValriTor _udrType;

        /// <summary>
        /// Whether this helper has been initialized.
        /// </summary>
        private bool _initialized;
        #endregion
        /// <summary>
        /// Associate the type helper with a class.
        /// </summary>
        /// <remarks>
        /// This is used by the .Net and Native UDR edit decomposer
        /// to map filters on this class instance to UDR properties.
        /// </remarks>
        /// <param name="udrClass">The class.</param>
        /// <param name="typeAssetProvider">The type asset provider.</param>
        internal void AssociateWithClass(UdrClass udrClass, ITypeAssetProvider typeAssetProvider)
        {
            // Only the first call does any work; later calls with another class are ignored.
            if (_initialized)
                return;
            _initialized = true;
            Dictionary<string, UdrPropertyNodeFilter> filterNamesToFilters = new Dictionary<string, UdrPropertyNodeFilter>();
            // Filters and properties are collected from the class and its ancestors, so a name
            // defined at several levels merges into a single filter.
            var hierarchy = udrClass.SelfAndAncestorClasses.ToList();
            foreach (var filter in hierarchy.SelectMany(c => c.Filters))
            {
                var filterName = filter.UdrIdentifier;
                
                bool newFilter = false;
                UdrPropertyNodeFilter classFilter;
                // The dictionary is keyed by the filter's Identifier at the end of the loop, so
                // later lookups here assume it equals the UdrIdentifier passed to CreateFilter.
                if (!filterNamesToFilters.TryGetValue(filterName, out classFilter))
                {
                    classFilter = CreateFilter(filterName) as UdrPropertyNodeFilter;
                    newFilter = true;
                }

                if (classFilter == null)
                {
                    // If CreateFilter gives back something that is not a UdrPropertyNodeFilter,
                    // all remaining filters are skipped, not only this one.
                    break;
                }

                if (newFilter)
                {
                    // Options, IncludeAllProperties, PreferencesKey and sorting come only from the
                    // first definition seen with a given name.
                    classFilter.Options = filter.Options;
                    classFilter.IncludeAllProperties = filter.IncludeAllProperties;
                    classFilter.PreferencesKey = filter.PreferencesKey;

                    if (udrClass.SortProperties)
                        classFilter.EnableSortingByLongDisplayName(typeAssetProvider, StringComparer.Ordinal);
                }

                if (!String.IsNullOrEmpty(filter.PreferencesKey))
                {
                    if (classFilter.PreferenceFilterBuckets == null)
                        classFilter.AddPreferencesFilterBuckets(new UdrPreferenceFilterBuckets());

                    // The bucket lists properties only from the class that owns this filter
                    // definition, not from the whole hierarchy.
                    var properties = from p in filter.OwningClass.Properties where p.Filters.Contains(filterName) select p.UdrIdentifier;
                    classFilter.PreferenceFilterBuckets.AddPreferenceFilterBucket(filter.PreferencesKey, properties);
                }

                var activeItem = filter.ActiveItem;
                // The first definition that has an active item fixes the sub-item kind and default
                // string for this name.
                if (classFilter.SubItemKind == null && activeItem != null)
                {
                    classFilter.SubItemKind = new UdrPropertyNodeSubItemKind(activeItem);
                    // All maps to an empty string and Wired maps to null; any other value is kept
                    // as it is.
                    classFilter.DefaultSubItemString = filter.DefaultSubItemString == UdrFilter.DefaultSubItemStringStates.All.ToString() ? "" :
                                                      filter.DefaultSubItemString == UdrFilter.DefaultSubItemStringStates.Wired.ToString() ? null : filter.DefaultSubItemString;
                }

                if (newFilter)
                {
                    AddFilter(classFilter);
                    filterNamesToFilters[classFilter.Identifier] = classFilter;
                }
            }

            // A class hierarchy with no filters gets one unnamed read-write filter that includes
            // all properties.
            if (!filterNamesToFilters.Any())
            {
                UdrPropertyNodeFilter allFilter = CreateFilter(String.Empty) as UdrPropertyNodeFilter;
                if (allFilter != null)
                {
                    allFilter.IncludeAllProperties = true;
                    allFilter.Options = O.ReadWrite;
                    AddFilter(allFilter);
                    filterNamesToFilters[allFilter.Identifier] = allFilter;
                    if (udrClass.SortProperties)
                        allFilter.EnableSortingByLongDisplayName(typeAssetProvider, StringComparer.Ordinal);
                }
            }

            var namesToPreferenceBuckets = new Dictionary<string, List<string>>();
            foreach (var property in hierarchy.SelectMany(c => c.Properties))
            {
                foreach (var filter in property.Filters)
                {
                    UdrPropertyNodeFilter udrFilter;
                    if (filterNamesToFilters.TryGetValue(filter, out udrFilter))
                    {
                        udrFilter.AddProperty(property.UdrIdentifier);
                    }
                    else
                    {
                        // A property naming an undefined filter is only asserted on, and its
                        // remaining filters are still processed.
                        Log.Assert(400700674, false, property.UdrIdentifier + " in " + udrClass.Name +
                                                    " has specified to be assoicated with filter '" + filter +
                                                    "', however this filter isn't defined in the class");
                    }
                }

                if (!String.IsNullOrEmpty(property.PreferencesKey))
                {
                    List<string> properties;
                    // Properties sharing a preferences key are gathered into one bucket, in
                    // hierarchy order.
                    if (!namesToPreferenceBuckets.TryGetValue(property.PreferencesKey, out properties))
                    {
                        properties = new List<string>();
                        namesToPreferenceBuckets.Add(property.PreferencesKey, properties);
                    }

                    properties.Add(property.UdrIdentifier);
                }
            }

            // All filters will have to add the properties for each preference bucket
            foreach (var filter in filterNamesToFilters.Values)
            {
                // Every filter gets every property-level bucket, whether or not it lists those
                // properties itself.
                foreach (var namePropertyPair in namesToPreferenceBuckets)
                {
                    if (filter.PreferenceFilterBuckets == null)
                        filter.AddPreferencesFilterBuckets(new UdrPreferenceFilterBuckets());

                    filter.PreferenceFilterBuckets.AddPreferenceFilterBucket(namePropertyPair.Key, namePropertyPair.Value);
                }
            }

            // The closest class in the hierarchy that has a non-null default filter identifier
            // wins.
            DefaultFilterIdentifier = hierarchy.Select(c => c.DefaultFilterIdentifier).FirstOrDefault(id => id != null);
            // The right-rail setting comes from the class itself, not from its ancestors.
            IncludeFilterInRightRail = udrClass.IncludeFilterInRightRail;
        }
    }

    /// <summary>
    /// Default UDR Property node typehelper.
    /// </summary>
    /// <remarks>
    /// Only meant to be used for unit testing.
    /// </remarks>
    internal sealed class DefaultUdrPropertyNodeTypeHelper : UdrPropertyNodeTypeHelper
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="udrType">UDR time of the property node</param>
        public DefaultUdrPropertyNodeTypeHelper(ValriTor udrType)
            : base(udrType)
        {
        }
        /// <summary>
        /// Given an identifier, create and return a new filter.
        /// </summary>
        /// <param name="identifier">Filter identifier.</param>
        /// <returns>Filter.</returns>
        public override IPropertyNodeFilter CreateFilter(string identifier)
        {
            return new UdrPropertyNodeFilter(identifier);
        }
    }
    /// <summary>
    /// UDR All Properties Filter Type
    /// </summary>
    public class UdrAllPropertiesPropertyNodeFilter : UdrPropertyNodeFilter
    {
        /// <summary>
        /// Initializes new instance of UDR all properties filter type
        /// </summary>
        public UdrAllPropertiesPropertyNodeFilter()
            : base("UDR_DefaultAllFilterID")
        {
            // This filter has a fixed identifier and always includes every property.
            IncludeAllProperties = true;
        }
    }
    /// <summary>
    /// Defines an empty filter that is used when no properties are filtered by a filter.
    /// </summary>
    /// <remarks>
    /// This filter should be used only when the helper doesn't provides any filters.
    /// </remarks>
    public sealed class DefaultEmptyPropertyNodeFilter : UdrPropertyNodeFilter
    {
        /// <summary>
        /// The private constructor keeps Singleton as the only instance, and GetFilters returns it
        /// when no filters are enabled.
        /// </summary>
        private DefaultEmptyPropertyNodeFilter()
            : base(String.Empty)
        {
        }

        /// <summary>
        /// Handle how properties on a given instance is filtered.
        /// </summary>
        /// <remarks>
        /// This filter doesn't filter anything, however every property gets the hide and collapse if unwired options.
        /// </remarks>
        /// <param name="instance">Property Node being filtered.</param>
        /// <param name="properties">Properties that are already populated as a defualt value.</param>
        public override void FilterProperties(PropertyNodeInstance instance, PropertyItem[] properties)
        {
            // Flags are OR'd in, so options each property already has are kept.
            for (int i = 0; i < properties.Length; ++i)
                properties[i].Options |= O.HideIfUnwiredCandidate | O.CollapseIfUnwiredCandidate;
        }

        /// <summary>
        /// Singleton.
        /// </summary>
        public static readonly DefaultEmptyPropertyNodeFilter Singleton = new DefaultEmptyPropertyNodeFilter();
    }
}
