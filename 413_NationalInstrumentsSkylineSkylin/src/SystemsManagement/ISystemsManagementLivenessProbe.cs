namespace NationalInstruments.Skyline.SkylineUtilities.SystemsManagement
{
    /// <summary>
    /// Provides a means for other services to determine if the Systems Management Grain Service is currently running.
    /// </summary>
    public interface ISystemsManagementLivenessProbe
    {
        /// <summary>
        /// Gets a value indicating whether the Systems Management Grain Service is currently running.
        /// </summary>
        bool IsServiceRunning { get; }
    }
}
