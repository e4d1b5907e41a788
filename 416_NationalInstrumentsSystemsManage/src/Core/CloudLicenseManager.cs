/*
 * Stands in for licensing with no license service. Check-in does nothing, every requested minion
 * is reported as successfully checked out, and server validation always returns the fixed version
 * string also exposed by ServerLicenseVersion.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SystemsManagementService.Infrastructure.License;

namespace NationalInstruments.SystemsManagementService.WebApi.Core
{
    public class CloudLicenseManager : ILicenseManager
    {
        private const string CloudLicense = "1.0-Cloud";

        public string ServerLicenseVersion => CloudLicense;

        public Task CheckInLicense(string orgId, string minionId, string licenseName, string licenseVersion)
        {
            return Task.CompletedTask;
        }

        public Task<CheckoutUserLicensesResponse> CheckOutLicenses(string orgId, IEnumerable<string> minions, string licenseName, string licenseVersion)
        {
            // Each minion gets a Success status with the caller's license name and version plus
            // the constants 9999 and true. The failed list is always empty. Select is lazy, so
            // statuses are built when the response is enumerated.
            var checkedOut = minions.Select(m => new UserComponentStatus(m, new ComponentStatus(licenseName, licenseVersion, LicenseStatus.Success, 9999, true)));
            var response = new CheckoutUserLicensesResponse(checkedOut, Enumerable.Empty<UserComponentStatus>());
            return Task.FromResult(response);
        }

        public Task<string> ValidateServerLicenseVersion(string orgId)
        {
            return Task.FromResult(CloudLicense);
        }
    }
}
