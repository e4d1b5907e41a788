/*
 * Runs one-time setup of the composition exports of TRegistrant, choosing which exports to set up
 * by the XML namespaces each export lists in its metadata. The initializer list is built from the
 * host's exports on first use, with each export wrapped in a DoOnce that resolves it and passes
 * it, with its metadata, to the registration callback. Register runs only the initializers for
 * namespaces it has not handled yet, while RegisterAll runs all of them. A CompositionException is
 * logged and not rethrown, and it stops the remaining initializers in that batch.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    internal sealed class GenericRegistrationStrategy<TRegistrant> : IRegistrationStrategy
    {
        private readonly ICompositionHost _host;
        private readonly Action<TRegistrant, IRegistrantCapabilities> _initialRegistrationAction;
        /// <summary>
        /// Built lazily on first access. The DoOnce in each tuple means an export that lists
        /// several namespaces is set up only once, whichever path reaches it first.
        /// </summary>
        private readonly Lazy<List<Tuple<DoOnce, IRegistrantCapabilities>>> _registrantInitializers;
        /// <summary>
        /// Holds the namespaces Register has already processed. It is checked before the matching
        /// initializers run and updated after they run.
        /// </summary>
        private readonly HashSet<XNamespace> _initializedNamespaces = new HashSet<XNamespace>();

        public GenericRegistrationStrategy(ICompositionHost host, Action<TRegistrant, IRegistrantCapabilities> initialRegistrationAction)
        {
            _host = host;
            _initialRegistrationAction = initialRegistrationAction;
            _registrantInitializers = new Lazy<List<Tuple<DoOnce, IRegistrantCapabilities>>>(CreateRegistrantInitializers);
            // Computed eagerly, unlike the initializer list: the distinct namespaces across every
            // export's metadata. It queries the host separately from CreateRegistrantInitializers.
            Namespaces = ExtractNamespacesFromMetadata().ToList();
        }

        private List<Tuple<DoOnce, IRegistrantCapabilities>> CreateRegistrantInitializers()
        {
            return _host.GetExports<TRegistrant, IRegistrantCapabilities>()
                .Select(x => Tuple.Create(new DoOnce(() => InitializeRegistrant(x)), x.Metadata))
                .ToList();
        }

        private void InitializeRegistrant(Lazy<TRegistrant, IRegistrantCapabilities> lazy)
        {
            var registrant = lazy.Value;
            // Reading lazy.Value creates the export even when the callback is null.
            _initialRegistrationAction?.Invoke(registrant, lazy.Metadata);
        }

        private IEnumerable<XNamespace> ExtractNamespacesFromMetadata()
        {
            return _host.GetExports<TRegistrant, IRegistrantCapabilities>()
                .SelectMany(x => x.Metadata.AssociatedNamespaces)
                .Distinct()
                .Select(XNamespace.Get);
        }

        public void Register(XName name1, XName name2)
        {
            InitializeRegistrantsFor(name1);
            InitializeRegistrantsFor(name2);
        }

        private void InitializeRegistrantsFor(XName name)
        {
            // The degenerate name never triggers initializers. Otherwise each namespace is
            // processed once: for Register(a:X, a:Y), the first name runs the initializers for
            // namespace "a", and the second finds "a" already in the set.
            if (!name.Equals(GenericRegistry.DegenerateName)
            && !_initializedNamespaces.Contains(name.Namespace))
            {
                InitializeRegistrants(GetMatchingInitializers(name));
                // This runs even after InitializeRegistrants caught and logged a
                // CompositionException, so a namespace whose initializers failed is not retried
                // here.
                _initializedNamespaces.Add(name.Namespace);
            }
        }

        public void RegisterAll()
        {
            InitializeRegistrants(_registrantInitializers.Value);
        }

        private void InitializeRegistrants(IEnumerable<Tuple<DoOnce, IRegistrantCapabilities>> initializers)
        {
            try
            {
                foreach (var initializer in initializers)
                {
                    initializer.Item1.DoIt();
                }
            }
            catch (CompositionException ex)
            {
                // Only the first root cause is reported.
                var exception = ex.GetRootCauses().First();

                Log.ReportError(696371473u, exception, exception.Message);
            }
        }

        private IEnumerable<Tuple<DoOnce, IRegistrantCapabilities>> GetMatchingInitializers(XName name)
        {
            return _registrantInitializers.Value.Where(x => IsRegistrantForNamespace(name.NamespaceName, x.Item2));
        }

        private bool IsRegistrantForNamespace(string keyNamespace, IRegistrantCapabilities builderCapabilities)
        {
            // The match is an exact comparison against the namespace string, not the XNamespace.
            return builderCapabilities.AssociatedNamespaces.Contains(keyNamespace);
        }

        public IEnumerable<XNamespace> Namespaces { get; }
    }
}
