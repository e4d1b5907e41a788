using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.SourceModel
    {
    /// <summary>
    /// Provides behavior particular to performing type filtering on EventPropertyNodes
    /// </summary>
    [Export(typeof(IPropertyNodeTypeHelper))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class EventPropertyNodeTypeHelper : IPropertyNodeTypeHelper
        {
        #region Registration

        /// <summary>
        /// Shared by every node through the MEF shared part, so all access is taken under a lock on
        /// this dictionary.
        /// </summary>
        private readonly Dictionary<ValriTor, EventPropertyNodeFilter> _eventTypeFilterMap;

        /// <summary>
        /// Register a new event type to the type helper
        /// </summary>
        /// <param name="type">The event data type</param>
        /// <param name="hiddenDataProperties">List of Hidden data properties</param>
        /// <param name="hiddenFilterProperties">List of Hidden filter properties</param>
        public void Register(ValriTor type, string[] hiddenDataProperties, string[] hiddenFilterProperties)
            {
            lock (_eventTypeFilterMap)
                {
                // The first registration for a type wins; later ones with other hidden lists are
                // ignored without error.
                if (!_eventTypeFilterMap.ContainsKey(type))
                    {
                    _eventTypeFilterMap.Add(type, new EventPropertyNodeFilter(hiddenDataProperties, hiddenFilterProperties));
                    }
                }
            }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EventPropertyNodeTypeHelper"/> class.
        /// </summary>
        private EventPropertyNodeTypeHelper()
            {
            _eventTypeFilterMap = new Dictionary<ValriTor, EventPropertyNodeFilter>();

            var defaultHiddenProperties = new[] { "Source", "Type" };
            // The default event data hides the same two fields for both data and filter views, and
            // is present before any registration.
            _eventTypeFilterMap.Add(EventDataTypes.DefaultEventData, new EventPropertyNodeFilter(defaultHiddenProperties, defaultHiddenProperties));
            }

        #endregion

        #region IPropertyNodeTypeHelper Implementation

        /// <summary>
        /// Determines whether or not the provided type is handled by this object.
        /// </summary>
        /// <param name="type">The type to determine support of.</param>
        /// <returns>True if the type is supported; otherwise, false.</returns>
        public bool HandlesType(ValriTor type)
            {
            lock(_eventTypeFilterMap)
                {
                // Dynamic event data is handled without registration, through the dynamic filter
                // below.
                return _eventTypeFilterMap.ContainsKey(type) || EventDataTypes.IsDynamicEventData(type);
                }
            }

        /// <summary>
        /// Gets the equivalent PropertyNodeFilters for the provided type.
        /// </summary>
        /// <param name="type">The type to determine the filters for.</param>
        /// <param name="allFilters">Specifies whether or not to include filters that are not considered
        /// commonly used filters for this type of PropertyNode</param>
        /// <returns>
        /// The filters associated with this type or an empty sequence
        /// if the type is not supported.
        /// </returns>
        public IEnumerable<IPropertyNodeFilter> GetFilters(ValriTor type, bool allFilters)
            {
            EventPropertyNodeFilter filter;

            lock(_eventTypeFilterMap)
                {
                // A registered filter takes priority over the dynamic one for a type that matches
                // both.
                if (_eventTypeFilterMap.TryGetValue(type, out filter))
                    return filter.ToEnumerable<IPropertyNodeFilter>();
                }

            if (EventDataTypes.IsDynamicEventData(type))
                {
                return DynamicEventPropertyNodeFilter.Instance.ToEnumerable<IPropertyNodeFilter>();
                }

            return Enumerable.Empty<IPropertyNodeFilter>();
            }

        /// <summary>
        /// Gets the equivalent default PropertyNodeFilter for the provided type.
        /// </summary>
        /// <param name="type">The type to determine the filter for.</param>
        /// <returns>The filter associated with this type, or a default filter if the type is not supported.</returns>
        public IPropertyNodeFilter GetDefaultFilter(ValriTor type)
            {
            lock (_eventTypeFilterMap)
                {
                // The lock is re-entered by GetFilters on the same thread, which a Monitor lock
                // permits.
                return GetFilters(type, false).FirstOrDefault() ?? new DefaultPropertyNodeFilter();
                }
            }

        #endregion

        #region DynamicEventPropertyNodeFilter

        private sealed class DynamicEventPropertyNodeFilter : PropertyNodeFilter
            {
            /// <summary>
            /// One lazily created instance serves every dynamic event type, since its hidden list
            /// is fixed.
            /// </summary>
            private static readonly Lazy<DynamicEventPropertyNodeFilter> _lazy = new Lazy<DynamicEventPropertyNodeFilter>(() => new DynamicEventPropertyNodeFilter());
            public static DynamicEventPropertyNodeFilter Instance => _lazy.Value;

            private readonly string[] _hiddenProperties = { "Source", "Type" };

            private DynamicEventPropertyNodeFilter() : base(string.Empty) { }

            public override void FilterProperties(PropertyNodeInstance instance, PropertyItem[] properties)
                {
                for (var i = 0; i < properties.Length; i++)
                    {
                    // Only the last path segment is compared, so a nested member with a hidden
                    // name is also hidden.
                    if (_hiddenProperties.Contains(properties[i].Path.Last().MemberName))
                        {
                        // Hidden fields are also made read-only; existing option flags are kept by
                        // the bitwise or.
                        properties[i].Options |= PropertyItemOptions.IsHidden | PropertyItemOptions.IsReadOnly;
                        }
                    }
                }
            }

        #endregion
        }

    /// <summary>
    /// Represents an event PropertyNode filter.
    /// </summary>
    internal sealed class EventPropertyNodeFilter : PropertyNodeFilter
        {
        #region Properties

        private readonly string[] _hiddenProperties;
        private readonly string[] _hiddenFilterProperties;

        internal string[] HiddenProperties => _hiddenProperties;

        internal string[] HiddenFilterProperties => _hiddenFilterProperties;

        #endregion Properties

        /// <summary>
        /// Initializes a new instance of the EventPropertyNodeFilter class.
        /// </summary>
        public EventPropertyNodeFilter(string[] hiddenProperties, string[] hiddenFilterProperties)
            : base(string.Empty)
            {
            // The arrays are stored as given, not copied, and HiddenProperties exposes them as
            // they are.
            _hiddenProperties = hiddenProperties;
            _hiddenFilterProperties = hiddenFilterProperties;
            }

        /// <summary>
        /// Evaluates the items in the provided list filtering out any entries inappropriate for the instance.
        /// </summary>
        /// <param name="instance">The instance to base the filtering on.</param>
        /// <param name="properties">The properties to work against.</param>
        public override void FilterProperties(PropertyNodeInstance instance, PropertyItem[] properties)
            {
            // Nodes whose filter data is this marker use the filter-view hidden list; every other
            // instance uses the data list.
            var hiddenProperties = instance.FilterData == "PropertyFilteringDataForEventNode" ? _hiddenFilterProperties : _hiddenProperties;
            for (int index = 0; index < properties.Length; index++)
                {
                if (hiddenProperties.Contains(properties[index].Path.Last().MemberName))
                    {
                    properties[index].Options |= PropertyItemOptions.IsHidden | PropertyItemOptions.IsReadOnly;
                    }
                }
            }
        }
    }
