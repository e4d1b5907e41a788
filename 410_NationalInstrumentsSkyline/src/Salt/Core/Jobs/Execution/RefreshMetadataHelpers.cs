/*
 * Turns the return values of a refresh or deploy job into minion-table updates and trims stored
 * results. UpdateMinionTable picks each requested component out of the job's return list by the
 * position of its function name in the job configuration. It writes the components through the
 * minions facade and, for connect-triggered refreshes, sets the minion state and re-posts failed
 * refreshes. StripSuccessDataFromResult clears the returns of succeeded functions that are flagged
 * in the job metadata.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Errors = NationalInstruments.Skyline.Salt.Errors;

using NationalInstruments.Skyline.Salt.Core.Client;
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions;

namespace NationalInstruments.Skyline.Salt.Core.Jobs.Execution
{
    /// <summary>
    /// Helpers for <see cref="RefreshMetadataJobExecuteStrategy"/> and <see cref="SoftwareDeployStrategy"/>
    /// </summary>
    public static class RefreshMetadataHelpers
    {
        /// <summary>
        /// A failed connect refresh is re-posted only while the job's attempt count is below this
        /// value, so attempt 4 posts attempt 5 and attempt 5 posts nothing.
        /// </summary>
        private const int MaxRefreshAttemptCount = 5;

        /// <summary>
        /// Metadata "fun" must be a list whose entries line up with result positions;
        /// non-dictionary entries and entries without a true strip flag are skipped. Example: with
        /// two entries, only the first flagged, and both succeeded, Return[0] is cleared and
        /// Return[1] is kept.
        /// </summary>
        internal static void StripSuccessDataFromResult(JobEntry job, JobResultData result)
        {
            if (!job.Metadata.TryGetValue("fun", out var funs))
                return;

            if (!(funs is IList<object> functions))
                return;

            for (int i = 0; i < functions.Count; i++)
            {
                if (functions[i] is IDictionary<string, object> fun)
                {
                    if (fun.TryGetValue("_update_minion_db_strip_data_on_success", out var doStrip) && doStrip != null && (bool)doStrip == true)
                    {
                        StripSuccessDataFromResult(result, i);
                    }
                }
            }
        }

        /// <summary>
        /// Only succeeded outputs are cleared, so a failed function keeps its return data; nothing
        /// happens when Return is null.
        /// </summary>
        private static void StripSuccessDataFromResult(JobResultData result, int functionIndex)
        {
            if (result.Return != null && result.Success[functionIndex])
            {
                result.Return[functionIndex] = null;
            }
        }

        /// <summary>
        /// Yields the "resources" list only for a status_code of 0; a missing or non-zero code, a
        /// non-list resources value, or a null input gives null.
        /// </summary>
        private static List<object> GetResourcesFromGetPropsResult(Dictionary<string, object> result)
        {
            if (result == null)
                return null;

            try
            {
                result.TryGetValue("status_code", out var statusCode);
                // Unboxing to long throws InvalidCastException when the code is stored as another
                // numeric type; the catch below turns that into a null result.
                if (statusCode != null && (long)statusCode == 0)
                {
                    result.TryGetValue("resources", out var resources);
                    return resources as List<object>;
                }
            }
            // Any of these may happen if the path "['return'][0]['resources']" isn't valid
            catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is ArgumentNullException)
            {
            }

            return null;
        }

        /// <summary>
        /// Components that are not filled stay null, which is also the case when result or its
        /// Return is null or the job requests no refresh components; the nulls are still passed to
        /// the facade.
        /// </summary>
        internal static void UpdateMinionTable(JobEntry Job, JobResultData result, IMinionsFacade minionsFacade, IJobsFacade jobsFacade)
        {
            // e.g. refreshableComponent = { "packages", "sysapi" }
            var refreshableComponent = JobFactory.GetRefreshMinionCache(Job);
            var config = Job.Config;
            Dictionary<string, object> grains = null;
            Dictionary<string, Dictionary<string, object>> packages = null;
            Dictionary<string, object> feeds = null;
            List<object> sysapi = null;
            if (result?.Return != null && refreshableComponent != null)
            {
                foreach (var component in refreshableComponent)
                {
                    // Each component's value is taken from result.Return at the index of its
                    // function in config.Fun, so that function must be listed in the job; an
                    // unknown key throws InvalidArgumentException. If both "grains" and
                    // "grains_item" are requested, whichever comes later in the iteration sets
                    // grains.
                    switch (component.Key)
                    {
                        case "feeds":
                            int feedsIndex = config.Fun.IndexOf("pkg.list_repos");
                            feeds = result.Return[feedsIndex] as Dictionary<string, object>;
                            break;
                        case "grains":
                            int grainsIndex = config.Fun.IndexOf("nisysmgmt.grains_items");
                            grains = result.Return[grainsIndex] as Dictionary<string, object>;
                            break;
                        case "grains_item":
                            int grainsItemIndex = config.Fun.IndexOf("nisysmgmt.grains_item");
                            grains = result.Return[grainsItemIndex] as Dictionary<string, object>;
                            break;
                        case "packages":
                            int packagesIndex = config.Fun.IndexOf("pkg.info_installed");
                            // Each package entry's value must be a Dictionary<string, object>, or
                            // the cast throws; a return that is not a dictionary leaves packages
                            // null.
                            packages =
                                (result.Return[packagesIndex] as Dictionary<string, object>)?.
                                    ToDictionary(kvp => kvp.Key, kvp => (Dictionary<string, object>)(kvp.Value));
                            break;
                        case "sysapi":
                            int sysapiIndex = config.Fun.IndexOf("norvolin.get_props");
                            sysapi =
                                GetResourcesFromGetPropsResult(result.Return[sysapiIndex] as Dictionary<string, object>);
                            break;
                        case "all":
                            int allFeedsIndex = config.Fun.IndexOf("pkg.list_repos");
                            feeds = result.Return[allFeedsIndex] as Dictionary<string, object>;
                            int allGrainsIndex = config.Fun.IndexOf("nisysmgmt.grains_items");
                            grains = result.Return[allGrainsIndex] as Dictionary<string, object>;
                            int allPackagesIndex = config.Fun.IndexOf("pkg.info_installed");
                            packages =
                                (result.Return[allPackagesIndex] as Dictionary<string, object>)?.
                                    ToDictionary(kvp => kvp.Key, kvp => (Dictionary<string, object>)(kvp.Value));
                            int allSysapiIndex = config.Fun.IndexOf("norvolin.get_props");
                            sysapi =
                                GetResourcesFromGetPropsResult(result.Return[allSysapiIndex] as Dictionary<string, object>);
                            break;
                        default:
                            throw new Errors.InvalidArgumentException();
                    }
                }
            }

            object onConnect = null;
            Job.Metadata?.TryGetValue("_on_connect", out onConnect);

            // Overrides the state of a connected minion according to the type of refresh from ES. If the minion is new, the state
            // of the minion is determined by whether or not the job completed successfully.
            MinionState? finalMinionState = null;
            if (onConnect != null)
            {
                // Only a boxed bool true enters the connect path; a missing, false or non-bool
                // "_on_connect" falls through to the plain update with finalMinionState still
                // null.
                if ((onConnect as bool?).HasValue)
                {
                    if ((bool)onConnect)
                    {
                        finalMinionState = result.GetJobState() == JobState.SUCCEEDED ? MinionState.CONNECTED : MinionState.CONNECTED_REFRESH_FAILED;
                        minionsFacade.UpdateMinionDataAndOverrideGrains(Job.Id, grains, packages, feeds, sysapi, finalMinionState);
                        if (finalMinionState == MinionState.CONNECTED_REFRESH_FAILED)
                        {
                            // Retry updating the metadata up to max attempt count.
                            int attemptCount = Job.GetAttemptCount();
                            if (attemptCount < MaxRefreshAttemptCount)
                            {
                                JobsHelpers.PostRefreshJob(jobsFacade, Job.Id, attemptCount + 1);
                            }
                        }

                        // The early return keeps the plain UpdateMinionData call from running a
                        // second update for connect refreshes.
                        return;
                    }
                }
            }

            minionsFacade.UpdateMinionData(Job.Id, grains, packages, feeds, sysapi, finalMinionState);
        }
    }
}
