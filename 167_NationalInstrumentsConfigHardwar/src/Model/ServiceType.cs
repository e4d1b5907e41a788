namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// ServiceType enum
    /// </summary>
    public enum ServiceType
    {
        /// <summary>
        /// mDnsNiTcp
        /// </summary>
        mDnsNiTcp,
        /// <summary>
        /// mDnsNiRealtime
        /// </summary>
        mDnsNiRealtime,
        /// <summary>
        /// mDnsNorvoLin
        /// </summary>
        mDnsNorvoLin,
        /// <summary>
        /// mDnsNiHttp
        /// </summary>
        mDnsNiHttp,
        /// <summary>
        /// LocalSystem
        /// </summary>
        LocalSystem,
        /// <summary>
        /// LocalNetInterface
        /// </summary>
        LocalNetInterface,
        /// <summary>
        /// LocalTimeKeeper
        /// </summary>
        LocalTimeKeeper,
        /// <summary>
        /// LocalTimeSource
        /// </summary>
        LocalTimeSource,
        /// <summary>
        /// mDnsLxi
        /// </summary>
        mDnsLxi
    }
}
