/*
 * Supplies the compiler services for the built application debug target, where the executable
 * already exists. It builds a BuiltApplicationDebugTargetCompiler from the target information and
 * project services, creates no deployer, and connects the attach handler and execution target to
 * the envoy's protocol channel. Executable information arrives through AddExecutableInfo, which
 * renames each entry from the debug file's target to this envoy's own absolute qualified name and
 * stores it in a dictionary. The execution target later looks entries up through
 * GetNativeExecutableInfo, so the info must be added before any lookup by that name.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.RemoteNativeTarget.SourceModel;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.RemoteNativeTarget.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.MocCommon.Components.Execution;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.SourceModel;
using NationalInstruments.Restricted.NativeTarget;
using NationalInstruments.Restricted.NativeTarget.Compiler;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.SourceModel;
using IJsonTypeSerialization = NationalInstruments.NativeTarget.Serialization.IJsonTypeSerialization;

namespace NationalInstruments.RemoteNativeTarget.Compiler
{
    [ExportEnvoyServiceFactory(typeof(ITargetCompilerServices))]
    [BindsToKeyword("BuiltApplicationDebugTarget", "NationalInstruments.RemoteNativeTarget.SourceModel")]
    internal sealed class BuiltApplicationDebugTargetCompilerServicesInitialization : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new BuiltApplicationDebugTargetCompilerServices();
        }
    }

    [TargetModel("BuiltApplicationDebugTarget", typeof(BuiltApplicationDebugTargetCompilerServices), 0, typeof(ITargetCompilerServices))]
    internal class BuiltApplicationDebugTargetCompilerServices : RemoteNativeTargetCompilerServices
    {
        /// <summary>
        /// Keyed by the retargeted name, so the keys carry this envoy's qualified name rather than
        /// the one from the debug file. AddExecutableInfo writes it and GetNativeExecutableInfo
        /// reads it.
        /// </summary>
        private readonly IDictionary<CompilableDefinitionName, INativeExecutableInfo> _nativeExecutableInfos = new Dictionary<CompilableDefinitionName, INativeExecutableInfo>();

        /// <inheritdoc />
        protected override RemoteNativeTargetCompiler InitializeCompiler(IRemoteNativeTargetInformation info)
        {
            // The moc compiler and persistent cache come from the associated envoy's project,
            // while the JSON serializer and type service query come from shared host exports.
            return new BuiltApplicationDebugTargetCompiler(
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

        /// <inheritdoc />
        protected override RemoteNativeTargetDeployer InitializeDeployer()
        {
            // We already have an executable to run. No need for a deployer
            return null;
        }

        /// <inheritdoc />
        protected override IAttachHandler InitializeAttachHandler()
        {
            // First() throws InvalidOperationException if the envoy exposes no
            // IProtocolChannelManagementService, so attaching needs that service to be present.
            var protocolService = AssociatedEnvoy.QueryService<IProtocolChannelManagementService>().First();
            var dispatcher = protocolService.ProtocolDispatcher;
            var communicationManager = protocolService.CommunicationManager;
            var scheduledActivity = Host.GetSharedExportedValue<IScheduledActivityManager>();
            return new AttachHandler(dispatcher, scheduledActivity, communicationManager);
        }

        /// <inheritdoc/>
        protected override RemoteExecutionTarget InitializeExecutionTarget()
        {
            var protocolService = AssociatedEnvoy.QueryService<IProtocolChannelManagementService>().First();
            var protocolDispatcher = protocolService.ProtocolDispatcher;
            // Both dispatchers come from the same channel service, but they fill different
            // parameters of RemoteExecutionTarget.Create.
            var dispatcher = protocolService.Dispatcher;

            //We must get a memoized version of our target name, otherwise we'll make a new object everytime we compile
            var targetName = Compiler.TargetName;

            // As with the protocol service, the debug map and debug state info services must exist
            // on the envoy, or First() throws.
            var debugMapService = AssociatedEnvoy.QueryService<IDebugMapService>().First();

            var debugStateInfoService = AssociatedEnvoy.QueryService<IDebugStateInfoService>().First();

            // GetNativeExecutableInfo is passed as a delegate, so the dictionary is read each time
            // the delegate is called. Entries added after the execution target is created can
            // therefore still be found.
            var executionTarget = RemoteExecutionTarget.Create(Host, dispatcher, protocolDispatcher, GetNativeExecutableInfo, targetName, null, null, debugMapService, debugStateInfoService);

            return executionTarget;
        }

        internal void AddExecutableInfo(IEnumerable<INativeExecutableInfo> executableInfos, QualifiedName debugFileTargetName)
        {
            // Being off the host thread is only logged as an error. The method still goes on and
            // writes the dictionary.
            if (!Host.CheckAccess())
            {
                Log.ReportError(2522331941, $"{nameof(INativeExecutableInfo)} should only be set by the main thread");
            }
            // This envoy's absolute qualified name replaces debugFileTargetName in every
            // executable name.
            var ourTargetName = GetAssociatedEnvoyIfAttached().MakeAbsoluteQualifiedName();
            foreach (var executableInfo in executableInfos)
            {
                var retargetedName = RetargetEditorName(executableInfo.Name, debugFileTargetName, ourTargetName);
                // Dictionary.Add throws ArgumentException if two infos retarget to the same name,
                // including a name added by an earlier call.
                _nativeExecutableInfos.Add(retargetedName, executableInfo);
            }
        }

        /// <summary>
        /// Only SourceName is retargeted. The owning component runtime name and subscope are copied
        /// unchanged.
        /// </summary>
        private CompilableDefinitionName RetargetEditorName(CompilableDefinitionName editorName, QualifiedName debugFileTargetName, QualifiedName newTargetName)
        {
            return new CompilableDefinitionName(
                BuiltApplicationDebugTargetUtilities.RetargetAbsoluteQualifiedName(editorName.SourceName, debugFileTargetName, newTargetName),
                editorName.OwningComponentRuntimeName, editorName.Subscope);
        }

        /// <inheritdoc/>
        protected override INativeExecutableInfo GetNativeExecutableInfo(CompilableDefinitionName identity)
        {
            // The indexer throws KeyNotFoundException for an identity that AddExecutableInfo never
            // registered.
            return _nativeExecutableInfos[identity];
        }
    }
}
