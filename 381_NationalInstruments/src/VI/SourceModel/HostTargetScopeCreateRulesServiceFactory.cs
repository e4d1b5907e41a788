namespace NationalInstruments.VI.SourceModel
{
    using NationalInstruments.Core;
    using NationalInstruments.SourceModel.Envoys;

    /// <summary>
    /// Factory for creating an <see cref="ICreateItemsInScopeRules"/> envoy service for diagrams that use the native desktop target.
    /// Please see <see cref="EnvoyServiceFactory"/> for furstther details.
    /// </summary>
    /// <seealso cref="EnvoyServiceFactory"/>
    /// <seealso cref="ICreateItemsInScopeRules"/>
    [ExportEnvoyServiceFactory(typeof(ICreateItemsInScopeRules))]
    [BindsToKeyword(NativeDesktopTarget)]
    public class HostTargetScopeCreateRulesServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// The key for native desktop targets.
        /// </summary>
        public const string NativeDesktopTarget = "InProcessNativeDesktopTarget";

        /// <summary>
        /// Creates an instance of the service created by this factory.
        /// </summary>
        /// <returns>An instance of the service created by this factory.</returns>
        protected override EnvoyService CreateService()
        {
            // Diagrams bound to the native desktop target keyword get this rules service.
            return new AllowSupportForItemsInScopeService();
        }
    }
}
