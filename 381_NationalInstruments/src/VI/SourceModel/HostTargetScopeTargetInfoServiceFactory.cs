namespace NationalInstruments.VI.SourceModel
{
    using NationalInstruments.Core;
    using NationalInstruments.SourceModel.Envoys;

    /// <summary>
    /// Factory for creating an <see cref="ITargetInfoService"/> envoy service for diagrams that use the native desktop HOST target.
    /// Please see <see cref="EnvoyServiceFactory"/> for furstther details.
    /// </summary>
    /// <seealso cref="EnvoyServiceFactory"/>
    /// <seealso cref="ITargetInfoService"/>
    [ExportEnvoyServiceFactory(typeof(ITargetInfoService))]
    [BindsToKeyword(HostTargetScopeCreateRulesServiceFactory.NativeDesktopTarget)]
    public class HostTargetScopeTargetInfoServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates an instance of the service created by this factory.
        /// </summary>
        /// <returns>An instance of the service created by this factory.</returns>
        protected override EnvoyService CreateService()
        {
            // The factory binds to the same keyword constant as the create-rules factory, so both
            // services apply to the same target.
            return new StandardTargetInfoService();
        }
    }
}
