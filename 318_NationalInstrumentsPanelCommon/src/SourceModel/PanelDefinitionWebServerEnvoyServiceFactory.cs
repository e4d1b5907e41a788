using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Creates the <typeparamref name="T"/> web server envoy service of each envoy it binds to. Written new (declared in
    /// no part) from its derived factories.
    /// </summary>
    /// <typeparam name="T">The envoy service.</typeparam>
    public abstract class PanelDefinitionWebServerEnvoyServiceFactory<T> : EnvoyServiceFactory
        where T : PanelDefinitionWebServerEnvoyService, new()
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new T();
        }
    }
}
