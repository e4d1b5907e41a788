/*
 * Declares license handling for an organization. It exposes and validates the server license
 * version, checks licenses out for several minions at once, and checks a single minion's license
 * back in.
 */
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using System.Threading.Tasks;
using NationalInstruments.SystemsManagementService.Infrastructure.License;
using System.Collections.Generic;

namespace NationalInstruments.SystemsManagementService.WebApi.Core
{
    public interface ILicenseManager
    {
        string ServerLicenseVersion { get; }

        Task<string> ValidateServerLicenseVersion(string orgId);

        Task CheckInLicense(string orgId, string minionId, string licenseName, string licenseVersion);

        Task<CheckoutUserLicensesResponse> CheckOutLicenses(string orgId, IEnumerable<string> minions, string licenseName, string licenseVersion);
    }
}
