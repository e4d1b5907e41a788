using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Manager class to instantiate valid proxy types.
    /// </summary>
    [Export(typeof(ControlReferenceProxyManager))]
    public sealed class ControlReferenceProxyManager : IPartImportsSatisfiedNotification
    {
        [Import]
        public ICompositionHost Host { get; set; }

        // Imports the proxy factories
        [ImportMany]
        public IEnumerable<Lazy<IControlReferenceProxyFactory, IControlReferenceProxyFactoryMetadataView>> ProxyFactories
        {
            get;
            set;
        }

        private readonly Dictionary<string, Lazy<IControlReferenceProxyFactory, IControlReferenceProxyFactoryMetadataView>> _factories =
            new Dictionary<string, Lazy<IControlReferenceProxyFactory, IControlReferenceProxyFactoryMetadataView>>();

        /// <summary>
        /// Picks the factory from the control's own proxy identifier, except for a
        /// PanelExecutionWindow, which is keyed by its full type name. Returns null when no factory
        /// matches, after FindProxyFactory has logged the miss.
        /// </summary>
        internal ControlReferenceProxy CreateProxy(DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            // Check explicity for the panel execution window because we don't want to extend a dependency property FrontPanelViewProperties
            // to every control just because of this one edge case. Also there's no way to distinguish this window using DIAdapter so 
            // doing an explicit check is the easiest way to tell if we we have reached a panel window.
            var identifier = control is PanelExecutionWindow
                ? typeof(PanelExecutionWindow).FullName
                : PanelProxyHelper.GetProxyIdentifier(control);

            // Don't allow blank Proxy kinds or we will end up creating the wrong proxy.
            if (string.IsNullOrEmpty(identifier))
            {
                // A blank identifier is reported and no proxy is created.
                Log.ReportError(3031994825u, "No proxy kind associated with control of type " + control.GetType().Name);
                return null;
            }

            var factory = FindProxyFactory(identifier);

            return factory?.CreateProxy(control, owner);
        }

        /// <summary>
        /// Given a control and a string representation of its kind, it returns the associated proxy.
        /// </summary>
        /// <param name="control">The control that references the kind</param>
        /// <param name="owner">The A proxy basically wraps around DependencyObject and,
        //                       through the owner, can perform Dispatcher actions on the appropriate thread.</param>
        /// <param name="proxyKind">String kind of the control.</param>
        /// <returns>A proxy representation of the control, given its kind.</returns>
        public ControlReferenceProxy CreateProxyFromKind(DependencyObject control, FrontPanelRuntimeOwner owner, string proxyKind)
        {
            // Unlike CreateProxy, the caller supplies the kind here, so the control's own
            // identifier is never consulted.
            var factory = FindMatchingProxyFactory(proxyKind);
            if (factory == null)
            {
                Log.ReportError(3673747219u, $"Could not find a proxy factory for proxy kind: {proxyKind}");
            }

            return factory?.Value.CreateProxy(control, owner);
        }

        /// <summary>
        /// Given a proxy kind, it finds the associated proxy factory.
        /// </summary>
        /// <param name="proxyKind">String kind of the proxy.</param>
        /// <returns>The proxy factory asssociated with the proxy kind, if it suceeds; <see langword="null"/>, otherwise.</returns>
        public IControlReferenceProxyFactory FindProxyFactory(string proxyKind)
        {
            var factory = FindMatchingProxyFactory(proxyKind);
            if (factory == null)
            {
                Log.ReportError(715047000u, $"No proxy factory for proxy kind: {proxyKind}");
            }

            return factory?.Value;
        }

        /// <summary>
        /// Returns null for an unknown kind. A null kind makes Dictionary.TryGetValue throw
        /// ArgumentNullException rather than return null.
        /// </summary>
        private Lazy<IControlReferenceProxyFactory, IControlReferenceProxyFactoryMetadataView> FindMatchingProxyFactory(string proxyKind)
        {
            // Lookups take the lock on the dictionary, but the fill in OnImportsSatisfied does not
            // take it, so lookups are only consistent once imports are satisfied.
            lock (_factories)
            {
                _factories.TryGetValue(proxyKind, out var factory);
                return factory;
            }
        }

        /// <summary>
        /// Builds the kind-to-factory map once MEF has set ProxyFactories. Dictionary.Add throws if
        /// two factories export the same ControlProxyKind, so each kind must be exported only once.
        /// The factories stay Lazy and are created only on their first lookup.
        /// </summary>
        public void OnImportsSatisfied()
        {
            foreach (var factory in ProxyFactories)
            {
                _factories.Add(factory.Metadata.ControlProxyKind, factory);
            }
        }
    }
}
