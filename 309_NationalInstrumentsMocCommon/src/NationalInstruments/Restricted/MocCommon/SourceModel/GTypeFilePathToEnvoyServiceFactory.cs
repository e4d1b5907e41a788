using System.ComponentModel.Composition;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.MocCommon.SourceModel
{
    /// <summary>
    /// This service factory will find the appropriate envoy for a given .gtype file on disk.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IFindEnvoyForStoragePathService))]
    [BindsToModelDefinitionType("NationalInstruments.MocCommon.Modeling.TypeDefinition")]
    public class GTypeFilePathToEnvoyServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates an instance of <see cref="GTypeFilePathToEnvoyService"/>.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            // A new service is created per call, so no state is shared between envoys.
            return new GTypeFilePathToEnvoyService();
        }

        /// <summary>
        /// Only the display name differs from the default lookup; finding the envoy for a storage
        /// path is left to the base service.
        /// </summary>
        private sealed class GTypeFilePathToEnvoyService : FindEnvoyForStoragePathDefaultService
        {
            /// <inheritdoc/>
            public override string EnvoyManagerDisplayName => LocalizedStrings.GTypeClass_DisplayName;
        }
    }
}
