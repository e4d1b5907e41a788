using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Defines an envoy service factory for facade that knows how to layout the VI Panel.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IPanelAutoLayoutFacade))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    public class VIPanelAutoLayoutFacadeFactory : EnvoyServiceFactory, IPanelAutoLayoutFacadeFactory
    {
        #region IPanelAutoLayoutFacadeFactory Members

        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // Each request builds a new facade, so no layout state is shared between uses.
            return new VIPanelAutoLayoutFacade();
        }

        /// <inheritdoc />
        public IPanelAutoLayoutFacade CreateFacade()
        {
            // Builds a new instance in the same way as CreateService, so both entry points give an
            // equal facade.
            return new VIPanelAutoLayoutFacade();
        }
        #endregion
    }
}
