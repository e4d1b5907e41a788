/*
 * Forwards name-control operations on a piece of instance data to one provider, passing along the
 * target supplied at construction. Finding the provider is the core: a provider registered under
 * the data's ProviderIdentifier is used first, then a provider already mapped to the data's UDR
 * namespace, and only then a lazy provider whose metadata lists that namespace. A lazy provider
 * found this way is created and cached under the namespace, so later requests skip the scan. With
 * no provider, each operation does nothing or returns null, false or an empty result instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Controls
{
    [CLSCompliant(false)]
    public sealed class NameControlProviderProxy :
        INameControlProviderProxy
    {
        private readonly INameControlTarget _target;
        /// <summary>
        /// Maps a UDR namespace to its provider. The eager constructor fills it for every
        /// namespace, and lazy lookups add to it as they succeed. If two providers list the same
        /// namespace, the one enumerated last wins.
        /// </summary>
        private readonly IDictionary<string, INameControlProvider> _providers = new Dictionary<string, INameControlProvider>();
        /// <summary>
        /// Kept in export order, so the first match for a namespace is the only one ever created
        /// for it.
        /// </summary>
        private readonly IList<Lazy<INameControlProvider, INameControlProviderMetadata>> _lazyProviders = new List<Lazy<INameControlProvider, INameControlProviderMetadata>>();
        /// <summary>
        /// Exposed as-is by SupportedUdrNamespaces. Each provider's list is appended without
        /// checking, so a namespace shared by two providers appears twice.
        /// </summary>
        private readonly IList<string> _supportedUdrNamespaces = new List<string>();
        /// <summary>
        /// Checked before any namespace lookup, so a registered provider overrides namespace-based
        /// routing for data that names its identifier.
        /// </summary>
        private readonly IDictionary<string, INameControlProvider> _registeredProviders = new Dictionary<string, INameControlProvider>();

        public NameControlProviderProxy(INameControlTarget target, IEnumerable<INameControlProvider> providers)
        {
            foreach (INameControlProvider provider in providers)
            {
                _supportedUdrNamespaces.AddRange(provider.SupportedUdrNamespaces);
                foreach (string udrNamespace in provider.SupportedUdrNamespaces)
                {
                    _providers[udrNamespace] = provider;
                }
            }
            _target = target;
        }

        public NameControlProviderProxy(INameControlTarget target, IEnumerable<Lazy<INameControlProvider, INameControlProviderMetadata>> lazyProviders)
        {
            foreach (Lazy<INameControlProvider, INameControlProviderMetadata> lazyProvider in lazyProviders)
            {
                // Only the metadata is read, so no provider is instantiated while the proxy is
                // built.
                _supportedUdrNamespaces.AddRange(lazyProvider.Metadata.UdrNamespace.ToSafeEnumerable());
                _lazyProviders.Add(lazyProvider);
            }
            _target = target;
        }

        /// <summary>
        /// Creates a proxy over the name control providers the composition host exports (created when a request
        /// first needs them).
        /// </summary>
        public NameControlProviderProxy(INameControlTarget target, ICompositionHost host)
            : this(target, host?.GetExports<INameControlProvider, INameControlProviderMetadata>() ?? Enumerable.Empty<Lazy<INameControlProvider, INameControlProviderMetadata>>())
        {
        }

        /// <summary>
        /// Registers a provider under an identifier; it takes over from an earlier one of that identifier and serves
        /// the instance data whose <see cref="InstanceDataDictionary.ProviderIdentifier"/> names it.
        /// </summary>
        public void RegisterProvider(string identifier, INameControlProvider provider)
        {
            // A null identifier or provider is ignored, so registration never throws and cannot be
            // used to clear an entry.
            if (identifier != null && provider != null)
            {
                _registeredProviders[identifier] = provider;
            }
        }

        /// <summary>
        /// Gets the provider registered under an identifier.
        /// </summary>
        public bool TryGetProvider(string identifier, out INameControlProvider provider)
        {
            provider = null;
            // The null check is needed because Dictionary.TryGetValue throws on a null key; a null
            // identifier just reports no match.
            return identifier != null && _registeredProviders.TryGetValue(identifier, out provider);
        }

        public string Browse(InstanceDataDictionary instanceData)
        {
            INameControlProvider provider;
            return TryGetProvider(instanceData, out provider) ? provider.Browse(instanceData, _target) : null;
        }

        public string CreateNew(InstanceDataDictionary instanceData)
        {
            INameControlProvider provider;
            return TryGetProvider(instanceData, out provider) ? provider.CreateNew(instanceData, _target) : null;
        }

        public void Refresh(InstanceDataDictionary instanceData)
        {
            INameControlProvider provider;
            if (TryGetProvider(instanceData, out provider))
            {
                provider.Refresh(instanceData, _target);
            }
        }

        public void ValueUpdated(InstanceDataDictionary instanceData, string selectedResource)
        {
            INameControlProvider provider;
            if (TryGetProvider(instanceData, out provider))
            {
                provider.ValueUpdated(instanceData, selectedResource, _target);
            }
        }

        public IEnumerable<string> SupportedUdrNamespaces
        {
            get
            {
                return _supportedUdrNamespaces;
            }
        }

        public bool HaveResourcesChanged(InstanceDataDictionary instanceData)
        {
            INameControlProvider provider;
            return TryGetProvider(instanceData, out provider) && provider.HaveResourcesChanged(instanceData, _target);
        }

        public Task<IEnumerable<IONameControlResource>> GetResourcesAsync(InstanceDataDictionary instanceData)
        {
            INameControlProvider provider;
            // Callers always get a completed task with an empty sequence when no provider serves
            // the data, so they can await it without a null check.
            return TryGetProvider(instanceData, out provider) ? provider.GetResourcesAsync(instanceData, _target) : Task.FromResult<IEnumerable<IONameControlResource>>(Enumerable.Empty<IONameControlResource>());
        }

        public NineGridData GetIcon(InstanceDataDictionary instanceData, string selectedResource, NameControlIconSize iconSize)
        {
            INameControlProvider provider;
            return TryGetProvider(instanceData, out provider) ? provider.GetIcon(instanceData, selectedResource, iconSize, _target) : null;
        }

        private bool TryGetProvider(InstanceDataDictionary instanceData, out INameControlProvider provider)
        {
            // A provider registered for the data's provider identifier serves it first.
            if (TryGetProvider(instanceData?.ProviderIdentifier, out provider))
                return true;

            string udrNamespace = instanceData?.UdrNamespace;
            // Data without a namespace can only be served by a registered provider, which was
            // already tried.
            if (udrNamespace == null)
            {
                provider = null;
                return false;
            }

            // A namespace that was resolved before is answered here without scanning the lazy
            // providers.
            if (_providers.TryGetValue(udrNamespace, out provider))
                return true;
            // The first lazy provider whose metadata UdrNamespace contains the namespace is
            // chosen.
            int index = ListHelper.FindIndex(_lazyProviders, (Lazy<INameControlProvider, INameControlProviderMetadata> p) => p.Metadata.UdrNamespace.Contains(udrNamespace));
            if (index == -1)
            {
                provider = null;
                return false;
            }
            var keyValue = _lazyProviders[index];

            // Reading Value creates the provider on first use. Caching it means the next request
            // for the same namespace, say "X", returns the same instance from the dictionary
            // lookup above.
            provider = keyValue.Value;
            _providers[udrNamespace] = provider;
            return true;
        }
    }
}
