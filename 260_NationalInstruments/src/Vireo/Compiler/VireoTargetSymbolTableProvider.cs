using System;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// Initialization for the target symbol table provider service for the Vireo target.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ISymbolTableProvider))]
    [BindsToKeyword("VIAEnvironment")]
    public class VireoTargetSymbolTableProviderServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// <see cref="VireoTargetSymbolTableProviderService"/>
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<VireoTargetSymbolTableProviderService>();
        }
    }

    /// <summary>
    /// Symbol table provider for the Vireo target.
    /// </summary>
    public class VireoTargetSymbolTableProviderService : EnvoyService, ISymbolTableProvider
    {
        /// <summary>
        /// Occurs when a symbol changes
        /// </summary>
        public event EventHandler<SymbolChangedEventArgs> SymbolChanged
        {
            // Subscriptions are discarded because the table never changes, so SymbolChanged is
            // never raised.
            add
            {
                //Do Nothing since we are a constant provider of symbol
            }
            remove
            {
                //Do Nothing since we are a constant provider of symbol
            }
        }

        /// <summary>
        /// Gets the "level" of this provider
        /// </summary>
        public SymbolTableProviderLevel Level
        {
            get { return SymbolTableProviderLevel.Target; }
        }

        /// <summary>
        /// Gets the symbol table for the children of the associated envoy
        /// </summary>
        public IReadOnlySymbolTable SymbolTableForChildren
        {
            get
            {
                // The field is null before attach and after detach. Callers then get the empty
                // table, never null.
                return _symbolTable != null ? _symbolTable.Value : ReadOnlySymbolTable.Empty;
            }
        }

        /// <summary>
        /// Gets the symbol table for the associated envoy
        /// </summary>
        public IReadOnlySymbolTable SymbolTableForAssociatedEnvoy
        {
            get { return SymbolTableForChildren; }
        }

        private Lazy<IReadOnlySymbolTable> _symbolTable;

        /// <summary>
        /// Attaches this service to an envoy
        /// </summary>
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            // Each attach creates a new Lazy, so reattaching builds a fresh table.
            _symbolTable = new Lazy<IReadOnlySymbolTable>(CreateSymbolTable);
        }

        /// <summary>
        /// Detaches this service from an envoy
        /// </summary>
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            // Once detached, SymbolTableForChildren falls back to the empty table.
            _symbolTable = null;
            base.OnDetach(associatedEnvoy);
        }

        private IReadOnlySymbolTable CreateSymbolTable()
        {
            var symbolTable = SymbolTable.Create();
            // Code that queries TARGET_TYPE sees this target as WebServer. This is the only symbol
            // provided. The target defines it, so it is a reserved conditional disable symbol (it overrides a user symbol of that name).
            symbolTable.Add(new Symbol("TARGET_TYPE", "WebServer", SymbolType.ReservedConditionalDisableSymbol));
            return symbolTable;
        }
    }
}
