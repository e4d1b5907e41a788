namespace NationalInstruments.VI.SourceModel
{
    #region Using Directives
    using System.Diagnostics.CodeAnalysis;
    using NationalInstruments.ModelServices.Envoys;
    using NationalInstruments.Core;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.ComponentModel;
    #endregion
    /// <summary>
    /// Registers the common vi.lib
    /// </summary>
    [ExportEnvoyServiceFactoryAttribute(typeof(RegisterRepositoryManagerService))]
    [BindsToKeyword("InProcessNativeDesktopTarget")]
    [BindsToKeyword("AnyTarget")]
    [BindsToKeyword("BuildSpecification")]
    [BindsToKeyword("BuildSpecificationReference")]
    [BindOnTargeted]
    public sealed class RegisterVILibCommonServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates the envoy service.
        /// </summary>
        /// <returns>The envoy service that supports the VILibCommon folder</returns>
        protected override EnvoyService CreateService()
        {
            // The host creates the service, so the host's services are available inside it.
            return Host.CreateInstance<RegisterVILibCommonService>();
        }
    }
    /// <summary>
    /// Service to register common labview source code
    /// </summary>
    public sealed class RegisterVILibCommonService : RegisterRepositoryManagerService
    {
        /// <summary>
        /// Model definition type for creating a build specification model. Must use Models built on ViewModels.
        /// </summary>
        public const string BuildSpecificationModelDefinitionType = "BuildSpecification";
        /// <summary>
        /// Model definition type for creating a referenced build specification model. Must use Models built on ViewModels.
        /// </summary>
        public const string BuildSpecificationReferenceModelDefinitionType = "BuildSpecificationReference";

        /// <summary>
        /// These names together form the paths, for example "Resources/vi.lib/Common" and
        /// "Resources/vi.lib/Native".
        /// </summary>
        private const string OuterFolderNameConst = "vi.lib";

        /// <summary>
        /// The folder name where the header files are located
        /// </summary>
        private const string InnerFolderNameConst = "Common";

        /// <summary>
        /// The folder name for Common Native Source Code.
        /// </summary>
        private const string InnerNativeFolderNameConst = "Native";

        /// <summary>
        /// The relative path to the Resources folder
        /// </summary>
        public const string VILibDirectory = "Resources/" + OuterFolderNameConst + "/" + InnerFolderNameConst;

        /// <summary>
        /// The relative path to the native Resources folder
        /// </summary>
        public const string VILibNativeDirectory = "Resources/" + OuterFolderNameConst + "/" + InnerNativeFolderNameConst;

        /// <summary>
        /// Gets the name of the folder that contains all the common labview code.
        /// </summary>
        /// <remarks>This should match the value in RegistrySchema.xml</remarks>
        protected override string OuterFolderName
        {
            get
            {
                // OuterFolderName and InnerFolderName together locate the shared folder; both must
                // agree with the registry schema.
                return OuterFolderNameConst;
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
                return InnerFolderNameConst;
            }
        }
    }
}
