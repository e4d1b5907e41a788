using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This class provides symbol validation required by Workspace and project tools
    /// </summary>
    [Weight(0.25)]
    [ExportEnvoyServiceFactory(typeof(IProvideNameScopingInfo))]
    [BindsToModelDefinitionType(NationalInstruments.VI.SourceModel.VirtualInstrument.VIModelDefinitionType)]
    [BindsToKeyword(NationalInstruments.VI.SourceModel.VirtualInstrument.VIMocIdentifier)]
    public class VIProvideNameScopingInfoFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Returns an instance of VIProvideNameScopingInfo
        /// </summary>
        /// <returns>EnvoyService</returns>
        protected override NationalInstruments.SourceModel.Envoys.EnvoyService CreateService()
        {
            // Each request builds a new service instance; no state is shared between the envoys it
            // is bound to.
            return new VIProvideNameScopingInfo();
        }
    }

    /// <summary>
    /// Provides Name Scoping information accepted by Workspace and project tools
    /// </summary>
    public class VIProvideNameScopingInfo : ProvideNameScopingInfo
    {
        /// <summary>
        /// Accesses the language name of a document.
        /// </summary>
        /// <value>Language name of a document.</value>
        public override string DocumentLanguageName
        {
            get
            {
                // Every document served by this factory reports the same language name, whatever
                // its content.
                return NationalInstruments.VI.Resources.VILanguageNames.G;
            }
        }
    }
}
