/*
 * Stores dynamic property symbols keyed by their XName and serves them both directly through
 * TryGetSymbol and as an ISymbolFactory for XML namespaces. The constructor gives AddSymbol to a
 * SymbolRegistrationStrategy built over the composition host, so symbols reach the GenericRegistry
 * only through that callback. IsFactoryFor answers from the namespaces the registry has collected.
 * GetSymbol wraps TryGetSymbol. The Shared creation policy gives one registry per composition
 * container.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel.Persistence;

using Foundation;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Implementation of IDynamicPropertySymbolRegistry.
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IDynamicPropertySymbolRegistry))]
    [SymbolFactoryForMultipleXmlNamespaces]
    internal sealed class DynamicPropertySymbolRegistry : IDynamicPropertySymbolRegistry, ISymbolFactory
    {
        private readonly GenericRegistry<DynamicPropertySymbol> _registry;

        [ImportingConstructor]
        public DynamicPropertySymbolRegistry(ICompositionHost host)
        {
            // AddSymbol writes into _registry, which is assigned only on the next line, so the
            // strategy must not call the callback while it is being constructed.
            var strategy = new SymbolRegistrationStrategy(host, AddSymbol);
            _registry = new GenericRegistry<DynamicPropertySymbol>(strategy);
        }

        private void AddSymbol(XName name, DynamicPropertySymbol symbol)
        {
            _registry.AddValue(name, symbol);
        }

        /// <summary>
        /// Tries to get the symbol with the specified name.
        /// </summary>
        /// <param name="name">Name of symbol to obtain</param>
        /// <param name="symbol">The requested symbol, if it exists</param>
        /// <returns>True if it exists, false otherwise.</returns>
        public bool TryGetSymbol(XName name, out DynamicPropertySymbol symbol)
        {
            return _registry.TryGetValue(name, out symbol);
        }

        bool ISymbolFactory.IsFactoryFor(XNamespace xmlNamespace)
        {
            return _registry.Namespaces.Contains(xmlNamespace);
        }

        /// <summary>
        /// Returns null rather than throwing when no symbol has this name, so callers must check
        /// the result.
        /// </summary>
        SerializablePropertySymbol ISymbolFactory.GetSymbol(XName symbolName)
        {
            DynamicPropertySymbol symbol;
            if (TryGetSymbol(symbolName, out symbol))
            {
                return symbol;
            }
            return null;
        }
    }
}
