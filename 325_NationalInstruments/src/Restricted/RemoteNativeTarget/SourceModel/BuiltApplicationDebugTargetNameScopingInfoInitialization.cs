using System;
using NationalInstruments.Core;
using NationalInstruments.RemoteNativeTarget.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.RemoteNativeTarget.SourceModel
{
    /// <summary>
    /// A class used as the basis for building an envoy factory.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProvideNameScopingInfo))]
    [BindsToKeyword("BuiltApplicationDebugTarget", "NationalInstruments.RemoteNativeTarget.SourceModel")]
    internal sealed class BuiltApplicationDebugTargetNameScopingInfoInitialization : EnvoyServiceFactory
    {
        /// <summary>
        /// Method to create an instance of the service used by the factory.
        /// </summary>
        /// <returns>A service object</returns>
        protected override EnvoyService CreateService()
        {
            // The display name is recomputed from the associated envoy on every read, so it
            // reflects the envoy's current state. The document language name is always empty.
            return new BuiltApplicationDebugTargetNameScopingInfo();
        }

        /// <summary>
        /// Defines an <see cref="IProvideNameScopingInfo" /> implementation for the built application debug target.
        /// </summary>
        private class BuiltApplicationDebugTargetNameScopingInfo : ProvideNameScopingInfo
        {
            #region ProvideNameScopingInfo overrides

            /// <summary>
            /// The language name used for the BuiltApplicationDebugTarget.
            ///</summary>
            public override string DocumentLanguageName => String.Empty;

            /// <summary>
            /// The display name for the <see cref="WorkspaceEnvoy" />.
            /// </summary>
            public override string TargetScopeDisplayName => BuiltApplicationDebugTargetUtilities.GenerateDisplayName(AssociatedEnvoy);

            #endregion
        }
    }
}
