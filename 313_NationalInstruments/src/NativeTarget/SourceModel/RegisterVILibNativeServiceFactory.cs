using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.NativeTarget.SourceModel
{
    /// <summary>
    /// The envoy service factory for the RegisterVILibNativeService.
    /// This factory registers the native vi.lib folder.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(RegisterRepositoryManagerService))]
    [BindsToKeyword(BindingKeywords.InProcessNativeDesktopTarget)]
    [BindsToKeyword(RegisterVILibNativeService.BindingKeywordForVILib)]
    [BindsToKeyword(BindingKeywords.AnyTarget)]
    [BindsToKeyword(BindingKeywords.BuildSpecification)]
    [BindsToKeyword(BindingKeywords.BuildSpecificationReference)]
    [BindOnTargeted] // could be HostBindable, but we can only do that for one envoy service per folder, and the RepositoryManager is already the one for the folder.
    public class RegisterVILibNativeServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// The override to create a new RegisterVILibNativeService.
        /// </summary>
        /// <returns>The RegisterVILibNativeService that was created.</returns>
        protected override EnvoyService CreateService()
        {
            // The factory is listed under the build specification and build reference keywords as
            // well as the native target ones, the same keywords the filter service checks. Each
            // call returns a new service instance.
            return new RegisterVILibNativeService();
        }
    }
}
