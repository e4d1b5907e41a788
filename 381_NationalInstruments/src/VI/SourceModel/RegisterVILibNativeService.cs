using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Factory for the service that registers VI.lib/Native.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(RegisterRepositoryManagerService))]
    [BindsToKeyword(RegisterVILibNativeService.TargetModelName)]
    [BindsToKeyword(RegisterVILibNativeService.BindingKeywordForVILib)]
    [BindsToKeyword("AnyTarget")]
    [BindsToKeyword("BuildSpecification")]
    [BindsToKeyword("BuildSpecificationReference")]
    [BindOnTargeted]
    public class RegisterVILibNativeServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Binds for the native target, the vi.lib keyword, any target and both build-specification
        /// keywords, so the folder is registered in each of those contexts.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<RegisterVILibNativeService>();
        }
    }

    /// <summary>
    /// Service that registers VI.lib/Native.
    /// </summary>
    public class RegisterVILibNativeService : RegisterRepositoryManagerService
    {
        /// <summary>
        /// The target model name
        /// </summary>
        public const string TargetModelName = "InProcessNativeDesktopTarget";

        /// <summary>
        /// The binding keyword for VILib
        /// </summary>
        public const string BindingKeywordForVILib = "NativeViLibBindingKeyword";

        /// <summary>
        /// Gets the name of the outer folder.
        /// </summary>
        protected override string OuterFolderName
        {
            get
            {
                // Together with InnerFolderName this names the repository folder vi.lib/Native
                // registered by the base service.
                return "vi.lib";
            }
        }

        /// <summary>
        /// Gets the name of the inner folder.
        /// </summary>
        protected override string InnerFolderName
        {
            get
            {
                return "Native";
            }
        }
    }
}
