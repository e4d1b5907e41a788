using NationalInstruments.Core;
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
    }
}
