namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// A factory of a service of the project itself: it binds only to envoys that the project holds directly (such as
    /// the project's settings envoy), not to those of the libraries and files under it.
    /// </summary>
    public abstract class ProjectEnvoyServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override bool VerifyBinding(Envoy envoy)
        {
            return envoy.EnvoyManager is Project && base.VerifyBinding(envoy);
        }
    }
}
