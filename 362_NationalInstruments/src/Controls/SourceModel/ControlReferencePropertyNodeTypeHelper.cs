using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Controls.Design;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.PanelCommon.Common;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    ///     A simple Control reference type helper that filters the available properties to a generic filter.
    /// </summary>
    [ExportTypeServiceProvider(typeof(IPropertyNodeTypeHelper))]
    [RequiredKeyword("ReferenceType")]
    public class ControlReferencePropertyNodeTypeHelper : IPropertyNodeTypeHelper, ITypeServiceProvider
    {
        /// <summary>
        /// Gets and sets all the <see cref="IPropertyNodeFilter"/> for control reference proxies defined.
        /// </summary>
        [ImportMany]
        public IEnumerable<Lazy<IPropertyNodeFilter, IControlReferencePropertyNodeFilterMetadata>> ControlPropertyFilters { get; set; }

        #region IPropertyNodeTypeHelper Implementation

        /// <inheritdoc />
        public IPropertyNodeFilter GetDefaultFilter(ValriTor type)
        {
            // The default filter and the only filter are the same. The result may be null when no
            // exported filter matches.
            return GetApplicableFilter(type);
        }

        /// <inheritdoc />
        public IEnumerable<IPropertyNodeFilter> GetFilters(ValriTor type, bool allFilters)
        {
            // allFilters is ignored. The sequence always holds the single applicable filter, which
            // may be null.
            return GetApplicableFilter(type).ToEnumerable();
        }

        /// <summary>
        /// Gets the applicable filter based on the <see cref="Type"/>
        /// </summary>
        /// <param name="type">The <see cref="ValriTor"/> of the element</param>
        private IPropertyNodeFilter GetApplicableFilter(ValriTor type)
        {
            // Matches by the runtime proxy type's full name, because filters are exported by type
            // name, not by ValriTor.
            Type runtimeType =PFTypes.ValriTorToRuntimeType(type);
            string runtimeProxyTypeName = runtimeType.FullName;
            // Results are cached per full type name, null included, so the base-type walk runs
            // once per proxy type.
            if (!_typeIdentifierToApplicableFilterCache.ContainsKey(runtimeProxyTypeName))
            {
                IPropertyNodeFilter applicableFilter = null;

                Type currentProxyType = runtimeType;
                // Walks from the exact proxy type up through its base classes, so the most derived
                // type that has an exported filter wins. For example, a subclass with no filter of
                // its own falls back to the ControlReferenceProxy filter.
                while (applicableFilter == null && currentProxyType != null) // end early when we get to object
                {
                    // When several exports name the same type, the first in import order is used.
                    applicableFilter = ControlPropertyFilters.FirstOrDefault(propertyFilter =>
                        propertyFilter.Metadata.SupportedProxyTypeName.Equals(currentProxyType.FullName))?.Value;

                    currentProxyType = currentProxyType.BaseType;
                }

                // TryAdd leaves the first stored result in place if another thread cached the same
                // key concurrently.
                _typeIdentifierToApplicableFilterCache.TryAdd(runtimeProxyTypeName, applicableFilter);
            }

            return _typeIdentifierToApplicableFilterCache[runtimeProxyTypeName];
        }
        #endregion

        /// <inheritdoc />
        public bool HandlesType(ValriTor type)
        {
            return type.IsControlReference();
        }

        /// <inheritdoc />
        public QueryResult<T> QueryService<T>(ValriTor type) where T : class
        {
            // Serves only IPropertyNodeTypeHelper, and only for control reference types. Any other
            // request gets an empty result.
            if (type.IsControlReference() && typeof(T) == typeof(IPropertyNodeTypeHelper))
            {
                return new QueryResult<T>(this as T);
            }
            return new QueryResult<T>();
        }

        private readonly ConcurrentDictionary<string, IPropertyNodeFilter> _typeIdentifierToApplicableFilterCache
             = new ConcurrentDictionary<string, IPropertyNodeFilter>();
    }
}
