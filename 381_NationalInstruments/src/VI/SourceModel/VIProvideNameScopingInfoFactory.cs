using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Factory to create and register the naming info for the VI. 
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProvideNameScopingInfo))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [BindsToKeyword("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument.Moc")]
    [Weight(0.25)]
    public class VIProvideNameScopingInfoFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<VIProvideNameScopingInfo>();
        }
    }

    /// <summary>
    /// Service for when dealing with Virtual Instrument.
    /// </summary>
    public class VIProvideNameScopingInfo : ProvideNameScopingInfo
    {
        /// <summary>
        /// Marks documents matched by the factory above as G-language for name scoping; its 0.25
        /// weight sets its rank among competing factories.
        /// </summary>
        public override string DocumentLanguageName
        {
            get
            {
                return VILanguageNames.G;
            }
        }
    }
}
