using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.RemoteNativeTarget.SourceModel
{
    /// <summary>
    /// Contains functionality to create a service for a BuiltApplicationDebugTarget.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ITargetInfoService))]
    [NationalInstruments.Core.BindsToKeyword("BuiltApplicationDebugTarget", "NationalInstruments.RemoteNativeTarget.SourceModel")]
    public sealed class BuiltApplicationDebugTargetServiceInitialization : EnvoyServiceFactory
    {
        /// <summary>
        /// Method to create an instance of the service used by the factory.
        /// </summary>
        /// <returns>A service object</returns>
        protected override EnvoyService CreateService()
        {
            // The service always reports the envoy as a target. Its top-level envoys are created
            // and removed automatically from the children of the scoping construct and are never
            // user-managed.
            return new BuiltApplicationDebugTargetInfoService();
        }

        /// <summary>
        /// Provides information about a Built Application Debug Target.
        /// </summary>
        private class BuiltApplicationDebugTargetInfoService : EnvoyService, ITargetInfoService
        {
            /// <summary>
            /// Gets a value indicating whether the top-level envoys are user-managed or not. If true, envoys are not automatically created or removed based upon the children of the scoping construct.
            /// </summary>
            /// <value><c>true</c> if [are top level envoys user managed]; otherwise, <c>false</c>.</value>
            public bool AreTopLevelEnvoysUserManaged => false;

            /// <summary>
            /// Gets a value indicating whether this instance is target.
            /// </summary>
            /// <value><c>true</c> if this instance is target; otherwise, <c>false</c>.</value>
            public bool IsTarget => true;
        }
    }
}
