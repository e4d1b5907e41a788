using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Handles the factory and creation tasks for <see cref="Literal"/>.
    /// </summary>
    [Export(typeof(LiteralBuilder))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class LiteralBuilder : IReentrantLiteralBuilder
    {
        /// <summary>
        /// Gets the literal builder which can be extended with the specified composition host.
        /// </summary>
        /// <param name="host">The composition host providing the literal builder.</param>
        /// <exception cref="System.ArgumentNullException">The host is null.</exception>
        /// <returns>The literal builder instance contained with the given host.</returns>
        public static LiteralBuilder GetLiteralBuilder(ICompositionHost host)
        {
            // Throws ArgumentNullException before the host is queried.
            Verifier.VerifyArgumentIsNotNull(host, nameof(host));
            // The export is shared, so every caller on the same host receives the same builder
            // instance.
            return host.GetSharedExportedValue<LiteralBuilder>();
        }

        /// <summary>
        /// Gets or sets the composition host for this instance.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets or sets all ILiteralFactory instances in this host.
        /// </summary>
        [ImportMany]
        public IEnumerable<Lazy<ILiteralFactory, ILiteralFactoryInfo>> LiteralFactories { get; set; }

        /// <inheritdoc />
        public bool CanCreateLiteral(ICreateLiteralContext context)
        {
            // Factories are tried from lowest to highest weight, and the first factory that
            // accepts the context wins.
            foreach (var factory in GetOrderedLiteralFactories(context))
            {
                if (factory.CanCreateLiteral(context))
                {
                    return true;
                }
            }
            return false;
        }

        /// <inheritdoc />
        public object GetLiteralConstantValue(LiteralConstantType constantType)
        {
            var context = new CreateLiteralContext(constantType);
            // The first factory that yields a value wins; null means no factory knows the constant
            // type.
            foreach (var factory in GetOrderedLiteralFactories(context))
            {
                object value;
                if (factory.TryGetLiteralConstantValue(context, out value))
                {
                    return value;
                }
            }
            return null;
        }

        /// <inheritdoc />
        [Obsolete("Use CreateLiteralAsync (8/12/2016)")]
        public Literal CreateLiteral(ICreateLiteralContext context)
        {
            return CreateLiteralCore(context);
        }

        /// <inheritdoc />
        public Task<MergeScriptBuildResult> CreateLiteralAsync(ICreateLiteralContext context)
        {
            // Swap is the default merge script type when the caller does not give one.
            return CreateLiteralCoreAsync(context, MergeScriptType.Swap, null);
        }

        /// <inheritdoc />
        public Task<MergeScriptBuildResult> CreateLiteralAsync(ICreateLiteralContext context, MergeScriptType mergeScriptType)
        {
            return CreateLiteralCoreAsync(context, mergeScriptType, null);
        }

        /// <inheritdoc />
        public Task<MergeScriptBuildResult> CreateLiteralAsync(ICreateLiteralContext context, Action<Literal> onLiteralCreated)
        {
            return CreateLiteralCoreAsync(context, MergeScriptType.Swap, onLiteralCreated);
        }

        /// <inheritdoc />
        public Task<MergeScriptBuildResult> CreateLiteralAsync(ICreateLiteralContext context, MergeScriptType mergeScriptType, Action<Literal> onLiteralCreated)
        {
            return CreateLiteralCoreAsync(context, mergeScriptType, onLiteralCreated);
        }

        [Obsolete("Use CreateLiteralAsync (8/12/2016)")]
        public MergeScriptBuildResult CreateLiteralMergeScript(ICreateLiteralContext context)
        {
            // Synchronous path: only synchronous factories are consulted, and the merge script is
            // always of type Swap.
            return this.CreateLiteralMergeScriptCore(context, null);
        }

        [Obsolete("Use CreateLiteralAsync (8/12/2016)")]
        public MergeScriptBuildResult CreateLiteralMergeScript(ICreateLiteralContext context, Action<Literal> onLiteralCreated)
        {
            return this.CreateLiteralMergeScriptCore(context, onLiteralCreated);
        }

        /// <summary>
        /// Reentrant entry point used by scopes; unlike the public path it neither initializes a
        /// scope nor tries fixed constant factories.
        /// </summary>
        Literal IReentrantLiteralBuilder.CreateLiteral(ICreateLiteralContext context)
        {
            foreach (var factory in GetOrderedLiteralFactories(context))
            {
                var literal = factory.CreateLiteral(context);
                if (literal != null)
                {
                    return literal;
                }
            }
            return null;
        }

        void IReentrantLiteralBuilder.OnAnyLiteralCreated(ICreateLiteralContext context, Literal literalModel)
        {
            // Every factory is notified in weight order, not just the one that created the
            // literal.
            foreach (var factory in GetOrderedLiteralFactories(context))
            {
                factory.OnAnyLiteralCreated(context, literalModel);
            }
        }

        private Literal CreateLiteralCore(ICreateLiteralContext context)
        {
            // With a null root the scope has no parent element, so the literal is not placed on a
            // scratch diagram.
            InitializeScope(context, null);
            return CreateLiteralFromContext(context);
        }

        /// <summary>
        /// Creates a merge script for the given context.
        /// </summary>
        /// <param name="context">The context used for the creation of the literal.</param>
        /// <param name="onLiteralCreated">Action that gets invoked after the literal is re-parented under a scratch source file.</param>
        /// <returns>The result of the merge script that represents the creation for the given context parameters.</returns>
        private MergeScriptBuildResult CreateLiteralMergeScriptCore(ICreateLiteralContext context, Action<Literal> onLiteralCreated)
        {
            var sourceFile = new ScratchSourceFile(Host);
            // The scope must be initialized before any factory runs, because factories may build
            // nested literals through the context's scope.
            InitializeScope(context, sourceFile.Diagram);
            var literal = CreateLiteralFromContext(context);
            if (literal != null)
            {
                // Recording is disabled so that moving the literal onto the scratch diagram leaves
                // no undo transaction.
                using (sourceFile.AcquireWriteLock())
                {
                    literal.ReparentUnder(sourceFile.Diagram);
                    if (onLiteralCreated != null)
                    {
                        // The callback runs inside the same non-recording scope, so its edits are
                        // not recorded either.
                        onLiteralCreated(literal);
                    }
                }
                return CreateMergeScriptFromLiteral(literal, MergeScriptType.Swap, onLiteralCreated);
            }
            return null;
        }

        private async Task<MergeScriptBuildResult> CreateLiteralCoreAsync(ICreateLiteralContext context, MergeScriptType mergeScriptType, Action<Literal> onLiteralCreated)
        {
            var sourceFile = new ScratchSourceFile(Host);
            InitializeScope(context, sourceFile.Diagram);
            // Async factories are tried first; the synchronous chain, including fixed constant
            // factories, runs only if every async factory returns null.
            var literal = await this.CreateLiteralFromContextAsync(context) ?? CreateLiteralFromContext(context);
            if (literal != null)
            {
                using (sourceFile.AcquireWriteLock())
                {
                    literal.ReparentUnder(sourceFile.Diagram);
                    if (onLiteralCreated != null)
                    {
                        onLiteralCreated(literal);
                    }
                }
                // Returns null instead of a script when no factory produced a literal.
                return CreateMergeScriptFromLiteral(literal, mergeScriptType, onLiteralCreated);
            }
            return null;
        }

        private Literal CreateLiteralFromContext(ICreateLiteralContext context)
        {
            // Fixed constant factories take precedence only when the context asks for them and has
            // a value; otherwise the chain goes straight to the regular factories.
            if (context.ApplyFixedConstantFacade && context.Value != null)
            {
                foreach (var factory in GetOrderedLiteralFactories(context))
                {
                    var literal = factory.CreateFixedConstantLiteral(context);
                    if (literal != null)
                    {
                        return literal;
                    }
                }
            }
            foreach (var factory in GetOrderedLiteralFactories(context))
            {
                var literal = factory.CreateLiteral(context);
                if (literal != null)
                {
                    return literal;
                }
            }
            return null;
        }

        private async Task<Literal> CreateLiteralFromContextAsync(ICreateLiteralContext context)
        {
            foreach (var factory in GetOrderedLiteralFactories(context))
            {
                var literal = await factory.CreateLiteralAsync(context);
                if (literal != null)
                {
                    return literal;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets a merge script from the given literal and the desired merge script type.
        /// </summary>
        /// <param name="literal">The created literal from the replacement script.</param>
        /// <param name="mergeScriptType">The type of merge script to create.</param>
        /// <param name="onLiteralCreated">The callback to be notified when the literal has been created.</param>
        /// <returns>The result of the build of the merge script.</returns>
        private MergeScriptBuildResult CreateMergeScriptFromLiteral(Literal literal, MergeScriptType mergeScriptType, Action<Literal> onLiteralCreated)
        {
            MergeScriptBuilder mergeScriptBuilder = new MergeScriptBuilder(Host, mergeScriptType);
            mergeScriptBuilder.AddElement(new MergeElementInfo(literal));
            // Builds a script containing only the one literal element.
            return mergeScriptBuilder.CreateResult(false);
        }

        private IEnumerable<ILiteralFactory> GetOrderedLiteralFactories(ICreateLiteralContext context)
        {
            // OrderBy is stable, so factories with equal weight keep their import order. Lazy
            // values are created on first enumeration.
            return LiteralFactories.OrderBy(factory => factory.Metadata.Weight).Select(factory => factory.Value);
        }

        private void InitializeScope(ICreateLiteralContext context, Element rootScopeElement)
        {
            var scope = new LiteralBuilderScope(this, rootScopeElement);
            context.InitializeScope(scope);
        }

        /// <summary>
        /// Scopes delegate creation back to the root builder, so nested containers use the same
        /// ordered factory chain.
        /// </summary>
        private sealed class LiteralBuilderScope : IScopedLiteralBuilder, IReentrantLiteralBuilder, IDisposable
        {
            private LiteralBuilder _rootLiteralBuilder;

            public LiteralBuilderScope(LiteralBuilder rootLiteralBuilder, Element scopeLiteralModel)
            {
                _rootLiteralBuilder = rootLiteralBuilder;
                Parent = scopeLiteralModel;
            }

            public Element Parent { get; private set; }

            public IScopedLiteralBuilder AddLiteralContainer(Literal literalContainerModel)
            {
                // A nested scope shares the root builder but takes the container literal as its
                // parent.
                return new LiteralBuilderScope(_rootLiteralBuilder, literalContainerModel);
            }

            public Literal CreateLiteral(ICreateLiteralContext context)
            {
                return ((IReentrantLiteralBuilder)_rootLiteralBuilder).CreateLiteral(context);
            }

            public void OnAnyLiteralCreated(ICreateLiteralContext context, Literal literalModel)
            {
                ((IReentrantLiteralBuilder)_rootLiteralBuilder).OnAnyLiteralCreated(context, literalModel);
            }

            public void Dispose()
            {
                // After Dispose, any further creation call through this scope throws because the
                // root reference is gone.
                _rootLiteralBuilder = null;
                Parent = null;
            }
        }

        /// <summary>
        /// Wraps a scratch source file holding a hidden literal builder diagram.
        /// </summary>
        private sealed class ScratchSourceFile
        {
            private readonly SourceFile _sourceFile;

            public ScratchSourceFile(ICompositionHost host)
            {
                // Each build gets a new scratch file, so concurrent builds never share a diagram.
                _sourceFile = SourceFile.CreateScratchSourceFile(host);
                var definition = LiteralBuilderDiagramDefinition.Create(new ElementCreateInfo(host));
                using (AcquireWriteLock())
                {
                    // Adding the definition under a non-recording lock keeps setup out of the
                    // transaction history.
                    _sourceFile.AddDefinition(definition);
                }  
            }

            /// <summary>
            /// Gets the diagram for this source file.
            /// </summary>
            public RootDiagram Diagram { get { return _sourceFile.Definitions.OfType<LiteralBuilderDiagramDefinition>().First().Diagram; } }

            /// <summary>
            /// Gets a write transaction that disables transaction recording for the duration of the returned instance's lifetime.
            /// </summary>
            /// <returns>The disposable scope during which transaction recording is disabled.</returns>
            public IDisposable AcquireWriteLock()
            {
                // Disposing the returned object re-enables transaction recording.
                return _sourceFile.TransactionRecruiter.DisableTransactionRecording();
            }
        }
    }
}
