using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Core;
using NationalInstruments.Core.Web;
using NationalInstruments.RemoteNativeTarget.DataTypes;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.RemoteNativeTarget.SourceModel
{
    /// <summary>
    /// Helpers for the debug target that stands for a built application: the target whose model definition type is
    /// the BuiltApplicationDebugTarget keyword its factories and services bind to.
    /// </summary>
    public static class BuiltApplicationDebugTargetUtilities
    {
        private static readonly BindingKeyword BuiltApplicationDebugTargetKeyword =
            new BindingKeyword("BuiltApplicationDebugTarget", "NationalInstruments.RemoteNativeTarget.SourceModel");

        /// <summary>
        /// Gets whether the target scope is a built application's debug target.
        /// </summary>
        public static bool IsDebugTarget(this ITargetScopeService targetScope)
        {
            return targetScope != null && targetScope.Envoy.IsDebugTarget();
        }

        /// <summary>
        /// Gets whether the envoy is a built application's debug target.
        /// </summary>
        public static bool IsDebugTarget(this Envoy envoy)
        {
            return envoy != null && envoy.ModelDefinitionType.Equals(BuiltApplicationDebugTargetKeyword);
        }

        /// <summary>
        /// Gets the name a debug target shows for its scope: its own name, which already tells the application and
        /// the debug session apart (such as "Application (Debug 1)").
        /// </summary>
        public static string GenerateDisplayName(Envoy debugTarget)
        {
            return debugTarget?.Name.Last ?? string.Empty;
        }

        /// <summary>
        /// Gets the name of a debug target member's counterpart in the original target of the debugging group: the same
        /// name with the debug target's name replaced by the original target's, as a debug target's built packages are
        /// looked up in the original target.
        /// </summary>
        public static QualifiedName GetDebuggingGroupCounterpartName(QualifiedName debugTargetMemberName, Envoy debugTarget)
        {
            var originalTargetName = EnvoyDebuggingGroup.GetDebuggingGroupTargets(debugTarget).First().Name.Last;
            var debugTargetName = debugTarget.Name.Last;
            return new QualifiedName(debugTargetMemberName.Identifiers.Select(i => i == debugTargetName ? originalTargetName : i));
        }
    
        /// <summary>
        /// Gets an absolute name moved from one target to another: a name under the old target's name is put under the
        /// new target's name; any other name stays as it is.
        /// </summary>
        public static QualifiedName RetargetAbsoluteQualifiedName(QualifiedName name, QualifiedName oldTargetName, QualifiedName newTargetName)
        {
            return name.TryTrimBeginningSegment(oldTargetName, out var rest) ? QualifiedName.Join(newTargetName, rest) : name;
        }

        /// <summary>
        /// Connects to a built application's debug target; a connection that fails throws, with the protocol's error.
        /// </summary>
        public static async Task ConnectToBuiltApplicationDebugTargetAsync(IInteractiveSessionConnectionService connectionService, CompileCancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCanceled();
            var result = await connectionService.TryEnsureConnectedAsync();
            if (!result.IsSuccess())
            {
                throw new RemoteNativeTargetProtocolDisconnectedException($"Unable to connect to the built application's debug target ({result}).");
            }
        }

        /// <summary>
        /// Deletes a debug target from its project when its debug session ends.
        /// </summary>
        public static void DeleteDebugTarget(ITargetScopeService debugTargetScope)
        {
            var envoy = debugTargetScope?.Envoy;
            if (envoy != null && !envoy.IsDeleted)
            {
                envoy.Delete();
            }
        }

        /// <summary>
        /// Gets the application a debug target was launched for: the counterpart, in the debug target's original target,
        /// of the application component the debug target holds (as a debug target's application finds it).
        /// </summary>
        public static Envoy GetOriginalApplicationEnvoy(this Envoy debugTarget)
        {
            var debugApplication = debugTarget.GetDescendantsBreadthFirst().OfType<Envoy>()
                .First(envoy => envoy.TryGetComponentTypeUnsafe(out var type) && type == ComponentType.Application);
            var originalName = GetDebuggingGroupCounterpartName(debugApplication.MakeAbsoluteQualifiedName(), debugTarget);
            return debugTarget.Project.Resolve(originalName).First();
        }

        /// <summary>
        /// Gets the address of the machine an application runs on, where its debug service is looked up: the first of its
        /// target's addresses that resolves to an IPv4 address; an application of a target with no remote target
        /// information (the local desktop) runs on this machine.
        /// </summary>
        public static async Task<IPAddress> GetDebugMachineAddressAsync(Envoy applicationEnvoy, CompileCancellationToken cancellationToken)
        {
            var targetInformation = applicationEnvoy.GetOwningTrueTargetScope()?.Envoy
                .QueryService<IRemoteNativeTargetInformationService>().FirstOrDefault()?.TargetInformation;
            if (targetInformation == null)
            {
                return IPAddress.Loopback;
            }
            using (var translator = cancellationToken.AllocateSystemTokenTranslator())
            {
                foreach (var hostName in targetInformation.Addresses)
                {
                    cancellationToken.ThrowIfCanceled();
                    var address = (await hostName.TryResolveToIPv4AddressesAsync(translator.SystemToken)).FirstOrDefault();
                    if (address != null)
                    {
                        return address;
                    }
                }
            }
            throw new RemoteNativeTargetProtocolDisconnectedException($"None of the addresses of the target of {applicationEnvoy.Name} resolves.");
        }

        /// <summary>
        /// Gets the diagram flags (probes and breakpoints) of the project that stand on the envoys under a target.
        /// </summary>
        public static IEnumerable<DiagramFlag> GetAllDiagramFlagsUnderTarget(Envoy targetEnvoy)
        {
            var managers = new DiagramFlagManager[] { ProbeManager.GetProbeManager(targetEnvoy), BreakpointManager.GetBreakpointManager(targetEnvoy) };
            return managers.Where(manager => manager != null)
                .SelectMany(manager => manager.Components.OfType<DiagramFlag>())
                .Where(flag => flag.Envoy != null && flag.Envoy.GetOwningTrueTargetScope()?.Envoy == targetEnvoy)
                .ToList();
        }

        /// <summary>
        /// Gets an application and the library components it can call: the libraries beside it under its target (the
        /// tree records no list of the libraries an application calls, so all of its target's are taken).
        /// </summary>
        public static IEnumerable<Envoy> GetApplicationAndDependentComponents(this Envoy applicationEnvoy)
        {
            yield return applicationEnvoy;
            var target = applicationEnvoy.GetOwningTrueTargetScope()?.Envoy;
            if (target == null)
            {
                yield break;
            }
            foreach (var envoy in target.GetDescendantsBreadthFirst().OfType<Envoy>())
            {
                if (envoy != applicationEnvoy && envoy.TryGetComponentTypeUnsafe(out var type) && type == ComponentType.Library)
                {
                    yield return envoy;
                }
            }
        }

        /// <summary>
        /// Puts a component of the original target into a debug target: a duplicate of its envoy under the debug target,
        /// which shares the original's file.
        /// </summary>
        public static Envoy DuplicateComponentToBuiltApplicationDebugTarget(this Envoy componentEnvoy, ITargetScopeService debugTargetScope)
        {
            return debugTargetScope.Envoy.AddDuplicateEnvoy(componentEnvoy);
        }

        /// <summary>
        /// Gets the debug target of an application's target, made when the target has none yet: a built-application
        /// debug target in the project, from the first factory that can debug on the machine at the given address, named
        /// after the application with the first free debug number, in the original target's debugging group, and given
        /// the machine's address and the original target's system and processor (the local desktop's: 64-bit Windows).
        /// </summary>
        public static ITargetScopeService GetOrCreateBuiltApplicationDebugTarget(this Envoy originalApplicationEnvoy, IPAddress debugMachineAddress)
        {
            var originalTarget = originalApplicationEnvoy.GetOwningTrueTargetScope().Envoy;
            var existingDebugTarget = EnvoyDebuggingGroup.GetDebuggingGroupTargets(originalTarget).FirstOrDefault(IsDebugTarget);
            if (existingDebugTarget != null)
            {
                return existingDebugTarget.QueryService<ITargetScopeService>().First();
            }

            var project = originalApplicationEnvoy.Project;
            var debugTarget = CreateDebugTarget(project, debugMachineAddress, originalApplicationEnvoy.Name.Last);
            EnvoyDebuggingGroup.AssociateDebuggingGroupTarget(originalTarget, debugTarget.Envoy);

            var originalInformation = originalTarget.QueryService<IRemoteNativeTargetInformationService>().FirstOrDefault()?.TargetInformation;
            var debugTargetInformation = debugTarget.Envoy.QueryService<IMutableTargetInformation>().FirstOrDefault();
            debugTargetInformation?.UpdateTargetInformation(originalInformation?.Processor ?? TargetProcessor.X64,
                originalInformation?.OperatingSystem ?? TargetOperatingSystem.WindowsCommon);
            return debugTarget;
        }

        /// <summary>
        /// Makes the debug target for attaching to an application already running as a process (no original application in
        /// the project): a built-application debug target named after the process with the first free debug number, given
        /// the machine's address, and on this machine the local desktop's system and processor (64-bit Windows); elsewhere the
        /// target's system stays unknown until the target reports it. Each attach gets its own debug target (the debug session
        /// deletes it when it ends).
        /// </summary>
        public static ITargetScopeService GetOrCreateBuiltApplicationDebugTarget(Project project, IPAddress debugMachineAddress, NationalInstruments.MocCommon.Components.Execution.DebugServiceName debugServiceName)
        {
            var debugTarget = CreateDebugTarget(project, debugMachineAddress, debugServiceName.DebugAttachableName);
            if (IPAddress.IsLoopback(debugMachineAddress))
            {
                debugTarget.Envoy.QueryService<IMutableTargetInformation>().FirstOrDefault()?.UpdateTargetInformation(TargetProcessor.X64, TargetOperatingSystem.WindowsCommon);
            }
            return debugTarget;
        }

        private static ITargetScopeService CreateDebugTarget(Project project, IPAddress debugMachineAddress, string applicationName)
        {
            var factory = project.Host.GetSharedExportedValues<IBuiltApplicationDebugTargetFactory>()
                .FirstOrDefault(f => f.CanCreateDebugTarget(debugMachineAddress));
            if (factory == null)
            {
                throw new System.NotSupportedException($"No debug target can debug an application on {debugMachineAddress}.");
            }

            var targetNames = new HashSet<string>(project.GetTargets(true).Select(t => t.Envoy.Name.Last));
            var debugNumber = 1;
            while (targetNames.Contains($"{applicationName} (Debug {debugNumber})"))
            {
                debugNumber++;
            }
            var debugTarget = factory.CreateDebugTarget(project, $"{applicationName} (Debug {debugNumber})");
            debugTarget.Envoy.QueryService<IMutableTargetInformation>().FirstOrDefault()?.UpdateTargetAddresses(new[] { debugMachineAddress.ToString() });
            return debugTarget;
        }
    }
}
