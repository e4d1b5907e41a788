using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// A Factory that exports an <see cref="ComponentItemInitialPropertiesService"/> that marks
    /// external file envoys as always included in the parent component's <see cref="ComponentDefinition"/>.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ComponentItemInitialPropertiesService))]
    [BindsToModelDefinitionType("ExternalFile", "http://www.ni.com/PlatformFramework")]
    internal class ExternalFileInitialPropertiesFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // Each call returns a new service; binding limits it to ExternalFile envoys.
            return new ExternalFileInitialPropertiesService();
        }

        private class ExternalFileInitialPropertiesService : ComponentItemInitialPropertiesService
        {
            /// <inheritdoc />
            public override bool ShouldSetAlwaysInclude(NationalInstruments.SourceModel.Envoys.Envoy envoy, IComponentSubtype componentSubtype)
            {
                // External files are always included, whatever the envoy or subtype.
                return true;
            }
        }
    }
}
