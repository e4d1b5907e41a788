using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel.Envoys
{
    /// <summary>
    /// Utility methods for registering a <see cref="ISystemDiagramResourceSignatureService"/>.
    /// </summary>
    public static class SystemDiagramResourceSignatureService
    {
        // The keyword service for the Signature keyword
        private static readonly IEnvoyBindingKeywordService _signatureKeywordService = new EnvoyBindingKeywordService(new Core.BindingKeyword[] { new Core.BindingKeyword(SystemDiagramResourceCacheServiceFactory.KeywordName, SystemDiagramResourceCacheServiceFactory.KeywordNamespace) });

        /// <summary>
        /// Registers the resource cache service, binding keyword service and resource signature service for a particular kind.
        /// </summary>
        /// <typeparam name="TKind">The KindInfo for which the keyword was registered.</typeparam>
        /// <param name="helper">The helper to register services from.</param>
        /// <param name="service">The resource signature service implementation.</param>
        public static void RegisterSystemDiagramResourceSignatureService<TKind>(this IProcessServiceBuilderHelper helper, ISystemDiagramResourceSignatureService service) where TKind : Kind
        {
            // Registering the keyword is what makes the resource cache service bind to envoys of
            // TKind; the signature service registered next is what that cache then looks up.
            helper.RegisterEnvoyBindingKeywordService<TKind>(_signatureKeywordService);
            helper.RegisterService<ISystemDiagramResourceSignatureService, TKind>(service);
        }
    }
}
