/*
 * Supplies the VI function signature cache service to envoys. When the host asks for a service, it
 * creates one through the host, and the attributes bind this factory to the VirtualInstrument
 * model definition type once the model has loaded.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Foundation;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Manages addition / removal of the VIFunctionSignatureCacheService.
    /// </summary>
    [Preserve(AllMembers=true)]
    [ExportEnvoyServiceFactory(typeof (IMethodCallTarget))]
    [ProvidedInterface(typeof(IDependencyTargetExport))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [BindOnLoaded]
    public class VIFunctionSignatureCacheServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<VIFunctionSignatureCacheService>();
        }
    }
}
