/*
 * Builds a compiler plugin whose work is handed to injected parts: a reflector factory, a DFIR
 * generator, a transform manager factory, a relevance filter and a fixed runtime type. Source DFIR
 * creation goes in order: create an empty root, build a reflector, run the prebuild transform with
 * it, set the runtime type, then generate the graph content. The finished root is then given to
 * the transform manager factory. Dirtying checks drop load-related transactions and then ask the
 * filter whether any item left is relevant. When a build spec filter is set, the per-build-spec
 * dirtying function filters the transactions once and caches one answer for each compile
 * specification.
 */
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace NationalInstruments.MetaDiagram.Compiler
{
    /// <summary>
    /// A Moc plugin which delegates the responsibilities of it's MocPlugin interface methods to typed injections
    /// </summary>
    internal class DelegatingMocPlugin : MocPlugin
    {
        private readonly IMocReflectorFactory _reflectorFactory;
        private readonly IDfirGenerator _dfirGenerator;
        private readonly IMocTransformManagerFactory _transformManagerFactory;
        /// <summary>
        /// Shared by the dirtying check and the dependency update check; one relevant item is
        /// enough to make either true.
        /// </summary>
        private readonly IRelevanceFilter<TransactionItem> _filter;
        /// <summary>
        /// Returned from GetRuntimeType whatever symbol table is passed.
        /// </summary>
        private readonly DfirRootRuntimeType _runtimeType;

        /// <summary>
        /// Creates an instance of <see cref="DelegatingMocPlugin"/>
        /// </summary>
        public DelegatingMocPlugin(
            ICompositionHost host,
            CompilerService compilerService,
            IMocReflectorFactory reflectorFactory,
            IDfirGenerator dfirGenerator,
            IMocTransformManagerFactory transformManagerFactory,
            IRelevanceFilter<TransactionItem> filter,
            DfirRootRuntimeType runtimeType)
            : base(host, compilerService)
        {
            _reflectorFactory = reflectorFactory;
            _dfirGenerator = dfirGenerator;
            _transformManagerFactory = transformManagerFactory;
            _filter = filter;
            _runtimeType = runtimeType;
        }

        /// <summary>
        /// Gets or sets a type that can be used to limit Relevance based upon BuildSpec bits.
        /// </summary>
        public IRelevanceToBuildSpecFilter BuildSpecBasedTransactionItemFilter { get; set; }

        /// <inheritdoc/>
        public override MocTransformManager GenerateMocTransformManager(CompileSpecification compileSpecification, DfirRoot sourceDfir, CompileCancellationToken cancellationToken)
        {
            // Checked first, so a cancelled compile never reaches the factory.
            cancellationToken.ThrowIfCanceled();
            return _transformManagerFactory.Create(compileSpecification, sourceDfir, SemanticAnalysisTargetInfo);
        }

        /// <inheritdoc/>
        public override MocTransformManager GenerateMocTransformManagerAndSourceDfir(DfirCreationArguments creationArguments)
        {
            creationArguments.CompileCancellationToken.ThrowIfCanceled();
            // The source DFIR is fully initialized and generated before the transform manager is
            // created over it.
            var sourceDfir = CreateSourceDfir(creationArguments);
            return GenerateMocTransformManager(creationArguments.CompileSpecification, sourceDfir, creationArguments.CompileCancellationToken);
        }

        private DfirRoot CreateSourceDfir(DfirCreationArguments creationArguments)
        {
            var dfirRoot = DfirRoot.Create();
            // Reflection and the runtime type are set on the root before the generator fills in
            // its content.
            InitializeDfirRoot(creationArguments, dfirRoot);
            GenerateDfir(creationArguments, dfirRoot);
            return dfirRoot;
        }

        private void InitializeDfirRoot(
            DfirCreationArguments creationArguments,
            DfirRoot dfirRoot)
        {
            var reflector = CreateReflector(ref creationArguments);
            // The plugin passes itself, so the prebuild transform can call back into it.
            creationArguments.PrebuildTransform(dfirRoot, reflector, this);
            // Resolves to the injected runtime type unless a subclass overrides GetRuntimeType;
            // the symbol table is not used here.
            dfirRoot.RuntimeType = GetRuntimeType(dfirRoot.BuildSpec.CompilerSymbols);
        }

        private MocReflector CreateReflector(ref DfirCreationArguments creationArguments)
        {
            // The direct cast throws InvalidCastException if the source model is not an
            // IReflectableModel.
            var reflector = _reflectorFactory.Create((IReflectableModel)creationArguments.SourceModel,
                creationArguments.ReflectionCancellationToken, creationArguments.BuildSpecSource,
                creationArguments.CompileSpecification);
            return reflector;
        }

        private void GenerateDfir(DfirCreationArguments creationArguments, DfirRoot dfirRoot)
        {
            _dfirGenerator.Generate(dfirRoot,
                creationArguments.SourceModel,
                creationArguments.BuildSpec,
                creationArguments.CompileCancellationToken);
        }

        /// <inheritdoc/>
        public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
        {
            return _runtimeType;
        }

        /// <inheritdoc/>
        public override bool HasAnyDirtyingTransaction(TransactionPurpose purpose, IEnumerable<TransactionItem> transactions)
        {
            // Any stops at the first relevant item, so an empty or fully filtered sequence gives
            // false; purpose is not used.
            return GetNonLoadSemanticTransactions(transactions).Any(_filter.IsRelevant);
        }

        /// <summary>
        /// Gets all semantic transactions that are non-load related.
        /// </summary>
        protected virtual IEnumerable<TransactionItem> GetNonLoadSemanticTransactions(IEnumerable<TransactionItem> transactions)
        {
            return NonLoadSemanticTransactions(transactions);
        }

        /// <inheritdoc/>
        public override bool HasAnyDependencyUpdateTransaction(TransactionPurpose purpose, IEnumerable<TransactionItem> transactions)
        {
            // Purpose is not used; the result is false when the batch is not a dependency update.
            return GetDependencyUpdateTransactions(transactions).Any(_filter.IsRelevant);
        }

        /// <summary>
        /// Extracts the set of dependency update transactions that affect a particular model in a resource scope.
        /// </summary>
        protected virtual IEnumerable<TransactionItem> GetDependencyUpdateTransactions(IEnumerable<TransactionItem> transactions)
        {
            // The batch is kept or dropped as a whole: a batch of three items that counts as a
            // dependency update yields all three, which the filter then checks one by one.
            if (!IsDependencyUpdateTransaction(transactions))
                return Enumerable.Empty<TransactionItem>();

            return transactions;
        }

        /// <inheritdoc/>
        public override Func<CompileSpecification, bool> CreateHasAnyDirtyingTransactionForBuildSpecFunction(TransactionPurpose purpose, IEnumerable<TransactionItem> transactions)
        {
            // With no build spec filter set, the base behavior is used unchanged.
            if (BuildSpecBasedTransactionItemFilter == null)
                return base.CreateHasAnyDirtyingTransactionForBuildSpecFunction(purpose, transactions);

            // ToList runs the non-load filter once, so each call of the returned function reuses
            // the same list.
            var preFiltered = GetNonLoadSemanticTransactions(transactions).ToList();
            // The cache is captured by the returned lambda and lives as long as that function.
            var cache = new Dictionary<CompileSpecification, bool>();
            return (x) => IsRelevant(x, preFiltered, cache);
        }

        private bool IsRelevant(CompileSpecification compileSpecification, IEnumerable<TransactionItem> items, Dictionary<CompileSpecification, bool> cache)
        {
            // Two calls with an equal compile specification run the filter once; the second call
            // returns the stored bool.
            if (!cache.TryGetValue(compileSpecification, out var relevant))
            {
                // The property is read on each cache miss, not captured when the function was
                // built.
                relevant = BuildSpecBasedTransactionItemFilter.IsRelevant(items, compileSpecification.BuildSpec);
                cache[compileSpecification] = relevant;
            }

            return relevant;
        }
    }
}
