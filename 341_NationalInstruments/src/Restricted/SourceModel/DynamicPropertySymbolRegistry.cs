/*
 * Keeps a shared, composition-exported registry of dynamic property symbols keyed by XML name, and
 * serves them as a symbol factory. A registration strategy built from the host feeds symbols into
 * the registry through AddSymbol. Lookups by name and by namespace both read that same registry.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel
{
   [Foundation.PreserveAttribute(AllMembers = true)]
   [Export(typeof(IDynamicPropertySymbolRegistry)), PartCreationPolicy(CreationPolicy.Shared)]
   [SymbolFactoryForMultipleXmlNamespaces]
   internal sealed class DynamicPropertySymbolRegistry : IDynamicPropertySymbolRegistry, ISymbolFactory
   {
      private readonly GenericRegistry<DynamicPropertySymbol> _registry;

      [ImportingConstructor]
      public DynamicPropertySymbolRegistry(ICompositionHost host)
      {
         var strategy = new SymbolRegistrationStrategy(host, AddSymbol);
         _registry = new GenericRegistry<DynamicPropertySymbol>(strategy);
      }

      private void AddSymbol(XName name, DynamicPropertySymbol symbol)
      {
         _registry.AddValue(name, symbol);
      }

      public bool TryGetSymbol(XName name, out DynamicPropertySymbol symbol)
      {
         return _registry.TryGetValue(name, out symbol);
      }

      #region ISymbolFactory Members

      bool ISymbolFactory.IsFactoryFor(XNamespace xmlNamespace)
      {
         // The factory claims a namespace only when the registry lists it among its namespaces.
         return _registry.Namespaces.Contains(xmlNamespace);
      }

      SerializablePropertySymbol ISymbolFactory.GetSymbol(XName symbolName)
      {
         DynamicPropertySymbol symbol;
         // An unknown name gives null rather than throwing, so callers must check the result.
         if (TryGetSymbol(symbolName, out symbol))
         {
            return symbol;
         }
         return null;
      }
      #endregion
   }
}
