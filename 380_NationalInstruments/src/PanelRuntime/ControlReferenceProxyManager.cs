using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using System.Windows;
using System;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Use to manage the registration of proxy factories and to dispatch proxy creation requests
    /// for specific control types.
    /// </summary>
    [Export(typeof(ControlReferenceProxyManager))]
    public sealed class ControlReferenceProxyManager : IPartImportsSatisfiedNotification
    {
        #region Private Fields

        private const uint TypeMismatchProxyFactory = 3491922360;

        /// <summary>
        /// Keys are either a control type's full name or "full name:identifier". The dictionary
        /// doubles as a lock object and as a lookup cache.
        /// </summary>
        private readonly Dictionary<string, Lazy<IControlReferenceProxyFactory, IControlReferenceProxyFactoryMetadataView>> _factories =
            new Dictionary<string, Lazy<IControlReferenceProxyFactory, IControlReferenceProxyFactoryMetadataView>>();

        #endregion

        #region CompositionHost Import
        /// <summary>
        /// Gets or sets the composition host.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }
        #endregion

        #region ProxyFactories Import
        /// <summary>
        /// Gets or sets the collection of proxy factories.
        /// </summary>
        /// <remarks>The factories that are present when the host is created that
        /// have the ExportControlReferenceProxyFactory custom attribute will be imported into
        /// this collection.</remarks>
        [ImportMany]
        public IEnumerable<Lazy<IControlReferenceProxyFactory, IControlReferenceProxyFactoryMetadataView>> ProxyFactories { get; set; }
        #endregion

        #region ProxyFactories Management

        /// <summary>
        /// Gets the proxy for the specified control type from the collection of registered proxy creators.
        /// </summary>
        /// <param name="control">The control that is being proxied.</param>
        /// <param name="owner">The panel runtime owner.</param>
        /// <returns>The proxy, or <see langword="null">null</see> if the control type is not found within the collection of
        /// control proxy creators.  This would indicate that there was not a proxy creator registered for the type.</returns>
        public ControlReferenceProxy CreateProxy(DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            // GetType is called before any lookup, so a null control throws here.
            var type = control.GetType();
            var proxyIdentifier = PanelProxyHelper.GetProxyIdentifier(control);
            var proxyFactory = FindProxyFactory(type, proxyIdentifier);
            return proxyFactory?.CreateProxy(control, owner);
        }

        /// <summary>
        /// Manually register a proxy factory.
        /// </summary>
        /// <param name="proxyFactoryName">The proxy factory name.</param>
        /// <param name="factory">The factory.</param>
        public void RegisterProxy(string proxyFactoryName, Lazy<IControlReferenceProxyFactory, IControlReferenceProxyFactoryMetadataView> factory)
        {
            lock (_factories)
            {
                // Add throws on a duplicate name, so a factory registered twice, or under a name
                // already imported, fails rather than replacing the old one.
                _factories.Add(proxyFactoryName, factory);
            }
        }

        /// <summary>
        /// Gets the proxy type for a given control's type.
        /// </summary>
        /// <param name="controlType">The exact type of the control that a proxy is needed for.</param>
        /// <returns>The proxy type that should proxy for the given control, <see langword="null">null</see> if no factory exists.</returns>
        /// <remarks>This searches up the inheritance hierarchy until it finds a proxy type for itself or one of its ancestors.</remarks>
        public Type FindProxyType(Type controlType)
        {
            lock (_factories)
            {
                // The lock is held for the whole walk up the type hierarchy, because MatchType
                // reads the dictionary without locking.
                var foundType = controlType.FindClosestTypeMatch(MatchType);
                return foundType?.Value.ProxyType;
            }
        }

        /// <summary>
        /// Gets the proxy factory for a given control's type.
        /// </summary>
        /// <param name="controlType">The exact type of the control that a proxy factory is needed for.</param>
        /// <returns>The proxy factory that should create proxies for the given control, <see langword="null">null</see> if no factory exists.</returns>
        /// <remarks>This searches up the inheritance hierarchy until it finds a proxy type for itself or one of its ancestors.</remarks>
        public IControlReferenceProxyFactory FindProxyFactory(Type controlType)
        {
            lock (_factories)
            {
                var foundType = controlType.FindClosestTypeMatch(MatchType);
                return foundType?.Value;
            }
        }

        /// <summary>
        /// Gets the proxy factory for a given control's type and identifier.
        /// </summary>
        /// <param name="controlType">The exact type of the control that a proxy factory is needed for.</param>
        /// <param name="proxyFactoryName">The proxy factory identifier</param>
        /// <returns>A proxy factory or null if no factory exists.</returns>
        /// <remarks>This searches up the inheritance hierarchy until it finds a proxy type for itself or one of its ancestors.</remarks>
        public IControlReferenceProxyFactory FindProxyFactory(Type controlType, string proxyFactoryName)
        {
            Lazy<IControlReferenceProxyFactory, IControlReferenceProxyFactoryMetadataView> foundType = null;

            if (!string.IsNullOrEmpty(proxyFactoryName))
            {
                // An identifier-qualified factory wins over a plain type match; if none is found
                // anywhere in the hierarchy, lookup falls back to type-only matching.
                foundType = FindClosestTypeMatchWithIdentifier(controlType, proxyFactoryName);
            }

            if (foundType == null)
            {
                // This fallback calls MatchType under the lock, like the other lookups.
                lock (_factories)
                {
                    foundType = controlType.FindClosestTypeMatch(MatchType);
                }
            }

            if (foundType == null)
            {
                // Failure is logged, and the method still returns null instead of throwing.
                Log.ReportError(TypeMismatchProxyFactory, "No proxy factory for control type" + controlType);
            }

            return foundType?.Value;
        }

        private Lazy<IControlReferenceProxyFactory, IControlReferenceProxyFactoryMetadataView> FindClosestTypeMatchWithIdentifier(Type type,
            string identifier)
        {
            Lazy<IControlReferenceProxyFactory, IControlReferenceProxyFactoryMetadataView> result = null;
            lock (_factories)
            {
                // The walk goes from the exact type up through its base types and stops at the
                // first one with a factory for this identifier.
                for (var current = type; current != null; current = current.BaseType)
                {
                    _factories.TryGetValue(current.FullName + ":" + identifier, out result);
                    if (result != null)
                    {
                        // The match is cached under the exact type's key, so later lookups for
                        // that type skip the hierarchy walk.
                        var proxyFactoryString = type.FullName + ":" + identifier;
                        if (!_factories.ContainsKey(proxyFactoryString))
                        {
                            _factories.Add(proxyFactoryString, result);
                        }
                        break;
                    }
                }
            }

            return result;
        }

        private Lazy<IControlReferenceProxyFactory, IControlReferenceProxyFactoryMetadataView> MatchType(Type type)
        {
            _factories.TryGetValue(type.FullName, out var result);
            return result;
        }
        #endregion

        #region IPartImportsSatisfiedNotification Implmentation

        /// <summary>
        /// Registers the imported proxy factories.
        /// </summary>
        public void OnImportsSatisfied()
        {
            foreach (var factory in ProxyFactories)
            {
                // An empty identifier registers under the bare control type name; otherwise under
                // "type:identifier", the same form the identifier lookup builds.
                var id = string.IsNullOrEmpty(factory.Metadata.UniqueIdentifier)
                    ? factory.Metadata.ControlType
                    : factory.Metadata.ControlType + ":" + factory.Metadata.UniqueIdentifier;
                // Add throws on a duplicate key, so two imported factories with the same type and
                // identifier stop registration.
                _factories.Add(id, factory);
            }
        }

        #endregion
    }
}
