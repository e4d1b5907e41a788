using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// This class is for internal use only and subject to change without notice.
    /// A ComponentSymbolTableAggregationService provides an Envoy service that can be bound to envoys and provide the
    /// symbol table aggregation for the envoy.
    /// </summary>
    public sealed class ComponentSymbolTableAggregationService : EnvoyService
    {
        /// <summary>
        /// The name of the symbol injected for the durations of the build (<see cref="ComponentBuildSymbol"/>).
        /// This symbol is always a compiler internal symbol.
        /// </summary>
        public const String ComponentBuildSymbolName = "ComponentBuildSymbolName";

        /// <summary>
        /// The compiler internal <see cref="Symbol"/> injected for the durations of the build. Its symbol name is
        /// <see cref="ComponentBuildSymbolName"/> and its value is the empty string.
        /// By being a compiler internal symbol, it will also be injected into the LVBatch version of the grown
        /// symbol tables.
        /// </summary>
        public static Symbol ComponentBuildSymbol
        {
            get
            {
                // A new instance is built on every read, so callers adding it to a table never
                // share or mutate one cached object.
                return new Symbol(ComponentBuildSymbolName, String.Empty, SymbolType.CompilerInternalSymbol);
            }
        }

        /// <summary>
        /// Raised when the symbol table aggregation has changed.
        /// </summary>
        public event EventHandler<SymbolChangedEventArgs> SymbolChanged;

        /// <summary>
        /// Guards access to the remembered symbol table providers.
        /// </summary>
        private readonly ReaderWriterLockSlim _rememberedSymbolTableProvidersLock = new ReaderWriterLockSlim();

        /// <inheritdoc/>
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            // The base attach must run first so AssociatedEnvoy is set before FindSymbolProviders
            // and the event subscription read it.
            base.OnAttached(associatedEnvoy);

            // if there is already a symbol table provider hierarchy at the time we're attached, find it now.
            // this invalidates whatever symbol table we may have had.
            FindSymbolProviders();

            // watch the envoy hierarchy so we can find symbol tables if the hierarchy is changed later.
            AssociatedEnvoy.SelfOrAncestorReparented += OnHierarchyChange;
        }

        /// <inheritdoc/>
        [SuppressMessage(
            "Microsoft.Security",
            "CA2131:SecurityTransparentCodeShouldNotReferenceNonpublicSecurityCriticalMembers",
            Justification = "Event handler needs to be removed, otherwise it will effect the code behind too.")]
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            // Unsubscribing before forgetting keeps a reparent event from rediscovering providers
            // while the service is being detached.
            AssociatedEnvoy.SelfOrAncestorReparented -= OnHierarchyChange;
            ForgetSymbolProviders();
            base.OnDetach(associatedEnvoy);
        }

        /// <summary>
        /// Compute the symbol table for an envoy to compile. The associated component envoy gets the component
        /// symbol table; any other envoy gets the member symbol table.
        /// </summary>
        /// <param name="envoyToCompile">The <see cref="Envoy"/> to compile.</param>
        /// <returns>A compute symbol table for the component that the envoy is within</returns>
        public IReadOnlySymbolTable ComputeSymbolTable(Envoy envoyToCompile)
        {
            // Only the component envoy itself sees the component level's own table; every other
            // envoy sees what each level exposes to its children.
            return ReferenceEquals(envoyToCompile, AssociatedEnvoy) ? ComputeComponentSymbolTable(false) : ComputeMemberSymbolTable();
        }

        /// <summary>
        /// Compute the symbol table for a <see cref="ICompile"/> that is not a component envoy.
        /// The only expected compiles are lvpropxarg, valueprop, subscripter envoys
        /// </summary>
        /// <returns>A compute symbol table for the component that the envoy is within</returns>
        public IReadOnlySymbolTable ComputeMemberSymbolTable()
        {
            // Snapshot the providers under the read lock, then aggregate outside it so no provider
            // work runs while the lock is held.
            var symbolTableTuples = new List<Tuple<SymbolTableProviderLevel, IReadOnlySymbolTable>>();
            _rememberedSymbolTableProvidersLock.EnterReadLock();
            try
            {
                // Throws if providers were never found or were forgotten, because the remembered
                // list is null then.
                foreach (var provider in _rememberedSymbolTableProviders)
                {
                    var symbolTableTuple = new Tuple<SymbolTableProviderLevel, IReadOnlySymbolTable>(provider.Level, provider.SymbolTableForChildren);
                    symbolTableTuples.Add(symbolTableTuple);
                }
            }
            finally
            {
                _rememberedSymbolTableProvidersLock.ExitReadLock();
            }
            return ConvertTuplesIntoSymbolTable(symbolTableTuples);
        }

        /// <summary>
        /// Compute the symbol table for a component envoy.
        /// </summary>
        /// <param name="isForBuild">
        /// Whether this symbol table is for the build process or not. <see cref="ComponentBuildSymbolName"/> is apart
        /// of the symbol table when it is for build. For the component level provider, the symbol table of the
        /// component itself is used; for the other levels, the symbol table for their children is used.
        /// </param>
        public IReadOnlySymbolTable ComputeComponentSymbolTable(bool isForBuild)
        {
            var symbolTableTuples = new List<Tuple<SymbolTableProviderLevel, IReadOnlySymbolTable>>();
            _rememberedSymbolTableProvidersLock.EnterReadLock();
            try
            {
                foreach (var provider in _rememberedSymbolTableProviders)
                {
                    Tuple<SymbolTableProviderLevel, IReadOnlySymbolTable> symbolTableTuple;
                    // The component level contributes its own table here rather than the table for
                    // children used by the member path.
                    if (provider.Level == SymbolTableProviderLevel.Component)
                    {
                        symbolTableTuple = new Tuple<SymbolTableProviderLevel, IReadOnlySymbolTable>(provider.Level, provider.SymbolTableForAssociatedEnvoy);
                    }
                    else
                    {
                        symbolTableTuple = new Tuple<SymbolTableProviderLevel, IReadOnlySymbolTable>(provider.Level, provider.SymbolTableForChildren);
                    }
                    
                    symbolTableTuples.Add(symbolTableTuple);
                }
            }
            finally
            {
                _rememberedSymbolTableProvidersLock.ExitReadLock();
            }
            var aggregateSymbolTable = ConvertTuplesIntoSymbolTable(symbolTableTuples);
            
            if (isForBuild)
            {
                // Added after aggregation, so when a provider already defines a symbol of this
                // name, Add is handed a duplicate name.
                aggregateSymbolTable.Add(ComponentBuildSymbol);
            }

            return aggregateSymbolTable;
        }

        private static SymbolTable ConvertTuplesIntoSymbolTable(List<Tuple<SymbolTableProviderLevel, IReadOnlySymbolTable>> symbolTableTuples)
        {
            // Sorts levels in descending order; since the first symbol added under a name wins,
            // higher levels take precedence. With levels 1, 3 and 2 the order becomes 3, 2, 1.
            symbolTableTuples.Sort((x, y) => -1*x.Item1.CompareTo(y.Item1));
            var seenLevels = new HashSet<SymbolTableProviderLevel>();
            var symbolTable = SymbolTable.Create();
            foreach (var symbolTableTuple in symbolTableTuples)
            {
                // Each level may appear once; a second provider at the same level would make
                // precedence ambiguous, so this throws instead.
                if (seenLevels.Contains(symbolTableTuple.Item1))
                {
                    throw new InvalidOperationException("Duplicate symbol provider levels");
                }

                seenLevels.Add(symbolTableTuple.Item1);

                foreach (var symbol in symbolTableTuple.Item2)
                {
                    if (!symbolTable.ContainsSymbol(symbol.Name))
                    {
                        symbolTable.Add(symbol);
                    }
                    // reserved conditional disable symbols override existing symbols in the symbol table if they have the same name
                    else if (symbol.SymbolType == SymbolType.ReservedConditionalDisableSymbol)
                    {
                        // Replaces even a symbol from a higher level, so within its name a
                        // reserved conditional disable symbol from any level overrides the others.
                        symbolTable[symbol.Name] = symbol;
                    }
                }
            }

            return symbolTable;
        }

        private void FindSymbolProviders()
        {
            // Clears old subscriptions first so a provider found again is not subscribed twice.
            ForgetSymbolProviders();
            try
            {
                _rememberedSymbolTableProvidersLock.EnterWriteLock();
                try
                {
                    var symbolTableProviders = new List<ISymbolTableProvider>();
                    // The list is published before it is filled, but the write lock is held for
                    // the whole loop, so readers never see it partly built.
                    _rememberedSymbolTableProviders = symbolTableProviders;

                    // Only provide symbol table providers up to and including the component level one.
                    foreach (var provider in AssociatedEnvoy.QueryInheritedService<ISymbolTableProvider>())
                    {
                        provider.SymbolChanged += OnCompilerSymbolChanged;
                        symbolTableProviders.Add(provider);
                        // Providers are visited from the envoy outward; stopping at the component
                        // level excludes everything above the component.
                        if (provider.Level == SymbolTableProviderLevel.Component)
                        {
                            break;
                        }
                    }
                }
                finally
                {
                    _rememberedSymbolTableProvidersLock.ExitWriteLock();
                }
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // If we get any exceptions, forget about any symbol table providers we just discovered, and rethrow.
                ForgetSymbolProviders();
                // Rethrown after cleanup, so a failed discovery leaves no subscribed providers and
                // a null list.
                throw;
            }
        }

        private void ForgetSymbolProviders()
        {
            // Null before the first discovery and after forgetting, which makes repeated calls
            // harmless.
            if (_rememberedSymbolTableProviders == null)
                return;

            foreach (var symbolTableProvider in _rememberedSymbolTableProviders)
            {
                symbolTableProvider.SymbolChanged -= OnCompilerSymbolChanged;
            }

            // The list field is cleared under the write lock so readers never see it change
            // mid-read.
            _rememberedSymbolTableProvidersLock.EnterWriteLock();
            _rememberedSymbolTableProviders = null;
            _rememberedSymbolTableProvidersLock.ExitWriteLock();
        }

        private IEnumerable<ISymbolTableProvider> _rememberedSymbolTableProviders = null;

        private void OnCompilerSymbolChanged(object sender, SymbolChangedEventArgs compilerSymbolChangedEventArgs)
        {
            if (SymbolChanged != null)
            {
                SymbolChanged(this, compilerSymbolChangedEventArgs);
            }
        }
        private void OnHierarchyChange(object sender, SelfOrAncestorReparentedEventArgs selfOrAncestorReparentedEventArgs)
        {
            // A reparent that carries a cloned envoy is treated as temporary and keeps the current
            // providers.
            if (selfOrAncestorReparentedEventArgs.ClonedEnvoy != null)
            {
                // this is a temp change, don't worry about it.
                // if this gets reparented back to the original owner, we will catch it then.
                return;
            }
            FindSymbolProviders();
        }
    }

    /// <summary>
    /// Factory for Envoy service ComponentSymbolTableAggregationService.
    /// </summary>
    [PreserveAttribute(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(ComponentSymbolTableAggregationService))]
    [BindsToKeyword("ComponentMoC")]
    public sealed class ComponentSymbolTableAggregationServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            return new ComponentSymbolTableAggregationService();
        }
    }
}
