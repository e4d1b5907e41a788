/*
 * Registers dynamic property symbols lazily, one XML namespace at a time. At construction, every
 * SymbolsExport export from the composition host is grouped by the namespace name in its metadata.
 * Nothing is instantiated at that point. A later Register call for a name, or RegisterAll, makes a
 * group realize its exports. The group then reflects over their static fields and passes each
 * symbol to the shared registration action under its fully qualified name. A group registers at
 * most once, because it drops its export list after a successful pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Restricted;

namespace NationalInstruments.SourceModel
{
  internal sealed class SymbolRegistrationStrategy : IRegistrationStrategy
  {
    private readonly Action<XName, DynamicPropertySymbol> _registrationAction;
    private readonly Dictionary<XNamespace, RegistrationGroup> _registrationGroups = new Dictionary<XNamespace, RegistrationGroup>();
    #region RegistrationGroup
    private sealed class RegistrationGroup
    {
      private readonly XNamespace _namespace;
      private readonly Action<XName, DynamicPropertySymbol> _registrationAction;
      private IList<Lazy<SymbolsExport>> _symbolsExports = new List<Lazy<SymbolsExport>>();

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
        // A null list marks a group that has already registered, so repeated Register or
        // RegisterAll calls do not call the action again for the same symbols.
        if (_symbolsExports == null)
        {
          return;
        }
        RegisterSymbols(_symbolsExports);
        // This runs only if every export registered without throwing. After a namespace mismatch
        // the list is kept, and the next Register call walks all of it again.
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
        // Reading Value is the point where the export object is first created, so unregistered
        // namespaces never construct their exports.
        var symbolsExport = lazySymbolsExport.Value;

        // Both public and non-public static fields count, and so do fields typed as any
        // DynamicPropertySymbol subtype. GetValue ignores the instance argument for static fields.
        var symbols =
          from field in symbolsExport.GetType().GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
          where field.FieldType.IsAssignableTo<DynamicPropertySymbol>()
          let symbol = field.GetValue(symbolsExport) as DynamicPropertySymbol
          select symbol;

        foreach (var symbol in symbols)
        {
          // Symbols enumerated before a mismatching one have already been handed to the
          // registration action when this throws.
          if (_namespace != symbol.FullyQualifiedName.Namespace)
          {
            throw new InvalidExportException("There is a mismatch between the namespace name declared in the export attribute (" +
                                             _namespace + ") and the namespace of the symbol '" + symbol.Name + "' (" +
                                             symbol.FullyQualifiedName.NamespaceName + "). " +
                                             "Make sure every symbol in your export class is in the same namespace.");
          }
          _registrationAction(symbol.FullyQualifiedName, symbol);
        }
      }
    }
    #endregion

    #region Constructor

    public SymbolRegistrationStrategy(ICompositionHost host, Action<XName, DynamicPropertySymbol> registrationAction)
    {
      _registrationAction = registrationAction;

      var exports = host.GetExports<SymbolsExport, ISymbolsExportMetadata>();
      AddExports(exports);
    }

    #endregion

    #region Methods

    public void Register(XName name1, XName name2)
    {
      // Only the namespace of the first name picks the group. A namespace with no exports is
      // silently ignored.
      Register(name1.Namespace);
    }

    private void Register(XNamespace ns)
    {
      if (_registrationGroups.TryGetValue(ns, out var group))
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

    /// <summary>
    /// Lists every namespace seen at construction, whether or not its group has registered yet.
    /// </summary>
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
      // XNamespace.Get returns one shared instance per namespace string, so exports declaring the
      // same namespace name land in the same dictionary entry.
      var xmlns = XNamespace.Get(symbolsExport.Metadata.NamespaceName);

      if (!_registrationGroups.TryGetValue(xmlns, out group))
      {
        group = new RegistrationGroup(xmlns, _registrationAction);
        _registrationGroups[xmlns] = group;
      }

      group.Add(symbolsExport);
    }

    #endregion
  }
}
