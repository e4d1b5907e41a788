using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Serialization;
using NationalInstruments.Restricted.NativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget;
using NationalInstruments.Restricted.RemoteNativeTarget.Resources;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.RemoteNativeTarget.DataTypes;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using IJsonTypeSerialization = NationalInstruments.NativeTarget.Serialization.IJsonTypeSerialization;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Compiler for the remote native target. The syntax checker it uses and the code id it reports
    /// both come from the remote system's operating system and processor, and they can change after
    /// construction through UpdateCodeId.
    /// </summary>
    internal class RemoteNativeTargetCompiler : NativeTargetCompiler
    {
        /// <summary>
        /// Null while the code id is Invalid or unrecognized. It is replaced on each UpdateCodeId
        /// call so that it always matches the current code id.
        /// </summary>
        NativeTargetSyntaxNodeChecker _checker;
        CodeId _targetCodeId;
        private readonly ITypeServiceQueryable _typeServiceQueryable;

        /// <summary>
        /// Target kind string. It is returned by TargetKind and handed to both rule sets, so nodes
        /// are checked against this kind whatever the code id is.
        /// </summary>
        public const string Kind = "NationalInstruments.Target.NativeRemote";

        /// <summary>Constructor that takes the NativeTargetCompiler information.</summary>
        public RemoteNativeTargetCompiler(
            TargetOperatingSystem operatingSystem,
            TargetProcessor processor,
            IAnyMocCompiler mocCompiler,
            IScheduledActivityManager scheduledActivityManager,
            IPersistentCache cache,
            TargetCompilerIdentity targetCompilerIdentity,
            IEnumerable<ITargetCompileHandlerFactory> factories,
            IJsonTypeSerialization serializer,
            ITargetCompilerLookup targetCompilerLookup,
            ITypeServiceQueryable typeServiceQueryable)
            : base(mocCompiler, scheduledActivityManager, cache, targetCompilerIdentity, factories, serializer, targetCompilerLookup, typeServiceQueryable)
        {
            // Must be assigned before UpdateCodeId, because SetTargetSyntaxChecker passes this
            // field to the rule sets it builds.
            _typeServiceQueryable = typeServiceQueryable;
            UpdateCodeId(operatingSystem, processor);
        }

        /// <summary>
        /// Picks the node rules that match _targetCodeId. Windows and plain Linux share the remote
        /// rules, while real-time Linux uses the native rules.
        /// </summary>
        private void SetTargetSyntaxChecker()
        {
            switch (_targetCodeId)
            {
                // Windows x64 and the plain Linux code id share one rule set, so a change to
                // RemoteSyntaxCheckRules affects both.
                case CodeId.Target_X64_Windows:
                case CodeId.Target_X64_Linux:
                    _checker = new NativeTargetSyntaxNodeChecker(new RemoteSyntaxCheckRules(Kind, _typeServiceQueryable));
                    break;
                case CodeId.Target_X64_Linux_RealTime:
                    _checker = new NativeTargetSyntaxNodeChecker(new NativeSyntaxCheckRules(Kind, _typeServiceQueryable));
                    break;
                // Invalid is the expected state while the target's properties are unknown, so it
                // is not reported. The checker is left as it was.
                case CodeId.kNotACodeID:
                    break;
                // Any other code id has no rule set. The error is logged and the previous checker
                // is kept.
                default:
                    // This reads the TargetCodeId property rather than the field, so it also goes
                    // through that getter's Invalid check.
                    Log.ReportError(1063140418u, string.Format("{0} value {1} is not valid", "TargetCodeId", TargetCodeId));
                    break;
            }
        }

        /// <summary>Get/sets the codeId for this target</summary>
        public override CodeId TargetCodeId
        {
            get
            {
                // Reading the code id before it is resolved is logged but does not throw, so
                // callers still get Invalid back.
                if (this._targetCodeId == CodeId.kNotACodeID)
                {
                    Log.ReportError(159128314u, "Could not access TargetCodeId before it is initialized");
                }
                return this._targetCodeId;
            }
        }

        /// <summary>Flag to cehck if the target code id has been successfully initialized</summary>
        public bool IsTargetCodeIdInitialized
        {
            get
            {
                // Lets callers test for readiness without triggering the error that the
                // TargetCodeId getter logs.
                return this._targetCodeId != CodeId.kNotACodeID;
            }
        }

        /// <summary>This method sets the target codeId based on the provided Operating System and Processor</summary>
        /// <param name="operatingSystem">The target operating system loaded from the engineering workstation</param>
        /// <param name="processor">The target processor loaded from the engineering workstation</param>
        public void UpdateCodeId(TargetOperatingSystem operatingSystem, TargetProcessor processor)
        {
            // The code id must be set before the checker is chosen, because SetTargetSyntaxChecker
            // switches on it.
            _targetCodeId = GetCodeId(operatingSystem, processor);
            // Runs on every update, so reconnecting to a target with a different operating system
            // or processor swaps the rule set.
            SetTargetSyntaxChecker();
        }

        /// <inheritdoc/>
        public override Task TargetCheckNodeAsync(Node targetDfirNode)
        {
            // A null checker means the code id was Invalid or unrecognized when the checker was
            // last set. The condition is logged here.
            if (_checker == null)
            {
                Log.ReportError(1764860708u, "NativeTargetSyntaxNodeChecker could not be null");
                return AsyncHelpers.CompletedTask;
            }

            // Property nodes are accepted when any of the native handlers accepts them.
            _checker.TargetCheckNode(targetDfirNode,
                this, // Target info.
                node => NativeHandlers.Any(c => c.PropertyNodeChecker(node))); // Property node checker.
            // The check runs synchronously, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>This method returns the code id for the current target operating system and processor</summary>
        /// <param name="operatingSystem">The target operating system loaded from the engineering workstation</param>
        /// <param name="processor">The target processor loaded from the engineering workstation</param>
        /// <returns>The codeId for the Native Generic Target.</returns>
        public static CodeId GetCodeId(TargetOperatingSystem operatingSystem, TargetProcessor processor)
        {
            CodeId toReturn = CodeId.kNotACodeID;
            switch (operatingSystem)
            {
                // Windows is accepted only with an X64 processor.
                case TargetOperatingSystem.WindowsCommon:
                    if (processor == TargetProcessor.X64)
                    {
                        toReturn = CodeId.Target_X64_Windows;
                    }
                    break;
                // Linux and LinuxRT are accepted only with an X32 processor value, and each maps
                // to its own code id.
                case TargetOperatingSystem.Linux:
                    if (processor == TargetProcessor.X32)
                    {
                        toReturn = CodeId.Target_X64_Linux;
                    }
                    break;
                case TargetOperatingSystem.LinuxRT:
                    if (processor == TargetProcessor.X32)
                    {
                        toReturn = CodeId.Target_X64_Linux_RealTime;
                    }
                    break;
            }
            return toReturn;
        }

        /// <see cref="TargetCompiler.TargetKind"/>
        public override string TargetKind
        {
            get { return Kind; }
        }
    }

    /// <summary>
    /// Enables initialization of <see cref="RemoteNativeTargetCompilerServices"/> class responsible for creating and maintaining the
    /// <see cref="RemoteNativeTargetCompiler"/>, <see cref="RemoteNativeTargetDeployer"/>, and <see cref="RemoteExecutionTarget"/>
    /// for the current Remote Native Target.
    /// This class cannot be inherited.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ITargetCompilerServices))]
    [BindsToKeyword("RemoteExecutionTarget")]
    public sealed class RemoteNativeTargetCompilerServicesInitialization : EnvoyServiceFactory
    {
        /// <summary>Creates the <see cref="RemoteNativeTargetCompilerServices"/> instance for the Remote Native Target.</summary>
        /// <remarks>A new <see cref="RemoteNativeTargetCompilerServices"/> is created when the engineering workstation changes its association.
        /// </remarks>
        /// <seealso cref="NationalInstruments.SourceModel.Envoys.EnvoyServiceFactory.CreateService()"/>
        protected override EnvoyService CreateService()
        {
            // A new instance is created per association. Its parts are built lazily on first
            // access, not here.
            return new RemoteNativeTargetCompilerServices();
        }
    }

    /// <summary>
    /// Provides information about the RemoteNativeTarget. It's responsible for creating and maintaining the
    /// <see cref="RemoteNativeTargetCompiler"/>, <see cref="RemoteNativeTargetDeployer"/>, and <see cref="RemoteExecutionTarget"/>
    /// for the current Remote Native Target.
    /// </summary>
    [TargetModel("RemoteExecutionTarget", typeof(RemoteNativeTargetCompilerServices), 0, typeof(ITargetCompilerServices))]
    internal class RemoteNativeTargetCompilerServices : TargetServices
    {
        /// <summary>
        /// Guards Initialize and every lazily built member, so no reader can see a partly built set
        /// of parts.
        /// </summary>
        private readonly object _initializationLock = new object();
        private RemoteNativeTargetCompiler _compiler;
        private RemoteNativeTargetDeployer _deployer;
        private IAttachHandler _attachHandler;
        private RemoteExecutionTarget _executionTarget;
        private StateInfoHandler _stateInfoHandler;
        /// <summary>
        /// Once it is set, Initialize does nothing, so a detaching envoy never rebuilds parts or
        /// queries its services.
        /// </summary>
        private bool _isDetaching = false;

        /// <summary>
        /// Provides the display name for the remote native target.
        /// </summary>
        public static readonly string TargetDisplayName = LocalizedStrings.RemoteNativeTargetCompilerServices_TargetDisplayName;

        /// <see cref="NationalInstruments.ExecutionFramework.TargetServices.Compiler"/>
        public override TargetCompiler Compiler
        {
            get
            {
                // Every accessor runs Initialize under the lock, so the returned object reflects
                // the latest target information. It may be null if the target has not reported its
                // properties yet.
                lock (_initializationLock)
                {
                    Initialize();
                    return _compiler;
                }
            }
        }

        /// <summary>A deployer object that supports target deployment of DFIR VIs for the native target.</summary>
        /// <seealso cref="NationalInstruments.ExecutionFramework.TargetServices.DeployTarget"/>
        public override TargetDeployer DeployTarget
        {
            get
            {
                lock (_initializationLock)
                {
                    Initialize();
                    return _deployer;
                }
            }
        }

        /// <summary>
        /// Provides an <see cref="IExecutionTarget"/> that is always compatible with native moc compilers.
        /// </summary>
        public override IExecutionTarget ExecutionTarget
        {
            get
            {
                lock (_initializationLock)
                {
                    Initialize();
                    return _executionTarget;
                }
            }
        }

        /// <summary>
        /// The attach handler is the deployer itself, as set up by InitializeAttachHandler.
        /// </summary>
        internal IAttachHandler AttachHandler
        {
            get
            {
                lock (_initializationLock)
                {
                    Initialize();
                    return _attachHandler;
                }
            }
        }

        internal StateInfoHandler StateInfoHandler
        {
            get
            {
                lock (_initializationLock)
                {
                    Initialize();
                    return _stateInfoHandler;
                }
            }
        }

        #region Method overriders

        /// <see cref="NationalInstruments.ExecutionFramework.TargetServices.TargetNameChanged"/>
        protected override void TargetNameChanged(QualifiedName newTargetName)
        {
            // Uses the cached execution target directly, without going through Initialize.
            if (_executionTarget != null)
            {
                _executionTarget.TargetName = newTargetName;
            }
        }

        /// <summary>
        /// Builds the parts on demand. Until the target reports both an operating system and a
        /// processor, only a compiler with an Invalid code id exists. Once both are known, the code
        /// id is set and the state handler, deployer, attach handler and execution target are
        /// rebuilt in that order.
        /// </summary>
        private void Initialize()
        {
            // Returns early when the code id is already valid, so the parts are built at most once
            // after the target properties appear. The lock is reentrant for the same thread, so
            // callers that already hold it can call this.
            if (IsCompilerFullyInitialized || _isDetaching)
            {
                return;
            }

            lock (_initializationLock)
            {
                // Uses the first information service on the envoy. First throws if none is
                // registered.
                IRemoteNativeTargetInformation info = AssociatedEnvoy.QueryService<IRemoteNativeTargetInformationService>().First().TargetInformation;

                if (AreTargetPropertiesAvailable(info))
                {
                    // The compiler created earlier with an Invalid code id is reused and updated
                    // in place rather than replaced, so references that callers already hold stay
                    // valid.
                    if (_compiler == null)
                    {
                        _compiler = InitializeCompiler(info);
                    }
                    else
                    {
                        _compiler.UpdateCodeId(info.OperatingSystem, info.Processor);
                    }

                    if (!_compiler.IsTargetCodeIdInitialized)
                    {
                        return;
                    }

                    var channelManagementService = AssociatedEnvoy.QueryService<IProtocolChannelManagementService>().First();

                    // The state handler must exist before InitializeDeployer, which passes it to
                    // the deployer.
                    _stateInfoHandler = StartStateInfoHandler(channelManagementService);
                    _deployer = InitializeDeployer();
                    // This must come after the deployer, because the default attach handler is the
                    // deployer.
                    _attachHandler = InitializeAttachHandler();
                    // This must come last. It reads DeployTarget, which reenters Initialize. That
                    // call returns early, because the compiler is now fully initialized.
                    _executionTarget = InitializeExecutionTarget();
                }
                else
                {
                    if (_compiler == null)
                    {
                        // A compiler must exist even before the target is known, so the Compiler
                        // property never returns null. This one has no syntax checker.
                        _compiler = InitializeCompilerWithInvalidCodeId();
                    }
                }
            }
        }

        private static bool AreTargetPropertiesAvailable(IRemoteNativeTargetInformation info)
        {
            // Both properties must be known. A null info counts as unavailable.
            return info != null &&
                   info.Processor != TargetProcessor.Unknown &&
                   info.OperatingSystem != TargetOperatingSystem.Unknown;
        }

        private bool IsCompilerFullyInitialized
        {
            get { return (_compiler != null) && _compiler.IsTargetCodeIdInitialized; }
        }

        /// <see cref="NationalInstruments.SourceModel.Envoys.EnvoyService.OnDetaching"/>
        protected override void OnDetaching(Envoy associatedEnvoy)
        {
            // Set before the base detach runs, so any access to the parts during detaching does
            // not start initialization.
            _isDetaching = true;
            base.OnDetaching(associatedEnvoy);
        }

        /// <see cref="TargetServices.CleanUpCompiler"/>
        protected override void CleanUpCompiler()
        {
            // Only the compiler is disposed here. The compiler may be null if no accessor was ever
            // used.
            if (_compiler != null)
            {
                _compiler.Dispose();
            }
        }
        #endregion

        private StateInfoHandler StartStateInfoHandler(IProtocolChannelManagementService channelManagementService)
        {
            // Registers the handler with the channel's resolvers and dispatcher. Runtime link
            // identities are mapped back to compile specifications through
            // CreateTargetedCompileSpecificationForLinkIdentity.
            return StateInfoHandler.CreateAndRegister(channelManagementService.RemoteObjResolver,
                                                      channelManagementService.OpCodeResolver,
                                                      channelManagementService.ProtocolDispatcher,
                                                      CreateTargetedCompileSpecificationForLinkIdentity);
        }

        #region initialization methods

        /// <summary>Method that initializes the <see cref="RemoteNativeTargetCompiler"/> object.</summary>
        /// <param name="info">The information object from the remote native target workstation service.</param>
        /// <returns>An instance of the <see cref="RemoteNativeTargetCompiler"/> object.</returns>
        protected virtual RemoteNativeTargetCompiler InitializeCompiler(IRemoteNativeTargetInformation info)
        {
            return new RemoteNativeTargetCompiler(
                info.OperatingSystem,
                info.Processor,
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
        /// Creates an instance of the <see cref="RemoteNativeTargetCompiler"/> object using default values for operating system and process.
        /// </summary>
        /// <returns>An instance of the <see cref="RemoteNativeTargetCompiler"/> object with invalid operating system and processor values.</returns>
        private RemoteNativeTargetCompiler InitializeCompilerWithInvalidCodeId()
        {
            // Unknown values make GetCodeId return Invalid, so this compiler has no syntax checker
            // until UpdateCodeId is called.
            return new RemoteNativeTargetCompiler(
                TargetOperatingSystem.Unknown,
                TargetProcessor.Unknown,
                AssociatedEnvoy.Project.GetAnyMocCompiler(),
                ScheduledActivityManager,
                AssociatedEnvoy.Project.GetPersistentCache(),
                TargetCompilerIdentity,
                SpecializedTargetCompilerFactories,
                Host.GetSharedExportedValue<IJsonTypeSerialization>(),
                Project.GetTargetCompilerLookup(),
                Host.GetSharedExportedValue<ITypeServiceQueryable>());
        }

        /// <summary>Method that initializes the <see cref="RemoteNativeTargetDeployer"/> object.</summary>
        /// <returns>An instance of the <see cref="RemoteNativeTargetDeployer"/> object.</returns>
        protected virtual RemoteNativeTargetDeployer InitializeDeployer()
        {
            // Every service is queried from the associated envoy at build time, and First throws
            // if a service is missing.
            var channelManagementService = AssociatedEnvoy.QueryService<IProtocolChannelManagementService>().First();
            var protocolDispatcher = channelManagementService.ProtocolDispatcher;
            var errorService = AssociatedEnvoy.QueryService<IRemoteErrorsService>().First();
            var unresolveHandler = channelManagementService.UnresolveHandler;
            var scheduledActivityManager = Host.GetSharedExportedValue<IScheduledActivityManager>();
            var targetPackageManager = AssociatedEnvoy.QueryService<IRemoteTargetPackageManager>().First();
            // The helper is bound to the current envoy. A rebuilt deployer gets a new helper.
            var componentDeployerHelper = new RemoteTargetComponentDeployerHelper(this.AssociatedEnvoy);
            var interactiveSessionStateService = AssociatedEnvoy.QueryService<IInteractiveSessionStateService>().First();
            
            return CreateRemoteNativeTargetDeployer.CreateDeployer(Host.Dispatcher,
                                                                  protocolDispatcher,
                                                                  GetBuiltPackage,
                                                                  GetTargetDeployer,
                                                                  channelManagementService.CommunicationManager,
                                                                  errorService,
                                                                  unresolveHandler,
                                                                  scheduledActivityManager,
                                                                  targetPackageManager,
                                                                  componentDeployerHelper,
                                                                  _stateInfoHandler,
                                                                  interactiveSessionStateService);
        }

        /// <summary>
        /// Method that initializes the <see cref="NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.IAttachHandler"/> object.
        /// </summary>
        /// <returns>An instance of the <see cref="NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.IAttachHandler"/>
        /// that receives attachment events from the protocol.</returns>
        protected virtual IAttachHandler InitializeAttachHandler()
        {
            // The deployer receives the protocol's attach events. Override this to separate the
            // two roles.
            return _deployer;
        }

        private IBuiltPackage GetBuiltPackage(IRuntimeEntityIdentity name)
        {
            // The cast assumes that identities passed to the deployer are compile specifications.
            // Any other identity type throws InvalidCastException.
            return Compiler.GetBuiltPackage((CompileSpecification)name);
        }

        /// <summary>
        /// The uses the provided <see cref="CompilableDefinitionName"/> to create a <see cref="CompileSpecification"/>
        /// and then retrieve the corresponding <see cref="IBuiltPackage"/>.
        /// </summary>
        /// <param name="identity">The compilable definition identity of the VI for which we are retrieving the <see cref="IBuiltPackage"/>.</param>
        /// <returns>An <see cref="IBuiltPackage"/>.</returns>
        protected virtual IBuiltPackage GetBuiltPackage(CompilableDefinitionName identity)
        {
            // The specification is targeted at the owning component of the definition in the
            // target scope, not at the component in the given identity.
            CompileSpecification spec = CreateTargetedCompileSpecificationForIdentity(identity);
            return GetBuiltPackage(spec);
        }

        /// <summary>
        /// The uses the provided <see cref="CompilableDefinitionName"/> to retrieve the corresponding <see cref="IBuiltPackage"/>
        /// and then create the matching <see cref="INativeExecutableInfo"/>.
        /// </summary>
        /// <param name="identity">The compilable definition identity of the VI for which we are retrieving the <see cref="INativeExecutableInfo"/>.</param>
        /// <returns>An <see cref="INativeExecutableInfo"/>.</returns>
        protected virtual INativeExecutableInfo GetNativeExecutableInfo(CompilableDefinitionName identity)
        {
            IBuiltPackage builtPackage = GetBuiltPackage(identity);
            return GetNativeExecutableInfoCore(builtPackage);
        }

        /// <summary>Gets the INativeExecutableInfo associated with the given IBuiltPackage.</summary>
        /// <param name="builtPackage">A generic IBuiltPackage to be converted to an INativeExecutableInfo object.</param>
        /// <returns>An INativeExecutableInfo that is associated with the given IBuiltPackage.</returns>
        protected static INativeExecutableInfo GetNativeExecutableInfoCore(IBuiltPackage builtPackage)
        {
            // Only native VI and native type packages can run on this target. Any other package is
            // logged and rejected with ArgumentException.
            if (builtPackage is NativeVIBuiltPackage nativeVIBuiltPackage)
            {
                return new NativeVIExecutableInfo(nativeVIBuiltPackage);
            }
            else if (builtPackage is NativeTypeBuiltPackage nativeTypeBuiltPackage)
            {
                return new NativeTypeExecutableInfo(nativeTypeBuiltPackage);
            }
            else
            {
                Log.ReportError(2103524034u, string.Format("Trying to deploy unsupported moc type {0}", builtPackage));
                throw new ArgumentException(string.Format("Trying to deploy unsupported moc type {0}", builtPackage), nameof(builtPackage));
            }
        }

        private CompileSpecification CreateTargetedCompileSpecificationForIdentity(CompilableDefinitionName identity)
        {
            // Resolution uses no auto-resolve modes, so only definitions already present in the
            // target scope are found.
            var def = AssociatedEnvoy.GetTargetScopeService().TargetScope.Resolve(identity.SourceName, new ResolveOptions(AutoResolveModes.None)).FirstOrDefault();
            var owningComponentRuntimeName = def?.GetOwningComponentRuntimeName();

            // Keeps the source name and subscope, but replaces the component with the resolved
            // definition's owning runtime component.
            var localIdentity = new CompilableDefinitionName(identity.SourceName, owningComponentRuntimeName, identity.Subscope);
            // An unresolved definition gets the empty symbol table.
            IReadOnlySymbolTable symbols = def?.ComputeSymbolTable() ?? ReadOnlySymbolTable.Empty;
            var buildSpec = Compiler.CreateDefaultBuildSpec(localIdentity, symbols);
            var spec = new CompileSpecification(localIdentity, buildSpec);
            return spec;
        }

        private IRuntimeEntityIdentity CreateTargetedCompileSpecificationForLinkIdentity(CompilableDefinitionName runtimeIdentity)
        {
            // The runtime string is translated to an editor name using this target's name, then
            // parsed back into an identity. This reads _compiler directly, so it relies on
            // Initialize having created the compiler.
            var runtimeToEditorName = runtimeIdentity.DfirRootNameToRuntimeString().RuntimeNameToEditorName(_compiler.TargetName);
            var editorName = CompilableDefinitionNameExtensions.ParseDfirRootNameFromRuntimeString(runtimeToEditorName);
            return CreateTargetedCompileSpecificationForIdentity(editorName);
        }

        /// <summary>
        /// Method that initializes the <see cref="RemoteExecutionTarget"/> object.
        /// </summary>
        /// <returns>An instance of the <see cref="RemoteExecutionTarget"/> object.</returns>
        protected virtual RemoteExecutionTarget InitializeExecutionTarget()
        {
            var channelManagementService = AssociatedEnvoy.QueryService<IProtocolChannelManagementService>().First();
            var protocolDispatcher = channelManagementService.ProtocolDispatcher;
            var topLevelDispatcher = channelManagementService.Dispatcher;
            var targetPackageManager = AssociatedEnvoy.QueryService<IRemoteTargetPackageManager>().First();
            var targetName = this.TargetCompilerName;
            // Reading DeployTarget reenters Initialize under the lock. This is harmless, because
            // by this point the compiler is fully initialized.
            var targetDeployer = this.DeployTarget;
            var debugMapServices = AssociatedEnvoy.QueryService<IDebugMapService>().First();
            var debugStateInfoService = AssociatedEnvoy.QueryService<IDebugStateInfoService>().First();

            return RemoteExecutionTarget.Create(Host,
                                                topLevelDispatcher,
                                                protocolDispatcher,
                                                GetNativeExecutableInfo,
                                                targetName,
                                                targetPackageManager,
                                                targetDeployer,
                                                debugMapServices,
                                                debugStateInfoService);
        }
        #endregion
    }
}
