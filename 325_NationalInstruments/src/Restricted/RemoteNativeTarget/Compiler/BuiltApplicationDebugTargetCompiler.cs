/*
 * Gives a target that stands for a built application's debug session a compiler and compile
 * services that build nothing and borrow packages from the original target. The compiler marks
 * every back-end compile as done, with no dependencies, no package and a null signature. The
 * services wire the compiler, attach handler and execution target to the envoy's protocol channel
 * service, and create no deployer. GetBuiltPackage is passed as a delegate to the execution
 * target. It maps a package identity back to the original target by swapping the debug target's
 * name for the original target's name. It then asks that target's own compiler for the built
 * package.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.RemoteNativeTarget.DataTypes;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Compiler;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Keeps the base remote native compiler setup and overrides only the back-end compile step and
    /// the signature prediction.
    /// </summary>
    internal class BuiltApplicationDebugTargetCompiler : RemoteNativeTargetCompiler
    {
        public BuiltApplicationDebugTargetCompiler(TargetOperatingSystem operatingSystem,
                                                   TargetProcessor processor,
                                                   IAnyMocCompiler mocCompiler,
                                                   IScheduledActivityManager scheduledActivityManager,
                                                   IPersistentCache cache,
                                                   QualifiedName targetQualifiedName,
                                                   IEnumerable<ITargetCompileHandlerFactory> factories,
                                                   IJsonTypeSerialization serializer)
            : base(operatingSystem, processor, mocCompiler, scheduledActivityManager, cache, targetQualifiedName, factories, serializer)
        {
        }

        /// <summary>
        /// A debug target does not build anything; it reports an entry without dependencies or package.
        /// </summary>
        protected override async Task<Tuple<CompileCacheEntry, CompileSignature>> BackEndCompileAsyncCore(SpecAndQName specAndQName,
                                                                                                      DfirRoot targetDfir,
                                                                                                      CompileCancellationToken cancellationToken,
                                                                                                      ProgressToken progressToken,
                                                                                                      CompileThreadState compileThreadState)
        {
            // State, dependencies and package token are the same on every call; only the semantic
            // revision id depends on the input DFIR.
            var cacheEntry = new CompileCacheEntry(CompileState.Compiled,
                                                   Enumerable.Empty<DfirDependencyEntry>(),
                                                   default(BuiltPackageToken),
                                                   SemanticRevisionIdHelper.GetSemanticRevisionId(targetDfir));
            // The signature is null, which matches what PredictCompileSignatureCore reports.
            return new Tuple<CompileCacheEntry, CompileSignature>(cacheEntry, null);
        }

        /// <summary>
        /// Ignores previousSignature and predicts no signature, the same as the back-end compile
        /// returns.
        /// </summary>
        protected override CompileSignature PredictCompileSignatureCore(DfirRoot targetDfir, CompileSignature previousSignature)
        {
            return null;
        }
    }

    /// <summary>
    /// Registers the compiler services for envoys that carry the BuiltApplicationDebugTarget
    /// keyword; each call builds a new services instance.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ITargetCompilerServices))]
    [BindsToKeyword("BuiltApplicationDebugTarget", "NationalInstruments.RemoteNativeTarget.SourceModel")]
    public sealed class BuiltApplicationDebugTargetCompilerServicesInitialization : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new BuiltApplicationDebugTargetCompilerServices();
        }
    }

    [TargetModel("BuiltApplicationDebugTarget", typeof(BuiltApplicationDebugTargetCompilerServices), priority: 0, providesModes: typeof(ITargetCompilerServices))]
    internal class BuiltApplicationDebugTargetCompilerServices : RemoteNativeTargetCompilerServices
    {
        /// <summary>
        /// Initializes the compiler for the target.
        /// Derived classes can create specialized compilers here.
        /// </summary>
        protected override RemoteNativeTargetCompiler InitCompiler(IRemoteNativeTargetInformation info)
        {
            // The operating system and processor come from info, the shared services from Host,
            // and the persistent cache from the associated envoy's project.
            return new BuiltApplicationDebugTargetCompiler(info.OperatingSystem,
                                                           info.Processor,
                                                           Host.GetSharedExportedValue<IAnyMocCompiler>(),
                                                           Host.GetSharedExportedValue<IScheduledActivityManager>(),
                                                           AssociatedEnvoy.Project.GetPersistentCache(),
                                                           GetTargetQualifiedName(),
                                                           SpecializedTargetCompilerFactories,
                                                           Host.GetSharedExportedValue<IJsonTypeSerialization>());
        }

        /// <summary>
        /// Initializes the deployer.
        /// </summary>
        protected override RemoteNativeTargetDeployer InitDeployer()
        {
            // The debug target gets no deployer of its own.
            return null;
        }

        /// <summary>
        /// Initializes the attach handler.
        /// </summary>
        protected override IAttachHandler InitAttachHandler()
        {
            // First() throws if the envoy exposes no IProtocolChannelManagementService, so this
            // needs the communication service to be bound to the same envoy.
            var protocolManagementService = AssociatedEnvoy.QueryService<IProtocolChannelManagementService>().First();
            var protocolDispatcher = protocolManagementService.ProtocolDispatcher;
            var communicationManager = protocolManagementService.CommunicationManager;
            var scheduler = Host.GetSharedExportedValue<IScheduledActivityManager>();

            return new AttachHandler(protocolDispatcher, scheduler, communicationManager);
        }

        /// <summary>
        /// Initializes the execution target
        /// </summary>
        protected override RemoteExecutionTarget InitExecutionTarget()
        {
            var protocolManagementService = AssociatedEnvoy.QueryService<IProtocolChannelManagementService>().First();
            var protocolDispatcher = protocolManagementService.ProtocolDispatcher;
            // Dispatcher is the target dispatcher and ProtocolDispatcher is the protocol message
            // dispatcher; both come from the same channel service and are passed in separately.
            var targetDispatcher = protocolManagementService.Dispatcher;
            var targetQualifiedName = GetTargetQualifiedName();
            var debugMapService = AssociatedEnvoy.QueryService<IDebugMapService>().First();
            var debugStateInfoService = AssociatedEnvoy.QueryService<IDebugStateInfoService>().First();
            // GetBuiltPackage is handed over as a callback, so package lookups from the execution
            // target go through the original target's compiler.
            return RemoteExecutionTarget.Create(Host, targetDispatcher,
                                                protocolDispatcher, GetBuiltPackage, targetQualifiedName,
                                                debugMapService: debugMapService, debugStateInfoService: debugStateInfoService);
        }

        internal override IBuiltPackage GetBuiltPackage(string identity)
        {
            // For instance, if the debug target's last name is "App (Debug 1)" and the original
            // target is "App", an identifier sequence such as Project, App (Debug 1), Main becomes
            // Project, App, Main before it is resolved.
            var extendedQualifiedName = ExtendedQualifiedNameHelper.ParseSimpleFullyQualifiedNameWithExtraNameInfo(identity);
            var targetVIQualifiedName = GenerateOriginalTargetVIQualifiedNameWithEmptyComponent(extendedQualifiedName);
            // A null name means no original target was found, and GetOriginalTargetName has
            // already logged that.
            if (targetVIQualifiedName == null)
            {
                return null;
            }
            // Only the first envoy the project resolves for the rewritten name is used.
            var originalTargetVIEnvoy = AssociatedEnvoy.Project.Resolve(targetVIQualifiedName).FirstOrDefault();
            if (originalTargetVIEnvoy == null)
            {
                Log.ReportError(558253207, $"Failed to resolve {targetVIQualifiedName} in the project.");
                return null;
            }

            var queryResult = originalTargetVIEnvoy.QueryInheritedService<ITargetCompilerServices>();
            // Uses the compiler bound to the original target's VI, not this debug target's
            // compiler, because that compiler holds the real built packages.
            var originalTargetCompiler = queryResult.First().Compiler;
            var componentName = originalTargetVIEnvoy.GetComponentName();
            // Rebuilds the name from the rewritten qualified name and the resolved envoy's
            // component name, and keeps the extra info, source model id and subpart id from the
            // parsed identity.
            var validExtendedQualifiedName = ExtendedQualifiedName.CreateName(targetVIQualifiedName, componentName, extendedQualifiedName.ExtraInfo, extendedQualifiedName.SourceModelId, extendedQualifiedName.SubpartId);
            var symbolTable = originalTargetVIEnvoy.ComputeSymbolTable();
            // The build spec is the original compiler's default one for that name and the VI's
            // current symbol table.
            var originalTargetVISpecAndQName = new SpecAndQName(originalTargetCompiler.CreateDefaultBuildSpec(validExtendedQualifiedName, symbolTable), validExtendedQualifiedName);

            return originalTargetCompiler.GetBuiltPackage(originalTargetVISpecAndQName);
        }

        private QualifiedName GenerateOriginalTargetVIQualifiedNameWithEmptyComponent(ExtendedQualifiedName extendedQualifiedNameWithEmptyComponent)
        {
            // Returns null when no original target is found, so the caller stops the lookup.
            var originalTargetName = GetOriginalTargetName();
            if (originalTargetName == null)
            {
                return null;
            }
            return new QualifiedName(ReplaceDebugTargetNameWithOriginalTargetName(extendedQualifiedNameWithEmptyComponent, originalTargetName));
        }

        private string GetOriginalTargetName()
        {
            // Holds the model read lock while the debugging group and the target names are read.
            using (AssociatedEnvoy.AcquireModelReadLock())
            {
                // The first target of the envoy's debugging group is treated as the original
                // target.
                var originalTarget = EnvoyDebuggingGroup.GetDebuggingGroupTargets(AssociatedEnvoy).FirstOrDefault();
                if (originalTarget == null)
                {
                    Log.ReportError(2175782923, "Cannot find the original target for application " + AssociatedEnvoy.Name.Last + ".");
                    return null;
                }

                // Only the last segment of the original target's name is returned, since only that
                // segment is swapped in the identifier list.
                return originalTarget.Name.Last;
            }
        }

        private IEnumerable<string> ReplaceDebugTargetNameWithOriginalTargetName(ExtendedQualifiedName name, string originalTargetName)
        {
            // The name of a debug target is like "ApplicationName (Debug 1)."
            // We need to recover the name of the original target to look it up in the project.
            var debugTargetName = AssociatedEnvoy.Name.Last;
            // Every identifier equal to the debug target's last name is replaced, and the others
            // pass through unchanged; Select is deferred, so the swap happens when QualifiedName
            // reads the sequence.
            return name.Name.Identifiers.Select(i => i == debugTargetName ? originalTargetName : i);
        }
    }
}
