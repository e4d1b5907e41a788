using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using Microsoft.Win32;
using NationalInstruments.Skyline.License.LicenseMessages;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.Salt.Core
{
    /// <summary>
    /// Lightweight facade for License Manager.
    /// </summary>
    internal static class LicenseManager
    {
        public const string ClientLicenseName = "SystemLink_SysMgmtNode";

        /// <summary>
        /// Used when the registry value is missing or cannot be read, so a version is always sent
        /// with the request.
        /// </summary>
        private const string LicenseDefaultVersion = "18.0";
        private const string LicenseRegistryKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\National Instruments\Systems Management\License\CurrentVersion";
        private const string LicenseRegistryValue = "LicenseVersion";
        private const string ServerLicenseName = "SystemLink_SysMgmtSvr";

        /// <summary>
        /// In milliseconds; it bounds each blocking request made in this class.
        /// </summary>
        private const int DefaultTimeout = 30000; // 30 seconds

        /// <summary>
        /// Validates that the server has a valid version of their license and returns the server version of the license.
        /// </summary>
        /// <param name="communicator">The communicator.</param>
        /// <returns>The current version of the license, null if there is no valid license installed.</returns>
        public static string ValidateServerLicenseVersion(IAmqpServiceCommunicator communicator)
        {
            // we are getting the license versions from Registry
            var serverVersion = GetServerLicenseVersion();

            // Only the server license component is queried, so only the first status in the reply
            // is checked below.
            var licenseReq = new ComponentStatusRequest
            {
                Name = ServerLicenseName,
                Version = serverVersion
            };
            var licenseComponentStatusesRequest = new LicenseGetComponentsStatusesRequest(new List<ComponentStatusRequest> {licenseReq},
                DemoStartMode.DemoStartModeEnable);
            var licenseComponentsStatusResponse = communicator.PublishRequest(licenseComponentStatusesRequest, DefaultTimeout);
            // A null reply, such as no answer within the timeout, is reported as having no valid
            // license.
            if (licenseComponentsStatusResponse == null)
            {
                return null;
            }

            var statuses = licenseComponentsStatusResponse.ToLicenseGetComponentsStatusesResponse().Result;
            // The license counts as valid only if a status came back, it is not invalid, and it is
            // a server checkout.
            if (!statuses.Any() || statuses[0].Status == LicenseStatus.LicenseStatusInvalid || !statuses[0].IsServerCheckout)
            {
                return null;
            }

            return serverVersion;
        }

        /// <summary>
        /// Gets the server license version.
        /// </summary>
        /// <returns>The license version in string format.</returns>
        private static string GetServerLicenseVersion()
        {
            try
            {
                // Registry.GetValue returns the default when the value is absent, but returns null
                // when the key itself is missing; the cast fails if the value is not a string.
                return (string)Registry.GetValue(LicenseRegistryKey, LicenseRegistryValue, LicenseDefaultVersion);
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is SecurityException || ex is IOException || ex is ArgumentException)
            {
                // A registry read failure is treated like an absent value rather than ending
                // validation.
                return LicenseDefaultVersion;
            }
        }

        /// <summary>
        /// Checks in the input license.
        /// </summary>
        /// <param name="communicator">The communicator.</param>
        /// <param name="minionId">Minion Id to check in the license.</param>
        /// <param name="licenseName">The license name</param>
        /// <param name="licenseVersion">The license version</param>
        public static void CheckInLicense(IAmqpServiceCommunicator communicator, string minionId, string licenseName, string licenseVersion)
        {
            var licenseReq = new ComponentStatusRequest
            {
                Name = licenseName,
                Version = licenseVersion
            };
            // A single license component is checked in for a single minion.
            var licenseCheckInRequest = new LicenseCheckInUserLicensesRequest(new List<ComponentStatusRequest> { licenseReq },
                    new List<string> { minionId });
            // We do not need a response from the licensing service so just publish the request without waiting for a response.
            communicator.PublishRequestAsync(licenseCheckInRequest);
        }

        /// <summary>
        /// Checks out the license.
        /// </summary>
        /// <param name="communicator">The communicator.</param>
        /// <param name="minions">The minions to check out license for</param>
        /// <param name="licenseName">The license name of the check out request</param>
        /// <param name="licenseVersion">The license version of the check out request</param>
        /// <returns>The response of checkout call containing the state of the license seats and the feasibility of the check out operation.</returns>
        public static LicenseCheckOutUserLicensesResponse CheckOutLicenses(IAmqpServiceCommunicator communicator,
            IEnumerable<string> minions, string licenseName, string licenseVersion)
        {
            var licenseReq = new ComponentStatusRequest
            {
                Name = licenseName,
                Version = licenseVersion
            };
            // The minions are materialized into a list once, so a lazy sequence is enumerated only
            // here.
            var licenseCheckOutRequest = new LicenseCheckOutUserLicensesRequest(new List<ComponentStatusRequest> { licenseReq }, minions.ToList());
            var response = communicator.PublishRequest(licenseCheckOutRequest, DefaultTimeout);
            // Returns null when no reply arrives within the timeout, so callers must handle null.
            return response?.ToLicenseCheckOutUserLicensesResponse();
        }
    }
}
