using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// Represents a system during the discovery process.
    /// </summary>
    /// <remarks>This class is used to publish results back to the APIs.</remarks>
    internal class SystemInfo
    {
        /// <summary>
        /// The response must not be null; its StatusCode is read before any other check.
        /// </summary>
        internal SystemInfo(SystemInfoResponseData systemInfoResponse)
        {
            StatusCode = (ErrorCode)systemInfoResponse.StatusCode;
            Request = systemInfoResponse.Request == null
                          ? null
                          : new SystemCredentials(systemInfoResponse.Request);
            // A negative StatusCode is an HRESULT failure. In that case SystemInformation stays
            // null even if the response carries a Result.
            SystemInformation = systemInfoResponse.Result == null || systemInfoResponse.StatusCode < 0
                          ? null
                          : new DiscoveredSystem(systemInfoResponse.Result);
        }

        /// <summary>
        /// Gets the status code of the request, indicating whether it succeeded or failed.
        /// </summary>
        /// <value>An HRESULT.</value>
        public ErrorCode StatusCode { get; private set; }

        /// <summary>
        /// Gets the system ID, IP address, or hostname that this response was generated from.
        /// </summary>
        public SystemCredentials Request { get; private set; }

        /// <summary>
        /// Gets the information about the discovered system.
        /// </summary>
        /// <remarks>
        /// This property will be <see langword="null"/> if the request failed or returned no result.
        /// </remarks>
        public DiscoveredSystem SystemInformation { get; private set; }
    }
}
