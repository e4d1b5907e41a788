namespace NationalInstruments.Config.Constants
{
    /// <summary>
    /// List of possible country code lock condition settings.
    /// </summary>
    public enum WlanCountryCodeLockCondition : uint
    {
        /// <summary>
        /// Country code lock is never asserted, can be changed by the user at any time.
        /// </summary>
        Never = 0,

        /// <summary>
        /// Country code lock is always asserted, cannot be changed by the user.
        /// </summary>
        Always = 1,

        /// <summary>
        /// Country code lock is asserted when the WLAN Adapter is active, and deasserted when it is not
        /// </summary>
        IfAdapterEnabled = 2
    }
}
