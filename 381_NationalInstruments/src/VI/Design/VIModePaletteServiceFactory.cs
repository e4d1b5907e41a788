using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    ///  Creates the initialization service for the modes palette document.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IInitializeEnvoy)), BindsToModelDefinitionType("NationalInstruments.VI.Design.VIModesPaletteDocumentType")]
    public class VIModePaletteServiceFactory : EnvoyServiceFactory
    {
        #region Method Overrides
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // Each call returns a new service. The binding string must equal
            // VIModesPaletteDocumentType.ModelDefinitionTypeString for this factory to serve modes
            // palette envoys.
            return new VIModesPaletteService();
        }
        #endregion
    }
}
