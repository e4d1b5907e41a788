using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using IJsonTypeSerialization = NationalInstruments.NativeTarget.Serialization.IJsonTypeSerialization;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Provides the compiler services of the in-process native desktop target: creates and keeps the
    /// <see cref="NativeTargetCompiler"/>, the <see cref="LocalNativeExecutionTarget"/> and the
    /// <see cref="LocalNativeTargetDeployer"/> that loads built packages into it.
    /// </summary>
    [TargetModel("InProcessNativeDesktopTarget", typeof(NativeTargetCompilerServices), 0, typeof(ITargetCompilerServices))]
    public class NativeTargetCompilerServices : TargetServices
    {
        /// <summary>
        /// Guards the lazily built parts, so no reader sees a partly built set.
        /// </summary>
        private readonly object _initializationLock = new object();
        private NativeTargetCompiler _compiler;
        private LocalNativeExecutionTarget _executionTarget;
        private LocalNativeTargetDeployer _deployer;

        /// <see cref="TargetServices.Compiler"/>
        public override TargetCompiler Compiler
        {
            get
            {
                lock (_initializationLock)
                {
                    return _compiler ?? (_compiler = InitializeCompiler());
                }
            }
        }

        /// <see cref="TargetServices.ExecutionTarget"/>
        public override IExecutionTarget ExecutionTarget
        {
            get
            {
                lock (_initializationLock)
                {
                    InitializeExecution();
                    return _executionTarget;
                }
            }
        }

        /// <see cref="TargetServices.DeployTarget"/>
        public override TargetDeployer DeployTarget
        {
            get
            {
                lock (_initializationLock)
                {
                    InitializeExecution();
                    return _deployer;
                }
            }
        }

        private NativeTargetCompiler InitializeCompiler()
        {
            return new NativeTargetCompiler(
                AssociatedEnvoy.Project.GetAnyMocCompiler(),
                ScheduledActivityManager,
                AssociatedEnvoy.Project.GetPersistentCache(),
                TargetCompilerIdentity,
                SpecializedTargetCompilerFactories,
                Host.GetSharedExportedValue<IJsonTypeSerialization>(),
                Project.GetTargetCompilerLookup(),
                Host.GetSharedExportedValue<ITypeServiceQueryable>());
        }

        /// <summary>
        /// The execution target and its deployer are built together, once: the deployer loads into this
        /// execution target. The runtime context is allocated for the associated project, and runs
        /// follow the project's automatic error handling setting.
        /// </summary>
        private void InitializeExecution()
        {
            if (_executionTarget != null)
            {
                return;
            }

            var project = AssociatedEnvoy.Project;
            var host = Host;
            _executionTarget = new LocalNativeExecutionTarget(
                TargetCompilerName,
                host,
                project.Guid.ToString(),
                null,
                () => project.StoragePath ?? string.Empty,
                project.IsAutomaticErrorHandlingEnabled,
                DefaultRuntimeComponentManager.Instance);
            _executionTarget.Initialize();
            _deployer = new LocalNativeTargetDeployer(host, _executionTarget, GetBuiltPackage, GetTargetDeployer);
        }

        private IBuiltPackage GetBuiltPackage(IRuntimeEntityIdentity name)
        {
            return Compiler.GetBuiltPackage((CompileSpecification)name);
        }

        /// <see cref="TargetServices.TargetNameChanged"/>
        protected override void TargetNameChanged(QualifiedName newTargetName)
        {
            if (_executionTarget != null)
            {
                _executionTarget.TargetName = newTargetName;
            }
        }

        /// <see cref="TargetServices.CleanUpCompiler"/>
        protected override void CleanUpCompiler()
        {
            lock (_initializationLock)
            {
                _executionTarget?.Uninitialize();
                _compiler?.Dispose();
                _deployer = null;
                _executionTarget = null;
                _compiler = null;
            }
        }
    }
}
