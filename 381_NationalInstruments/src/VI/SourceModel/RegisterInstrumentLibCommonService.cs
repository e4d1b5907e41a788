namespace NationalInstruments.VI.SourceModel
{
    #region Using Directives
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.ModelServices.Envoys;
    using NationalInstruments.Core;

    #endregion
    /// <summary>
    /// Registers the common alriren.lib
    /// </summary>
    [ExportEnvoyServiceFactoryAttribute(typeof(RegisterRepositoryManagerService))]
    [BindsToKeyword("InProcessNativeDesktopTarget")]
    [BindsToKeyword("AnyTarget")]
    [BindsToKeyword("BuildSpecification")]
    [BindsToKeyword("BuildSpecificationReference")]
    [BindOnTargeted]
    public sealed class RegisterInstrumentLibCommonServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates the envoy service.
        /// </summary>
        /// <returns>The envoy service that supports the InstrumentLibCommon folder</returns>
        protected override EnvoyService CreateService()
        {
            // The factory binds to the same keywords as the vi.lib factory, so both folders are
            // registered for the same targets.
            return Host.CreateInstance<RegisterInstrumentLibCommonService>();
        }
    }

    /// <summary>
    /// Service to register common labview source code from alriren.lib
    /// </summary>
    public sealed class RegisterInstrumentLibCommonService : RegisterRepositoryManagerService
    {
        /// <summary>
        /// The folder name where the header files are located
        /// </summary>
        private const string FolderNameConst = "alriren.lib";

        /// <summary>
        /// The relative path to the Resources folder
        /// </summary>
        public const string InstrumentLibDirectory = "Resources/" + FolderNameConst;

        /// <summary>
        /// Gets the name of the folder that contains all the common labview code.
        /// </summary>
        protected override string OuterFolderName
        {
            get
            {
                return FolderNameConst;
            }
        }

        /// <summary>
        /// Gets the name of the folder that contains all the common Lib repositories components
        /// </summary>
        /// <remarks>This should match the value in RegistrySchema.xml</remarks>
        protected override string InnerFolderName
        {
            get
            {
                // Null means no inner folder, so alriren.lib itself is registered as the folder.
                return null;
            }
        }
    }
}
