using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Build-time service that reports symbols for the native target.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(NativeTargetSymbolTableProviderService))]
    [BindsToKeyword(NativeTargetDefinition.ModelDefinitionTypeLocalName, "")]
    public class NativeTargetSymbolTableProviderServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates the native target symbol table provider service.
        /// </summary>
        /// <returns>A new <see cref="NativeTargetSymbolTableProviderService"/>.</returns>
        protected override EnvoyService CreateService()
        {
            return new NativeTargetSymbolTableProviderService();
        }
    }

    /// <summary>
    /// Provides symbols and values for the native target.
    /// Adds Windows, Win64/Win32 and x86/x86_64 target symbol
    /// </summary>
    public class NativeTargetSymbolTableProviderService : EnvoyService, ISymbolTableProvider
    {
        /// <summary>
        /// Windows target
        /// </summary>
        public const string WindowsTarget = "Windows";
        
        /// <summary>The symbol table to provide.</summary>
        private IReadOnlySymbolTable _symbolTable;

        /// <summary>
        /// Creates a new <see cref="NativeTargetSymbolTableProviderService"/>.
        /// </summary>
        public NativeTargetSymbolTableProviderService()
        {
            // Starts empty so both table properties return a non-null, empty table before attach
            // and after detach.
            _symbolTable = ReadOnlySymbolTable.Empty;
        }

        /// <summary>
        /// Raised when a symbol in this provider changes.  Provider-specific event args will contain
        /// the changed symbol.
        /// </summary>
        /// <remarks>None of the methods in the <c>SymbolTable</c> class will throw this event.</remarks>
        public event System.EventHandler<SymbolChangedEventArgs> SymbolChanged
        {
            // No notifications are ever needed.
            add { }
            // Handlers are discarded. Symbols change only on attach and detach, and no event is
            // raised for either.
            remove { }
        }

        /// <summary>
        /// Gets the level at which the symbols defined in this symbol table provider will be available.
        /// This code always provides symbols on the target level (the level the component build and the target
        /// symbols pane read).
        /// </summary>
        public SymbolTableProviderLevel Level => SymbolTableProviderLevel.Target;

        /// <summary>
        /// Gets the symbol table for children.
        /// </summary>
        public IReadOnlySymbolTable SymbolTableForChildren => _symbolTable;

        /// <summary>
        /// Gets the symbol table for the associated envoy.
        /// </summary>
        public IReadOnlySymbolTable SymbolTableForAssociatedEnvoy => SymbolTableForChildren;

        /// <summary>
        /// Called when the environment service is attached to an envoy.
        /// </summary>
        /// <param name="associatedEnvoy">The associated envoy.</param>
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            // Built locally and published to _symbolTable only after all four symbols are added,
            // so readers never see a partial table.
            var symbolTable = SymbolTable.Create();


            base.OnAttached(associatedEnvoy);
            string symbolCpu, symbolOS, symbolBitness, symbolTarget;
            // This branches on process bitness, not OS bitness. A 32-bit process on 64-bit Windows
            // gets x86 and 32. The OS is Windows in both branches.
            if (System.Environment.Is64BitProcess)
            {
                // on 64-bit Windows
                symbolCpu = "x64";
                symbolOS = "Win";
                symbolBitness = "64";
                // Same value as the WindowsTarget constant, written as a literal.
                symbolTarget = "Windows";
            }
            else
            {
                // on 32-bit Windows
                symbolCpu = "x86";
                symbolOS = "Win";
                symbolBitness = "32";
                symbolTarget = "Windows";
            }

            // All four are reserved symbols of the target. Build code refers to them by these names, for example
            // TARGET_BITNESS is "64" in a 64-bit process.
            symbolTable.Add(new Symbol("CPU", symbolCpu, SymbolType.ReservedConditionalDisableSymbol));
            symbolTable.Add(new Symbol("OS", symbolOS, SymbolType.ReservedConditionalDisableSymbol));
            symbolTable.Add(new Symbol("TARGET_BITNESS", symbolBitness, SymbolType.ReservedConditionalDisableSymbol));
            symbolTable.Add(new Symbol("TARGET_TYPE", symbolTarget, SymbolType.ReservedConditionalDisableSymbol));
            _symbolTable = symbolTable;
        }

        /// <summary>
        /// Called when the environment service is detached from an envoy.
        /// </summary>
        /// <param name="associatedEnvoy">The associated envoy.</param>
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            base.OnDetach(associatedEnvoy);
            // Reset after the base detach so symbols from the previous envoy are not served.
            _symbolTable = ReadOnlySymbolTable.Empty;
        }
    }
}
