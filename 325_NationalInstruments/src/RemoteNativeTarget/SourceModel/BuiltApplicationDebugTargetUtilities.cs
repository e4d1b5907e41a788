using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Core;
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
    }
}
