/*
 * Builds new job entries from a user, targets, functions, per-function arguments and metadata, and
 * turns stored job entries back into Job objects. CreateJobEntry validates the inputs, builds an
 * entry, calls EncryptSensitiveData on it, then appends the refresh functions requested under the
 * "refresh_minion_cache" metadata key. After appending, each refresh function present in the job
 * gets per-function metadata under "fun" naming the minion cache column its result updates. The
 * reverse path copies config and result fields across and serializes each return value to a JSON
 * string.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Skyline.Salt.SaltObjects;
using JobState = NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState;

namespace NationalInstruments.Skyline.Salt.Core.Jobs
{
    public static class JobFactory
    {
        public static JobEntry CreateJobEntry(string user, List<string> target, List<string> function, List<List<object>> arguments, Dictionary<string, object> metadata)
        {
            // Validation runs before anything is built, so bad input throws
            // InvalidArgumentException and no entry is returned.
            ValidateInputs(user, target, function, arguments, metadata);

            var jobEntry = CreateJob(user, target, function, arguments, metadata);
            jobEntry.EncryptSensitiveData();
            // Passed by ref because AppendFunction returns a JobEntry that is assigned back to the
            // variable, and the returned entry must be the one with the appended functions.
            AppendRefreshFunctions(ref jobEntry);

            return jobEntry;
        }

        private static void ValidateInputs(string user, List<string> target, List<string> function, List<List<object>> arguments, Dictionary<string, object> metadata)
        {
            // Metadata and arguments may be null, but when arguments are given there must be one
            // list per function: two functions with three argument lists throw.
            if (user == null || function == null || target == null || target.Count == 0 ||
                function.Count == 0 || (arguments != null && arguments.Count != function.Count))
            {
                throw new InvalidArgumentException();
            }

            object queuedVal;
            // A job flagged both queued and _hidden is rejected. A non-boolean, non-null value
            // that is unboxed here raises InvalidCastException, which becomes
            // InvalidArgumentException. When queued is false, _hidden is never read.
            if (metadata != null && metadata.TryGetValue("queued", out queuedVal))
            {
                try
                {
                    object hiddenVal;
                    if ((bool)queuedVal && metadata.TryGetValue("_hidden", out hiddenVal) && (bool)hiddenVal)
                    {
                        throw new InvalidArgumentException();
                    }
                }
                catch (InvalidCastException)
                {
                    throw new InvalidArgumentException();
                }
            }
        }

        private static JobEntry CreateJob(string user, List<string> targets, List<string> functions, List<List<object>> arguments, Dictionary<string, object> metadata)
        {
            // New entries start as OUTOFQUEUE with a null Id.
            return new JobEntry
            {
                Config = new JobConfigurationEntry
                {
                    User = user,
                    Tgt = targets,
                    Fun = functions,
                    Arg = arguments
                },
                Id = null,
                State = JobState.OUTOFQUEUE,
                Metadata = metadata
            };
        }

        /// <summary>
        /// Extension method; a null entry yields null rather than throwing.
        /// </summary>
        public static Job CreateJobFromJobEntry(this JobEntry jobEntry)
        {
            if (jobEntry == null)
            {
                return null;
            }

            return new Job
            {
                Jid = jobEntry.Jid,
                Id = jobEntry.Id,
                CreatedTimestamp = jobEntry.CreatedTimestamp,
                LastUpdatedTimestamp = jobEntry.LastUpdatedTimestamp,
                State = jobEntry.State.ToAmqpJobState(),
                Metadata = jobEntry.Metadata,
                Configuration = CreateJobConfigFromJobConfigurationEntry(jobEntry.Config),
                Result = CreateJobResultFromJobResultEntry(jobEntry.Result)
            };
        }

        /// <summary>
        /// A missing result maps to a null Result on the Job.
        /// </summary>
        private static JobResult CreateJobResultFromJobResultEntry(JobResultEntry resultEntry)
        {
            if (resultEntry == null)
            {
                return null;
            }

            return new JobResult
            {
                ReturnCode = GetReturnCode(resultEntry),
                ReturnData = GetReturnData(resultEntry),
                Success = GetSuccess(resultEntry)
            };
        }

        /// <summary>
        /// A missing configuration maps to a null Configuration.
        /// </summary>
        private static JobConfig CreateJobConfigFromJobConfigurationEntry(JobConfigurationEntry configurationEntry)
        {
            if (configurationEntry == null)
            {
                return null;
            }

            // Arguments becomes a List<object> whose elements are the per-function argument lists;
            // a null Arg stays null.
            return new JobConfig
            {
                User = configurationEntry.User,
                Target = configurationEntry.Tgt,
                Function = configurationEntry.Fun,
                Arguments = configurationEntry.Arg?.Select(el => el).Cast<object>().ToList()
            };
        }

        private static List<bool> GetSuccess(JobResultEntry resultEntry)
        {
            return resultEntry.Success;
        }

        private static List<string> GetReturnData(JobResultEntry resultEntry)
        {
            // Each return value becomes its own JSON string, so three returns give three strings;
            // a null Return gives null.
            return resultEntry.Return?.Select(retData => JsonConvert.SerializeObject(retData)).ToList();
        }

        private static List<int> GetReturnCode(JobResultEntry resultEntry)
        {
            return resultEntry.Retcode;
        }

        private static void AppendRefreshFunctions(ref JobEntry job)
        {
            var cacheItems = GetRefreshMinionCache(job);
            if (cacheItems == null)
            {
                return;
            }

            // Duplicate requests are harmless because AppendRefreshFunction skips functions
            // already present: {"all": true, "feeds": true} adds pkg.list_repos once. "all" does
            // not add nisysmgmt.grains_item.
            foreach (var item in cacheItems)
            {
                switch (item.Key)
                {
                    case "feeds":
                        AppendRefreshFunction(ref job, "pkg.list_repos");
                        break;
                    case "grains":
                        AppendRefreshFunction(ref job, "nisysmgmt.grains_items");
                        break;
                    case "grains_item":
                        AppendRefreshFunction(ref job, "nisysmgmt.grains_item");
                        break;
                    case "packages":
                        AppendRefreshFunction(ref job, "pkg.info_installed", JobMetadataConstants.GetInstalledPackagesArguments);
                        break;
                    case "sysapi":
                        AppendRefreshFunction(ref job, "norvolin.get_props");
                        break;
                    case "all":
                        AppendRefreshFunction(ref job, "pkg.list_repos");
                        AppendRefreshFunction(ref job, "nisysmgmt.grains_items");
                        AppendRefreshFunction(ref job, "pkg.info_installed", JobMetadataConstants.GetInstalledPackagesArguments);
                        AppendRefreshFunction(ref job, "norvolin.get_props");
                        break;
                    default:
                        throw new InvalidArgumentException();
                }
            }

            // Flags are added only after every append, and they also cover any of these functions
            // the caller listed directly, not just the ones appended here.
            AddMinionDatabaseUpdateFlagsIfNeeded(job);
        }

        private static void AppendRefreshFunction(ref JobEntry job, string functionName)
        {
            AppendRefreshFunction(ref job, functionName, new List<object>());
        }

        private static void AppendRefreshFunction(ref JobEntry job, string functionName, List<object> arguments)
        {
            // Skipping functions already in the job keeps each refresh function to at most one
            // appended copy.
            if (!job.ContainsFunction(functionName))
            {
                job = job.AppendFunction(functionName, arguments);
            }
        }

        /// <summary>
        /// Returns only the six recognised keys whose value is true. It returns null when the job,
        /// its metadata or the key is missing, or when the value is not a string-keyed dictionary.
        /// The key is tested before the value is cast, so unknown keys are never cast, but a
        /// recognised key with a non-boolean value throws. For example, {"all": true, "grains":
        /// false, "foo": 1} gives {"all": true}.
        /// </summary>
        public static IDictionary<string, object> GetRefreshMinionCache(JobEntry job)
        {
            object cacheItemsValue = null;

            job?.Metadata?.TryGetValue("refresh_minion_cache", out cacheItemsValue);
            if (!(cacheItemsValue is IDictionary<string, object> cacheItems))
            {
                return null;
            }

            return cacheItems
                .Where(item => (item.Key == "all"
                               || item.Key == "sysapi"
                               || item.Key == "packages"
                               || item.Key == "grains"
                               || item.Key == "grains_item"
                               || item.Key == "feeds") && (bool)item.Value)
                .ToDictionary(item => item.Key, item => item.Value);
        }

        private static void AddMinionDatabaseUpdateFlagsIfNeeded(JobEntry job)
        {
            // grains_items and grains_item both feed grains.data, and only norvolin.get_props
            // names a response key to take data from.
            if (job.ContainsFunction("pkg.list_repos"))
            {
                AddMinionDatabaseUpdateFlags(job, "pkg.list_repos", "feeds.data", null, true);
            }

            if (job.ContainsFunction("nisysmgmt.grains_items"))
            {
                AddMinionDatabaseUpdateFlags(job, "nisysmgmt.grains_items", "grains.data", null, true);
            }

            if (job.ContainsFunction("nisysmgmt.grains_item"))
            {
                AddMinionDatabaseUpdateFlags(job, "nisysmgmt.grains_item", "grains.data", null, true);
            }

            if (job.ContainsFunction("pkg.info_installed"))
            {
                AddMinionDatabaseUpdateFlags(job, "pkg.info_installed", "packages.data", null, true);
            }

            if (job.ContainsFunction("norvolin.get_props"))
            {
                AddMinionDatabaseUpdateFlags(job, "norvolin.get_props", "sysapi.data", "resources", true);
            }
        }

        private static void AddMinionDatabaseUpdateFlags(JobEntry job, string functionName, string minionCache, string minionCacheResponseKey, bool stripDataOnSuccess)
        {
            // With no "fun" entry, a list of nulls sized to the function count is created.
            // Otherwise the existing list is reused, so earlier per-function metadata is kept. For
            // three functions where only the second is pkg.list_repos, the result is [null,
            // {flags}, null].
            IList<object> funMetadata = job.Metadata.ContainsKey("fun") == false
                                        ? Enumerable.Repeat(default(object), (int)job.GetFunctionCount()).ToList()
                                        : job.Metadata["fun"] as IList<object>;

            for (int i = 0; i < job.GetFunctionCount(); i++)
            {
                if (job.Config.Fun[i] == functionName)
                {
                    // Slots are filled on demand, so functions without flags keep a null entry.
                    if (funMetadata[i] == null)
                    {
                        funMetadata[i] = new Dictionary<string, object>();
                    }
                    AddMinionDatabaseUpdateFlagsOnMetadata(funMetadata[i] as IDictionary<string, object>, minionCache, minionCacheResponseKey, stripDataOnSuccess);
                }
            }
            // Writing the list back stores a newly created list; an existing list is the same
            // object and is simply reassigned.
            job.Metadata["fun"] = funMetadata;
        }

        private static void AddMinionDatabaseUpdateFlagsOnMetadata(IDictionary<string, object> metadata, string minionCache, string minionCacheResponseKey, bool stripDataOnSuccess)
        {
            // A null cache or response key leaves any existing value for that key untouched, while
            // the strip flag is always written.
            if (minionCache != null)
            {
                metadata["_update_minion_db_col_root"] = minionCache;
            }
            if (minionCacheResponseKey != null)
            {
                metadata["_update_minion_db_data_root"] = minionCacheResponseKey;
            }
            metadata["_update_minion_db_strip_data_on_success"] = stripDataOnSuccess;
        }
    }
}
