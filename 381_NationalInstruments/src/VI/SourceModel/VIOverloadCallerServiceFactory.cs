/*
 * Supplies the IOverloadCallerService for envoys bound to the VirtualInstrument model definition
 * type and keyword, by having the composition host create a VIOverloadCallerService.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Factory class for the Overload Caller Service.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IOverloadCallerService))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [BindsToKeyword("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [ProvidedInterface(typeof(IOverloadCallerService))]
    [Foundation.Preserve(AllMembers = true)]
    public class VIOverloadCallerServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            // VIOverloadCallerService forwards each call to VIOverloadCallerHelper, so this
            // factory only needs to return the host-created instance.
            return Host.CreateInstance<VIOverloadCallerService>();
        }
    }
}
