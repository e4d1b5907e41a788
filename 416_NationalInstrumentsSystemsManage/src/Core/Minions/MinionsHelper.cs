/*
 * Removes a set of minions from the licensing, credential and Salt services in a fixed sequence:
 * licenses of the activated ones are checked in, permanent API keys for the IDs are deleted, a
 * Delete key action is sent for each ID, and finally their Salt data is deleted. Each step is
 * awaited before the next one starts, so an exception in any step stops the remaining ones.
 */
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

#nullable enable
namespace NationalInstruments.SystemsManagementService.WebApi.Core.Minions
{
    public static class MinionsHelper
    {
        public static async Task RemoveMinionsData(
            string orgId,
            IEnumerable<string> minionIds,
            IMinionsDataStore minionsDataStore,
            ILicenseManager licenseManager,
            IMinionHttpCredentialsGenerator minionHttpCredentialsGenerator,
            ISaltClient saltClient)
        {
            // Delete license first because after deleting minion data, there is no way to find license name and version
            IEnumerable<MinionActivationPair> activated = await minionsDataStore.GetActivatedMinionsFromList(orgId, minionIds);
            // Only minions the data store reports as activated hold a license. Other IDs skip this
            // step but still go through the later ones.
            foreach (var minion in activated)
            {
                var licenseName = minion.Activation.Data.LicenseName;
                var licenseVersion = minion.Activation.Data.LicenseVersion;

                await licenseManager.CheckInLicense(orgId, minion.MinionId, licenseName, licenseVersion);
            }
            // Delete auth api keys
            await minionHttpCredentialsGenerator.DeletePermanentApiKeys(orgId, minionIds);

            // Delete minion keys
            IEnumerable<MinionKeyActionRequestModel> deleteKeyActions = minionIds.Select(minionId =>
                new MinionKeyActionRequestModel { Action = ManageKeysAction.Delete, Id = minionId });

            await saltClient.ManageKeysAsync(orgId, deleteKeyActions);

            // Delete minion data from SaltStack service
            await saltClient.DeleteMinionsSaltData(orgId, minionIds);
        }
    }
}
