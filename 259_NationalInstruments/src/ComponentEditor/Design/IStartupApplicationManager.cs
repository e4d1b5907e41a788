using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Manages which application runs at startup.
    /// </summary>
    public interface IStartupApplicationManager
    {
        /// <summary>
        /// Determines whether running as startup is available.
        /// </summary>
        /// <returns>True if available.</returns>
        bool IsRunAsStartupAvailable();

        /// <summary>
        /// Determines whether the component is the startup application.
        /// </summary>
        /// <param name="componentEnvoy">The component envoy.</param>
        /// <returns>True if the component is the startup application.</returns>
        bool IsStartupApplication(Envoy componentEnvoy);

        /// <summary>
        /// Sets or clears the component as the startup application.
        /// </summary>
        /// <param name="componentEnvoy">The component envoy.</param>
        /// <param name="isStartup">Whether the component is the startup application.</param>
        void SetAsStartup(Envoy componentEnvoy, bool isStartup);
    }
}
