#region Using Directives

using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.SourceModel;
using System.Linq;

#endregion

namespace NationalInstruments.Restricted.Matlab.Compiler
{
    /// <summary>
    /// This is the MatlabMocPlugin responsible for setting up the MocTransformManager and Matlab DFIR before all standard transformations have run.
    /// </summary>
    public class MatlabMocPlugin : MocPlugin
    {
        /// <summary>
        /// Shared activity manager fetched once here and passed to both the reflector and the
        /// transform manager.
        /// </summary>
        private readonly IScheduledActivityManager _scheduledActivityManager;

        /// <summary>
        /// The MatlabMocPlugin class constructor
        /// </summary>
        /// <param name="host">The composition host this plugin was loaded in.</param>
        /// <param name="compilerService"></param>
        public MatlabMocPlugin(ICompositionHost host, CompilerService compilerService) : base(host, compilerService)
        {
            // Resolved from the composition host as a shared export, so every plugin in the same
            // host uses the same manager.
            _scheduledActivityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
        }


        /// <summary>
        /// Creates all of the source DFIR before passes are run. Uses the MatlabDefinition source model and a MatlabMocReflector
        /// to run the prebuild transforms.
        /// </summary>
        /// <param name="creationArguments">DFIR creation arguments</param>
        /// <returns>MocTransformManager containing the Source Dfir</returns>
        public override MocTransformManager GenerateMocTransformManagerAndSourceDfir(DfirCreationArguments creationArguments)
        {
            // This plugin only handles MatlabDefinition source models; any other model type makes
            // this cast throw InvalidCastException.
            var matlabSourceModel = (MatlabDefinition)creationArguments.SourceModel;
            // The DFIR root takes its name from the referencing envoy's extended qualified name.
            var root = DfirRoot.Create(matlabSourceModel.ReferencingEnvoy.CreateExtendedQualifiedName().CreateCompilableDefinitionName());
            // Links the root to the source model by combining the root's name with the model's
            // identifier.
            root.SetSourceModelIds(root.Name.CreateExtendedQualifiedName().CreateContentName(matlabSourceModel.Identifier));

            // Uses the root-reflector constructor; nested reflectors are made later by copying
            // this one. The prebuild transform fills the root through it, and the runtime type is
            // set only after that.
            MatlabMocReflector reflector = new MatlabMocReflector(
                    matlabSourceModel,
                    creationArguments.ReflectionCancellationToken,
                    _scheduledActivityManager,
                    AdditionalErrorTexts,
                    creationArguments.BuildSpecSource,
                    creationArguments.CompileSpecification);

            // Run GUI Prebuild Transforms
            creationArguments.PrebuildTransform.Invoke(root, reflector, this);

            // Set the function type based on the current TargetOS symbols.
            root.RuntimeType = GetRuntimeType(root.BuildSpec.CompilerSymbols);

            // Create Transform Manager
            return GenerateMocTransformManager(creationArguments.CompileSpecification, root, creationArguments.CompileCancellationToken);
        }

        /// <summary>
        /// Creates a standard transform manager without any additional transforms
        /// </summary>
        /// <param name="specAndQName">Holds the build spec and qualified name of the source model</param>
        /// <param name="sourceDfir">DFIR graph added by the MocReflector.</param>
        /// <param name="cancellationToken"></param>
        public override MocTransformManager GenerateMocTransformManager(CompileSpecification specAndQName, DfirRoot sourceDfir, CompileCancellationToken cancellationToken)
        {
            // Both extra-transform sequences are empty, so only the standard manager's own
            // transforms run on the source DFIR.
            return new StandardMocTransformManager(
                specAndQName,
                sourceDfir,
                Enumerable.Empty<IDfirTransformBase>(),
                Enumerable.Empty<IDfirTransformBase>(),
                _scheduledActivityManager);
        }

        /// <summary>
        /// Determines the DfirRootRuntimeType of the source file. It is always the FunctionType.
        /// </summary>
        /// <param name="symbolTable">Compiler symbols the of the source file.</param>
        /// <returns>DfirRootRuntimeType.FunctionType</returns>
        public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable) => 
            DfirRootRuntimeType.FunctionType;
    }
}
