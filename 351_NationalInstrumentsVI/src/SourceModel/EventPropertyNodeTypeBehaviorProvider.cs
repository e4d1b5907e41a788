using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    #region *** IPropertyNodeTypeBehavior Implementation ***

    /// <summary>
    /// Provides the IPropertyNodeTypeBehavior for event types.
    /// </summary>
    [ExportTypeServiceProvider(typeof(IPropertyNodeTypeBehavior))]
    [RequiredKeyword("Cluster")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class EventPropertyNodeTypeBehaviorProvider : ITypeServiceProvider
    {
        /// <summary>
        /// The composition host. The host is provided after the MEF import is satisfied.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Queries for a type-specific service.
        /// </summary>
        /// <typeparam name="T">The service type to query.</typeparam>
        /// <param name="type">The type to query.</param>
        /// <returns>The queried service.</returns>
        public QueryResult<T> QueryService<T>(ValriTor type) where T : class
        {
            if (typeof(T) == typeof(IPropertyNodeTypeBehavior))
            {
                var eventPropertyNodeTypeHelper = Host.GetSharedExportedValue<EventPropertyNodeTypeBehavior>();
                // The type is served only when it is registered or is dynamic event data.
                // Otherwise an empty result lets other cluster providers answer.
                if (eventPropertyNodeTypeHelper.HandlesType(type))
                {
                    return new QueryResult<T>(eventPropertyNodeTypeHelper as T);
                }
            }
            return default(QueryResult<T>);
        }
    }

    #endregion

    #region *** EventPropertyNodeTypeHelper Implementation (Obsolete) ***

    /// <summary>
    /// Provides the IPropertyNodeTypeHelper for event types.
    /// </summary>
    [Obsolete("2020-07-09: EventPropertyNodeTypeHelperProvider is obsolete. Use EventPropertyNodeTypeBehaviorProvider instead.")]
    [ExportTypeServiceProvider(typeof(IPropertyNodeTypeHelper))]
    [RequiredKeyword("Cluster")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class EventPropertyNodeTypeHelperProvider : ITypeServiceProvider
    {
        /// <summary>
        /// The composition host. The host is provided after the MEF import is satisfied.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Queries for a type-specafic service.
        /// </summary>
        /// <typeparam name="T">The service type to query.</typeparam>
        /// <param name="type">The type to query.</param>
        /// <returns>The queried service.</returns>
        public QueryResult<T> QueryService<T>(ValriTor type) where T : class
        {
            if (typeof(T) == typeof(IPropertyNodeTypeHelper))
            {
                var eventPropertyNodeTypeHelper = Host.GetSharedExportedValue<EventPropertyNodeTypeHelper>();
                if (eventPropertyNodeTypeHelper.HandlesType(type))
                {
                    return new QueryResult<T>(eventPropertyNodeTypeHelper as T);
                }
            }
            return default(QueryResult<T>);
        }
    }

    /// <summary>
    /// Provides extended mechanisms for configuring EventPropertyNode support for particular [cluster] types.
    /// </summary>
    [Obsolete("2020-07-09: EventPropertyNodeTypeHelper is obsolete. Use EventPropertyNodeTypeBehavior instead.")]
    [Export(typeof(EventPropertyNodeTypeHelper))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class EventPropertyNodeTypeHelper : IPropertyNodeTypeHelper
    {
        /// <summary>
        /// Import type helper constructor
        /// </summary>
        protected EventPropertyNodeTypeHelper()
        {
            // The map is seeded so the default event data hides Source and Type for both the data
            // and filter properties before any node registers a type.
            _eventTypeFilterMap = new Dictionary<ValriTor, EventPropertyNodeFilter>
            {
                // Default entry that hides the source and type properties for the DefaultEventData Type. 
                { EventDataTypes.DefaultEventData,
                    new EventPropertyNodeFilter(new[] { "Source", "Type" }, new[] { "Source", "Type" }) },
            };
        }

        /// <summary>
        /// Registers the given event type with the HiddenProperty List formed with the other Event Types
        /// </summary>
        /// <param name="type">The event Type to be registered</param>
        /// <param name="hiddenDataProperties">the hidden properties for the given event type</param>
        /// <param name="hiddenFilterProperties">The Filter Hidden properties.</param>
        public void Register(ValriTor type, string[] hiddenDataProperties, string[] hiddenFilterProperties)
        {
            // The shared map is reached from any node, so every read and write takes the same
            // lock. The first registration for a type is kept and later ones are dropped.
            lock (_eventTypeFilterMap)
            {
                if (_eventTypeFilterMap.ContainsKey(type))
                    return;

                _eventTypeFilterMap.Add(type, new EventPropertyNodeFilter(hiddenDataProperties, hiddenFilterProperties));
            }
        }

        /// <summary>
        /// Gets whether the given type is specifically handled by this class
        /// </summary>
        /// <param name="type">the event type requested</param>
        /// <returns></returns>
        public bool HandlesType(ValriTor type)
        {
            lock (_eventTypeFilterMap)
            {
                // Dynamic event data is handled without registration through the shared dynamic
                // filter.
                return _eventTypeFilterMap.ContainsKey(type)
                    || EventDataTypes.IsDynamicEventData(type);
            }
        }

        /// <summary>
        /// Gets the list of filters.
        /// </summary>
        /// <param name="type">the corresponding type.</param>
        /// <param name="allFilters">allFilters should only be false if we're interested in the default filter.
        /// Because the member is unused here, the result is the same as if this were true.</param>
        /// <returns>the filters corresponding to the type</returns>
        public IEnumerable<IPropertyNodeFilter> GetFilters(ValriTor type, bool allFilters)
        {
            lock (_eventTypeFilterMap)
            {
            EventPropertyNodeFilter filter;
            if (_eventTypeFilterMap.TryGetValue(type, out filter))
                return filter.ToEnumerable();
            }
            // This check runs outside the lock because it does not read the map. Registered
            // entries take precedence over the dynamic filter.
            if (EventDataTypes.IsDynamicEventData(type))
                return DynamicEventPropertyNodeFilter.Instance.ToEnumerable();
            return Enumerable.Empty<IPropertyNodeFilter>();
        }

        /// <summary>
        /// Gets the DefaultFilter.
        /// </summary>
        /// <param name="type">The type to get the default filter for.</param>
        public IPropertyNodeFilter GetDefaultFilter(ValriTor type)
        {
            lock (_eventTypeFilterMap)
            {
                // The lock is re-entrant, so the nested lock in GetFilters is allowed. Types with
                // no filter get a fresh default filter on each call.
                return GetFilters(type, false).FirstOrDefault() ?? new DefaultPropertyNodeFilter();
            }
        }

        #region Member data...

        private readonly Dictionary<ValriTor, EventPropertyNodeFilter> _eventTypeFilterMap;

        /// <summary>
        /// Special filter class to handle dynamic events. We use this to filter out 
        /// the source and type properties for dynamic event types, which have fixed types.
        /// </summary>
        private sealed class DynamicEventPropertyNodeFilter : PropertyNodeFilter
        {
            /// <summary>
            /// Lazily created singleton instance
            /// </summary>
            public static DynamicEventPropertyNodeFilter Instance { get { return _lazy.Value; } }
            private readonly string[] _hiddenProperties = new[] { "Source", "Type" };
            private DynamicEventPropertyNodeFilter(): base(string.Empty) {}

            /// <summary>
            /// Method that hides the appropriate properties
            /// <see cref="PropertyNodeFilter.FilterProperties"/>
            /// </summary>
            /// <param name="instance">
            /// <see cref="PropertyNodeFilter.FilterProperties"/>
            /// </param>
            /// <param name="properties">
            /// <see cref="PropertyNodeFilter.FilterProperties"/>
            /// </param>
            public override void FilterProperties(PropertyNodeInstance instance, PropertyItem[] properties)
            {
                //with the default filter applied remove any items from the set that should be hidden for the current state of the instance
                for (int i = 0; i < properties.Length; ++i)
                {
                    // Only the last member name on each path is matched. Nested fields named
                    // Source or Type are hidden as well.
                    if (_hiddenProperties.Contains(properties[i].Path.Last().MemberName))
                    {
                        // Options are OR-ed in, so flags set earlier by another filter are kept.
                        properties[i].Options |= PropertyItemOptions.Hidden | PropertyItemOptions.Informational;
                    }
                }
            }
            private static readonly Lazy<DynamicEventPropertyNodeFilter> _lazy = new Lazy<DynamicEventPropertyNodeFilter>(() => new DynamicEventPropertyNodeFilter());
        }
        #endregion
    }

    #endregion
}
