using System;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// Initialization for the target services envoy for Vireo.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ITargetCompilerServices))]
    [BindsToKeyword("VIAEnvironment")]
    [TargetModel("VIAEnvironment", typeof(VireoTargetDefinition), typeof(ITargetCompilerServices))]
    public class VireoTargetCompilerServicesInitialization : EnvoyServiceFactory
    {
        /// <summary>
        /// <see cref="VireoTargetCompilerServices"/>
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<VireoTargetCompilerServices>();
        }
    }

    /// <summary>
    /// Target services for the Vireo ("VireoBrowserTarget") target description item.
    /// </summary>
    public class VireoTargetCompilerServices : TargetServices
    {
        /// <summary>
        /// Target model name as it appears in the service gallery
        /// </summary>
        public const string TargetModelName = "VireoBrowserTarget";

        private readonly System.Lazy<VireoTargetCompiler> _compiler;
        private readonly System.Lazy<VireoTargetDeployer> _deployTarget;
        private readonly System.Lazy<VireoExecutionTarget> _executionTarget;

        /// <summary>
        /// Initializes a new instance of the <see cref="VireoTargetCompilerServices"/> class.
        /// </summary>
        public VireoTargetCompilerServices()
        {
            // All three are created on first access. Creating the deployer forces the execution
            // target, so both share one instance.
            _compiler = new System.Lazy<VireoTargetCompiler>(CreateTargetCompiler);
            _executionTarget = new System.Lazy<VireoExecutionTarget>(() => new VireoExecutionTarget(Host));
            _deployTarget = new System.Lazy<VireoTargetDeployer>(CreateTargetDeployer);
        }

        /// <summary>
        /// Gets the compiler
        /// </summary>
        public override TargetCompiler Compiler
        {
            get
            {
                return _compiler.Value;
            }
        }

        /// <summary>
        /// Gets the front panel deployer
        /// </summary>
        public override TargetDeployer DeployTarget
        {
            get
            {
                return _deployTarget.Value;
            }
        }

        /// <summary>
        /// Gets the execution target
        /// </summary>
        public override IExecutionTarget ExecutionTarget
        {
            get
            {
                return _executionTarget.Value;
            }
        }

        private IBuiltPackage GetBuiltPackage(IRuntimeEntityIdentity name)
        {
            // Every identity passed in must be a CompileSpecification, or the cast throws. This call also
            // creates the compiler if needed.
            return _compiler.Value.GetBuiltPackage((CompileSpecification)name);
        }

        private VireoTargetCompiler CreateTargetCompiler()
        {
            // AssociatedEnvoy and its project are read at first access to Compiler, so they must
            // be set by then.
            return new VireoTargetCompiler(
                AssociatedEnvoy.Project,
                Host,
                TargetCompilerIdentity,
                AssociatedEnvoy.Project.GetPersistentCache(),
                SpecializedTargetCompilerFactories,
                IsAssociatedWithByReferenceRoot);
        }

        private VireoTargetDeployer CreateTargetDeployer()
        {
            // Lookups are passed as delegates, so packages and deployers are resolved when
            // deployment asks for them.
            return new VireoTargetDeployer(
                new GetBuiltPackage(GetBuiltPackage),
                new GetTargetDeployer(GetTargetDeployer),
                _executionTarget.Value);
        }
    }
}
