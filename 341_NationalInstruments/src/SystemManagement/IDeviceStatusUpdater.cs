namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// The exported poller of the discovered devices' status.
    /// </summary>
    public interface IDeviceStatusUpdater
    {
        /// <summary>
        /// Gets or sets whether the status is polled.
        /// </summary>
        bool UpdaterEnabled { get; set; }
    }
}
