/*
 * Groups symbol exports from the composition host by the namespace named in their metadata, and on
 * demand passes each group's DynamicPropertySymbol fields to a caller-supplied action. The
 * constructor only collects the lazy exports, so no export object is created until its namespace
 * is registered. Registration happens either for one name through Register or for every group
 * through RegisterAll. Each group registers at most once, after which further requests for its
 * namespace do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    internal class SymbolRegistrationStrategy : IRegistrationStrategy
    {
        private readonly Action<XName, DynamicPropertySymbol> _registrationAction;
        private readonly Dictionary<XNamespace, RegistrationGroup> _registrationGroups = new Dictionary<XNamespace, RegistrationGroup>();

        public SymbolRegistrationStrategy(ICompositionHost host, Action<XName, DynamicPropertySymbol> registrationAction)
        {
            _registrationAction = registrationAction;

            var symbolsExports = host.GetExports<SymbolsExport, ISymbolsExportMetadata>();
            AddExports(symbolsExports);
        }

        public void Register(XName name1, XName name2)
        {
            // Only the first name's namespace is used; the second argument is ignored, and a
            // namespace with no group is skipped.
            Register(name1.Namespace);
        }

        private void Register(XNamespace ns)
        {
            RegistrationGroup group;

            if (_registrationGroups.TryGetValue(ns, out group))
            {
                group.Register();
            }
        }

        public void RegisterAll()
        {
            foreach (var group in _registrationGroups.Values)
            {
                group.Register();
            }
        }

        public IEnumerable<XNamespace> Namespaces => _registrationGroups.Keys;

        private void AddExports(IEnumerable<Lazy<SymbolsExport, ISymbolsExportMetadata>> symbolsExports)
        {
            foreach (var symbolsExport in symbolsExports)
            {
                AddExport(symbolsExport);
            }
        }

        private void AddExport(Lazy<SymbolsExport, ISymbolsExportMetadata> symbolsExport)
        {
            RegistrationGroup group;

            XNamespace namespaceName = XNamespace.Get(symbolsExport.Metadata.NamespaceName);

            // Exports declaring the same namespace string share one group, so each namespace maps
            // to exactly one group.
            if (!_registrationGroups.TryGetValue(namespaceName, out group))
            {
                group = new RegistrationGroup(namespaceName, _registrationAction);
                _registrationGroups[namespaceName] = group;
            }

            group.Add(symbolsExport);
        }

        /// <summary>
        /// This class is meant to encapsulate the logic for a particular catalog namespace, including all the exports for that namespace and the logic around registering thems.
        /// </summary>
        private class RegistrationGroup
        {
            public RegistrationGroup(XNamespace xnamespace, Action<XName, DynamicPropertySymbol> registrationAction)
            {
                _namespace = xnamespace;
                _registrationAction = registrationAction;
            }

            public void Add(Lazy<SymbolsExport> lazySymbolsExport)
            {
                _symbolsExports.Add(lazySymbolsExport);
            }

            public void Register()
            {
                // A null list marks a finished group; it is cleared only after every symbol
                // registered without throwing, so after a mismatch exception a later call starts
                // again from the first export.
                if (_symbolsExports == null)
                {
                    // We've already been registered, just noop.
                    return;
                }

                RegisterSymbols(_symbolsExports);
                _symbolsExports = null;
            }

            private void RegisterSymbols(IEnumerable<Lazy<SymbolsExport>> lazySymbolsExports)
            {
                foreach (var lazySymbolsExport in lazySymbolsExports)
                {
                    RegisterSymbols(lazySymbolsExport);
                }
            }

            private void RegisterSymbols(Lazy<SymbolsExport> lazySymbolsExport)
            {
                var symbolsExport = lazySymbolsExport.Value;

                // Symbols are found by reflection as static fields, public or not, whose type is
                // assignable to DynamicPropertySymbol; instance fields are not considered, and
                // GetValue ignores the instance argument for static fields.
                var fields = symbolsExport.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
                var symbols = fields.Where(f => f.FieldType.IsAssignableTo<DynamicPropertySymbol>()).Select(f => f.GetValue(symbolsExport) as DynamicPropertySymbol);

                foreach (var symbol in symbols)
                {
                    // Each symbol must be in the group's namespace; symbols earlier in the loop
                    // have already been passed to the action when a mismatch throws.
                    if (_namespace != symbol.FullyQualifiedName.Namespace)
                    {
                        throw new InvalidExportException(String.Format("There is a mismatch between the namespace name declared in the export attribute ({0}) " +
                            "and the namespace of the symbol '{1}' ({2}). ", _namespace, symbol.Name, symbol.FullyQualifiedName.NamespaceName) +
                            "Make sure every symbol in your export class is in the same namespace.");
                    }

                    _registrationAction(symbol.FullyQualifiedName, symbol);
                }
            }

            private readonly XNamespace _namespace;
            private readonly Action<XName, DynamicPropertySymbol> _registrationAction;

            /// <summary>
            /// Holds the pending lazy exports until Register runs, then is set to null.
            /// </summary>
            private IList<Lazy<SymbolsExport>> _symbolsExports = new List<Lazy<SymbolsExport>>();
        }
    }
}
