/*
 * Pulls refreshed minion metadata out of a finished job's result, writes it to the minion store,
 * and blanks out success payloads the job asked to drop. Job results are positional: the Return
 * and Success lists line up with the job's function list, so each getter finds its function's
 * index by name and reads that slot. UpdateMinionTable picks which getters to run from the job's
 * refresh-cache entries, then makes one store update; on-connect jobs also set a minion state.
 * Stripping nulls Return slots in place, so the metadata has to be read before stripping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    /// <summary>
    /// Helpers for minion refresh metadata job.
    /// </summary>
    public static class RefreshMetadataHelpers
    {
        internal static void StripSuccessDataFromResult(JobEntry job, JobResultData result)
        {
            // Without a list under "fun" there is nothing to match against, so the result is left
            // unchanged.
            if (!job.Metadata.TryGetValue("fun", out var func) || !(func is IList<object> funcList))
            {
                return;
            }

            for (int i = 0; i < funcList.Count; i++)
            {
                // Position i in the metadata list is the same position i in Return and Success.
                // The flag is unboxed, so it is expected to be a boxed bool.
                if (funcList[i] is IDictionary<string, object> dict &&
                    dict.TryGetValue("_update_minion_db_strip_data_on_success", out object? shouldStrip) &&
                    shouldStrip != null &&
                    (bool)shouldStrip)
                {
                    StripSuccessDataFromResult(result, i);
                }
            }
        }

        private static void StripSuccessDataFromResult(JobResultData result, int functionIndex)
        {
            // Only successful entries are nulled; a failed function keeps its return value.
            if (result.Return is not null &&
                result.Success[functionIndex])
            {
                ((IList<object>)result.Return!)[functionIndex] = null!;
            }
        }

        /// <summary>
        /// Gives the "resources" list only when status_code is zero. For example, status_code 0L
        /// with a resources list returns that list, and 3L returns null. status_code is unboxed as
        /// long, so a value boxed as another type throws InvalidCastException, which is caught and
        /// also yields null.
        /// </summary>
        private static List<object>? GetResourcesFromGetPropsResult(Dictionary<string, object> result)
        {
            if (result == null)
            {
                return null;
            }

            try
            {
                result.TryGetValue("status_code", out object? statusCode);

                if (statusCode != null && (long)statusCode == 0)
                {
                    result.TryGetValue("resources", out object? resources);

                    return resources as List<object>;
                }
            }
            catch (Exception e) when (e is InvalidCastException ||
                                      e is FormatException ||
                                      e is ArgumentNullException)
            {
                // fall through - return null result
            }

            return null;
        }

        internal static async Task UpdateMinionTable(JobEntry jobEntry,
                                                     JobResultData result,
                                                     IMinionsDataStore minionsDataStore)
        {
            var refreshMinionCache = JobFactory.GetRefreshMinionCache(jobEntry);
            var job = jobEntry;
            Dictionary<string, object>? grains = null;
            Dictionary<string, Dictionary<string, object>>? packages = null;
            Dictionary<string, object>? feeds = null;
            List<object>? sysapi = null;

            // With no Return or no refresh-cache map, all four values stay null, but the store
            // update below still runs.
            if (result?.Return != null && refreshMinionCache != null)
            {
                foreach (var entry in refreshMinionCache)
                {
                    switch (entry.Key)
                    {
                        case "feeds":
                            feeds = GetFeeds(job, result);
                            break;
                        case "grains":
                            grains = GetGrains(job, result);
                            break;
                        // Both "grains" and "grains_item" write grains, so when both keys are
                        // present, the one enumerated later wins.
                        case "grains_item":
                            grains = GetGrain(job, result);
                            break;
                        case "packages":
                            packages = GetPackages(job, result);
                            break;
                        case "sysapi":
                            sysapi = GetSysApi(job, result);
                            break;
                        // "all" runs every getter, so the job must contain all four source
                        // functions.
                        case "all":
                            feeds = GetFeeds(job, result);
                            grains = GetGrains(job, result);
                            packages = GetPackages(job, result);
                            sysapi = GetSysApi(job, result);
                            break;
                        default:
                            // An unrecognised key throws before any store update is made.
                            throw new Infrastructure.Errors.InvalidArgumentException();
                    }
                }
            }

            if (job.IsOnConnectJob())
            {
                int attemptCount = job.GetAttemptCount();
                int maxAttemptCount = job.GetRetryAttempts();
                // For example, a failed run at attempt 2 of 3 gives a null state, attempt 3 of 3
                // gives Failed, and any succeeded run gives Connected.
                var state = (result.GetJobState() != JobState.Succeeded) ?
                                ((attemptCount >= maxAttemptCount) ? (MinionState?)MinionState.Failed : null)
                                : MinionState.Connected;

                // On-connect jobs merge the new grains into the stored ones.
                var grainsUpdater = new DictionaryPropertyUpdater(grains, PropertiesUpdateOption.Update);
                await minionsDataStore.UpdateMinionData(job.GetOrgId(), job.Id, grainsUpdater, packages, feeds, sysapi, state);
            }
            else
            {
                // Other jobs replace the stored grains wholesale.
                var grainsUpdater = new DictionaryPropertyUpdater(grains, PropertiesUpdateOption.Replace);
                await minionsDataStore.UpdateMinionData(job.GetOrgId(), job.Id, grainsUpdater, packages, feeds, sysapi);
            }
        }

        private static Dictionary<string, object>? GetFeeds(JobEntry job, JobResultData result)
        {
            // IndexOf returns -1 if the function is not in the job, which makes the indexer below
            // throw. The function is therefore a precondition for this refresh key.
            int feedIndex = job.Config.Fun.IndexOf("pkg.list_repos");
            return ((IList<object>)result.Return!)[feedIndex] as Dictionary<string, object>;
        }

        private static Dictionary<string, object>? GetGrains(JobEntry job, JobResultData result)
        {
            int grainIndex = job.Config.Fun.IndexOf("nisysmgmt.grains_items");
            return ((IList<object>)result.Return!)[grainIndex] as Dictionary<string, object>;
        }

        private static Dictionary<string, object>? GetGrain(JobEntry job, JobResultData result)
        {
            int grainIndex = job.Config.Fun.IndexOf("nisysmgmt.grains_item");
            return ((IList<object>)result.Return!)[grainIndex] as Dictionary<string, object>;
        }

        private static Dictionary<string, Dictionary<string, object>>? GetPackages(JobEntry job, JobResultData result)
        {
            int packageIndex = job.Config.Fun.IndexOf("pkg.info_installed");
            // Every package value must itself be a Dictionary<string, object>, or the cast throws.
            return ((IList<object>)result.Return!)[packageIndex] is Dictionary<string, object> packages
                    ? packages.ToDictionary(kvp => kvp.Key, kvp => (Dictionary<string, object>)kvp.Value)
                    : null;
        }

        private static List<object>? GetSysApi(JobEntry job, JobResultData result)
        {
            int sysapiIndex = job.Config.Fun.IndexOf("norvolin.get_props");
            // A slot that is not a dictionary is passed as null, which returns null.
            return GetResourcesFromGetPropsResult(((IList<object>)result.Return!)[sysapiIndex] as Dictionary<string, object>);
        }
    }
}
