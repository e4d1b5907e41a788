using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Manages whether a given component envoy has been configured as the startup application.
    /// </summary>
    public interface IStartupApplicationManager
    {
        /// <summary>
        /// Returns whether the Run as Startup switch is available to be used.
        /// </summary>
        bool IsRunAsStartupAvailable();

        /// <summary>
        /// Returns whether or not the given component envoy has been configured as the startup application.
        /// </summary>
        /// <param name="componentEnvoy">The component envoy.</param>
        bool IsStartupApplication(Envoy componentEnvoy);

        /// <summary>
        /// Sets whether or not the given component envoy has been configured as the startup application.
        /// </summary>
        /// <param name="componentEnvoy">The component envoy.</param>
        /// <param name="isStartup">True to configure the component as the startup application.</param>
        void SetAsStartup(Envoy componentEnvoy, bool isStartup);
    }
}
