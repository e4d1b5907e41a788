using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NationalInstruments.Composition;

namespace NationalInstruments.DynamicProperties
{
    ///<summary>
    /// Base class to assist in associating a service with a given
    /// <see cref="PropertySymbol"/>, and allowing for the importing of
    /// all <see cref="PropertySymbol"/>s and services via MEF.
    ///</summary>
    /// <typeparam name="TService">Service type.</typeparam>
    /// <typeparam name="TFactory">Factory type</typeparam>
    public abstract class PropertySymbolServiceFactory<TService,TFactory> where TFactory : PropertySymbolServiceFactory<TService,TFactory>
    {
        private static string _bindingKeyword;

        /// <summary>
        /// Keyed by the factory's keyword. The flag records that the declaring types have already
        /// been woken, so later reads skip the MEF scan.
        /// </summary>
        private class SymbolServicePairs : List<KeyValuePair<PropertySymbol, TService>>
        {
            public bool AllTypesEnsuredInitialized { get; set; }

            public void Add(PropertySymbol symbol, TService service)
            {
                Add(new KeyValuePair<PropertySymbol, TService>(symbol, service));
            }
        }

        /// <summary>
        /// Static per closed generic type, so each TFactory has its own map and lock. The map holds
        /// only that factory's keyword entry.
        /// </summary>
        private static readonly Dictionary<string, SymbolServicePairs> _serviceMap = new Dictionary<string, SymbolServicePairs>();
        private static readonly object _lock = new object();
        private static readonly Func<Type, bool> _verifyOwningTypeHasExportAttribute = type =>
        {
            var exposeAttributes = type.GetCustomAttributes(typeof(IExposeExportedPropertySymbols), true);
            var factoryTypeName = typeof(TFactory).FullName;
            return exposeAttributes.OfType<IExposeExportedPropertySymbols>()
                .FirstOrDefault(attribute=>attribute.BindingKeyword.Contains(factoryTypeName)) != null;
        };

        /// <summary>
        /// This is how sub-classers are required to instance their service type.
        /// This is implicitly registered with the module view's binder.
        /// </summary>
        /// <param name="symbol">The <see cref="PropertySymbol"/> being registered for.</param>
        /// <param name="metadata">The metadata for the symbol.</param>
        /// <returns>The new service.</returns>
        protected abstract TService CreateService(PropertySymbol symbol,PropertySymbolMetadata metadata);

        /// <summary>
        /// The service is created outside the lock, so CreateService must not depend on holding it.
        /// Registration and attachment happen together under the lock.
        /// </summary>
        internal PropertySymbol CreateAndAttachService(PropertySymbol symbol, Type forType)
        {
            var metadata = symbol.GetMetadata(forType, false);
            var createdService = CreateService(symbol, metadata);
            lock (_lock)
            {
                SymbolServicePairs pairs;
                // A symbol can register before any GetSymbols call. The list is then created with
                // the flag still false, so the next read will still wake all the matching types.
                if (!_serviceMap.TryGetValue(BindingKeyword, out pairs))
                {
                    pairs = new SymbolServicePairs();
                    _serviceMap[BindingKeyword] = pairs;
                }
                VerifyOwningTypeHasExportAttribute(forType);
                pairs.Add(symbol, createdService);
                symbol.AttachService(createdService,forType);
            }

            return symbol;
        }

        /// <summary>
        /// <para>Retrieves all symbols exported by the factory and declared via the 
        /// <see cref="ExportAttribute"/> attribute.</para>
        /// <para>
        /// This calls <see cref="ExposeExportedPropertySymbolsHelpers.AwakenMatchingTypes"/> using the binding 
        /// keyword of the factory type.
        /// </para>
        /// </summary>
        /// <param name="host">Composition host</param>
        /// <returns></returns>
        public static IEnumerable<PropertySymbol> GetSymbols(ICompositionHost host)
        {
            return GetExportedSymbols(host).Select(kvp => kvp.Key);
        }

        /// <summary>
        /// Retrieves all services created by the factory and declared via the <see cref="ExportAttribute"/> attribute.
        /// Services are created for each PropertySymbol.
        /// </summary>
        /// <param name="host">Composition host</param>
        /// <returns></returns>
        public static IEnumerable<TService> GetServices(ICompositionHost host)
        {
            return GetExportedSymbols(host).Select(kvp => kvp.Value);
        }

        private static void VerifyOwningTypeHasExportAttribute(Type forType)
        {
        }

        private static IEnumerable<KeyValuePair<PropertySymbol,TService>> GetExportedSymbols(ICompositionHost host)
        {
            lock (_lock)
            {
                SymbolServicePairs pairs;
                // The lock is held while AwakenMatchingTypes runs static constructors, which reach
                // CreateAndAttachService. This works because Monitor lets the same thread enter
                // the lock again.
                if (!_serviceMap.TryGetValue(BindingKeyword, out pairs) || pairs == null)
                {
                    ExposeExportedPropertySymbolsHelpers.AwakenMatchingTypes(host, BindingKeyword);
                    // Static constructors run during the wake may have created the entry, so the
                    // lookup is repeated before an empty list is made.
                    if (_serviceMap.TryGetValue(BindingKeyword, out pairs))
                    {
                        pairs.AllTypesEnsuredInitialized = true;
                        // A copy is returned, so a caller enumerating it lazily is not affected
                        // by another thread registering.
                        return pairs.ToList();
                    }
                    pairs = new SymbolServicePairs {AllTypesEnsuredInitialized = true};
                    _serviceMap[BindingKeyword] = pairs;
                    return pairs.ToList();
                }
                else if (!pairs.AllTypesEnsuredInitialized)
                {
                    ExposeExportedPropertySymbolsHelpers.AwakenMatchingTypes(host, BindingKeyword);
                    pairs.AllTypesEnsuredInitialized = true;
                    return pairs.ToList();
                }
                Verifier.VerifyValueIsNotNull(pairs, "Pairs should never be null at this point");
                return pairs.ToList();
            }
        }
        /// <summary>
        /// The keyword is the factory's full type name. It must equal the factoryType.FullName that
        /// the attributes put into BindingKeyword, or no types are woken.
        /// </summary>
        private static string BindingKeyword => _bindingKeyword ?? (_bindingKeyword = typeof(TFactory).FullName);
    }
}
