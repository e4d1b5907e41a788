using System.ComponentModel.Composition;
using System.Linq;
using Foundation;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Compiler service factory for a runtime menu.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [BindsToKeyword("NationalInstruments.PanelCommon.SourceModel.MenuDefinition.Moc")]
    [BindOnTargeted]
    [Preserve(AllMembers = true)]
    internal class RuntimeMenuCompilerServiceFactory : CompilerServiceFactory
    {
        /// <summary>
        /// Creates a new instance of the menu compiler service.
        /// </summary>
        protected override CompilerService CreateCompilerService()
        {
            return Host.CreateInstance<RuntimeMenuCompilerService>();
        }
    }

    /// <summary>
    /// Compiler service for runtime menus.
    /// </summary>
    internal class RuntimeMenuCompilerService : CompilerService, IPartImportsSatisfiedNotification
    {
        /// <inheritdoc/>
        protected override MocPlugin MocPlugin
        {
            get
            {
                return _mocPlugin;
            }
        }

        RuntimeMenuMocPlugin _mocPlugin;

        /// <summary>
        /// The plugin needs the composed Host, so it is created only after imports are satisfied;
        /// MocPlugin is null before that.
        /// </summary>
        public void OnImportsSatisfied()
        {
            _mocPlugin = new RuntimeMenuMocPlugin(Host, this);
        }
    }

    /// <summary>
    /// The MocPlugin for Runtime menus.
    /// </summary>
    public class RuntimeMenuMocPlugin : MocPlugin
    {
        private readonly IScheduledActivityManager _scheduledActivityManager;

        internal RuntimeMenuMocPlugin(ICompositionHost host, CompilerService compilerService)
            : base(host, compilerService)
        {
            _scheduledActivityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
        }

        /// <inheritdoc/>
        public override MocTransformManager GenerateMocTransformManagerAndSourceDfir(DfirCreationArguments creationArguments)
        {
            // Both arguments are checked before the cast, so a missing source model fails with an
            // argument error rather than a cast or null error.
            Verifier.VerifyArgumentIsNotNull(creationArguments.BuildSpec, nameof(creationArguments.BuildSpec));
            Verifier.VerifyArgumentIsNotNull(creationArguments.SourceModel, nameof(creationArguments.SourceModel));
            var menuDefinition = (MenuDefinition)creationArguments.SourceModel;
            var rootName = menuDefinition.ReferencingEnvoy.GetCompilableDefinitionName();
            var dfirRoot = DfirRoot.Create(rootName);
            var root = ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(dfirRoot.Name);
            // Source model ids are rooted at the DfirRoot name built from the referencing envoy,
            // so errors map back to this menu definition.
            dfirRoot.SetSourceModelIds(root.CreateContentName(menuDefinition.Identifier));
            var reflector = new RuntimeMenuMocReflector(menuDefinition, creationArguments.ReflectionCancellationToken, _scheduledActivityManager,
               AdditionalErrorTexts, creationArguments.BuildSpecSource, creationArguments.CompileSpecification);
            // The prebuild transform runs on the fresh DfirRoot before the runtime type is set and
            // transforms are assembled.
            creationArguments.PrebuildTransform.Invoke(dfirRoot, reflector, this);
            // Menus always report NonCompilingType, whatever the build spec symbols hold.
            dfirRoot.RuntimeType = GetRuntimeType(dfirRoot.BuildSpec.CompilerSymbols);

            return GenerateMocTransformManagerCore(creationArguments.CompileSpecification, dfirRoot);
        }

        /// <inheritdoc/>
        public override MocTransformManager GenerateMocTransformManager(CompileSpecification compileSpecification, DfirRoot sourceDfir, CompileCancellationToken cancellationToken)
        {
            return GenerateMocTransformManagerCore(compileSpecification, sourceDfir);
        }

        /// <inheritdoc/>
        public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
        {
            return DfirRootRuntimeType.NonCompilingType;
        }

        private MocTransformManager GenerateMocTransformManagerCore(CompileSpecification compileSpecification, DfirRoot dfirRoot)
        {
            // Only error computation and reflection run; a menu has no further compile transforms
            // and no post-compile transforms.
            var initialDfirToDfirTransforms = new IDfirTransformBase[]
               {
                        new ComputeErrorsToReflectTransform(),
                        new ReflectErrorsTransform(default(CompilePhase))
               };

            var postCompileTransforms = Enumerable.Empty<IDfirTransformBase>();
            return new StandardMocTransformManager(compileSpecification, dfirRoot, initialDfirToDfirTransforms, postCompileTransforms, _scheduledActivityManager);
        }
    }

    /// <summary>
    /// Moc Reflector to call NonCompile Transforms on plugin.
    /// </summary>
    public class RuntimeMenuMocReflector : MocReflector
    {
        /// <summary>
        /// Constructor to create a MocReflector.
        /// </summary>
        /// <param name="source">The reflectable source.</param>
        /// <param name="reflectionCancellationToken">The cancellation token for reflection.</param>
        /// <param name="scheduledActivityManager">The shared scheduled activity manager.</param>
        /// <param name="additionalErrorTexts">The collection of additional error texts.</param>
        /// <param name="buildSpecSource">The compilable envoy associated with the current DfirRoot.</param>
        /// <param name="compileSpecification">The parent compile specification when acting from the context of compiling.</param>
        public RuntimeMenuMocReflector(IReflectableModel source, ReflectionCancellationToken reflectionCancellationToken, IScheduledActivityManager scheduledActivityManager, IMessageDescriptorTranslator additionalErrorTexts, Envoy buildSpecSource, CompileSpecification compileSpecification)
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, compileSpecification)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MocReflector" /> class with properties copied from the specified reflector.
        /// </summary>
        /// <param name="reflectorToCopy">The <see cref="MocReflector" /> object to copy, or <see langword="null" /> if no object is to
        /// be copied.</param>
        /// <remarks>Intended for use by derived classes implementing <see cref="CopyMocReflector" />.
        /// </remarks>
        public RuntimeMenuMocReflector(MocReflector reflectorToCopy) : base(reflectorToCopy)
        {
        }

        /// <summary>
        /// Returns a copy of the reflector object.
        /// </summary>
        /// <returns>A copy of the reflector object.</returns>
        protected override MocReflector CopyMocReflector()
        {
            // Copies keep the derived reflector type so later copies still produce
            // RuntimeMenuMocReflector instances.
            return new RuntimeMenuMocReflector(this);
        }
    }
}
