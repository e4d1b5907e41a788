/*
 * Builds job entries from request inputs and turns stored job entries into API model objects.
 * CreateJobEntry validates the inputs and builds an active entry with no Id. It then reads the
 * metadata key "refresh_minion_cache", appends the matching refresh functions, and writes
 * per-function update flags into metadata "fun". The encryption overload runs that same path and
 * then encrypts the finished entry. CreateJobFromJobEntry maps an entry, its config and its result
 * into API models, returning null wherever the source part is null.
 */
using NationalInstruments.SystemsManagementService.Infrastructure.Errors;
using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    public static class JobFactory
    {
        public static JobEntry CreateJobEntry(string user, List<string> target, List<string> function, List<List<object>> arguments,
            Dictionary<string, object> metadata)
        {
            // Validation runs first, so bad input throws before any entry is built or any metadata
            // is changed.
            ValidateInputs(user, target, function, arguments, metadata);
            var job = CreateJob(user, target, function, arguments, metadata);

            // The job is passed by ref because appending a function reassigns it to the value that
            // AppendFunction returns.
            AppendRefreshFunctions(ref job);

            return job;
        }

        public static JobEntry CreateJobEntry(
            string user,
            List<string> target,
            List<string> function,
            List<List<object>> arguments,
            Dictionary<string, object> metadata,
            ISystemsManagementEncryptionProvider encryptionProvider)
        {
            var job = CreateJobEntry(user, target, function, arguments, metadata);
            // Encryption runs last, on the entry that already holds the appended refresh functions
            // and the metadata flags.
            job.EncryptSensitiveData(encryptionProvider);
            return job;
        }

        private static void ValidateInputs(string user, List<string> target, List<string> function, List<List<object>> arguments,
            Dictionary<string, object> metadata)
        {
            // User, target and function must be non-null, and target and function must be
            // non-empty. Arguments may be null; otherwise there must be one list per function, so
            // two functions with one argument list throw. The && binds tighter than ||.
            if (user == null || function == null || target == null || target.Count == 0 || function.Count == 0 ||
                arguments != null && arguments.Count != function.Count)
            {
                throw new InvalidArgumentException();
            }

            // Validate 'queued' is either true, false, or null (undefined)
            if (metadata != null && metadata.TryGetValue("queued", out object result))
            {
                // A non-bool "queued" or "_hidden" makes the cast throw InvalidCastException,
                // which is rethrown as InvalidArgumentException. "queued" true together with
                // "_hidden" true is also rejected. "_hidden" is only read when "queued" is true.
                try
                {
                    if (result != null)
                    {
                        if ((bool)result)
                        {
                            if (metadata.TryGetValue("_hidden", out object hresult))
                            {
                                if (hresult != null && (bool)hresult)
                                {
                                    throw new InvalidArgumentException();
                                }
                            }

                        }
                    }
                }
                catch (InvalidCastException)
                {
                    throw new InvalidArgumentException();
                }
            }
        }

        private static JobEntry CreateJob(string user, List<string> targets, List<string> functions, List<List<object>> arguments,
            Dictionary<string, object> metadata)
        {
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
                State = JobState.Active,
                Metadata = metadata
            };
        }

        public static Model.API.Job CreateJobFromJobEntry(this JobEntry jobEntry)
        {
            if (jobEntry == null)
            {
                return null;
            }

            return new Model.API.Job
            {
                Jid = jobEntry.Jid,
                Id = jobEntry.Id,
                CreatedTimestamp = jobEntry.CreatedTimestamp,
                LastUpdatedTimestamp = jobEntry.LastUpdatedTimestamp,
                DispatchedTimestamp = jobEntry.DispatchedTimestamp ?? DateTime.MinValue,
                State = jobEntry.State,
                Metadata = jobEntry.Metadata,
                Config = CreateJobConfigFromJobConfigurationEntry(jobEntry.Config),
                Result = CreateJobResultFromJobResultEntry(jobEntry.Result)
            };
        }

        private static Model.API.JobResult CreateJobResultFromJobResultEntry(JobResultEntry resultEntry)
        {
            if (resultEntry == null)
            {
                return null;
            }

            return new Model.API.JobResult
            {
                Retcode = GetReturnCode(resultEntry),
                Return = GetReturnData(resultEntry),
                Success = GetSuccess(resultEntry)
            };
        }

        private static Model.API.JobConfig CreateJobConfigFromJobConfigurationEntry(JobConfigurationEntry configurationEntry)
        {
            if (configurationEntry == null)
            {
                return null;
            }

            // Each inner argument list is boxed as one object, so the outer list keeps one element
            // per function; a null Arg stays null.
            List<object> newArgs = configurationEntry.Arg?.Select(el => (object)el)?.ToList();

            return new Model.API.JobConfig
            {
                User = configurationEntry.User,
                Tgt = configurationEntry.Tgt,
                Fun = configurationEntry.Fun,
                Arg = newArgs
            };
        }

        private static IList<bool> GetSuccess(JobResultEntry resultEntry)
        {
            return resultEntry.Success;
        }

        private static IList<string> GetReturnData(JobResultEntry resultEntry)
        {
            // Each return value is turned into a string with Serialize; a null Return yields null.
            return resultEntry.Return?.Select(retData => retData.Serialize())?.ToList();
        }

        private static IList<int> GetReturnCode(JobResultEntry resultEntry)
        {
            return resultEntry.Retcode;
        }


        /// <summary>
        /// Append refresh functions for all commands specified within refresh_minion_cache
        /// job metadata, using the parameter context.
        /// This metadata has no effect on the job if either it doesn't exist
        /// or the individual fields are set to false.
        /// </summary>
        private static void AppendRefreshFunctions(ref JobEntry job)
        {
            // Only recognized keys whose value is true reach the switch. A null context, from no
            // metadata or no refresh key, leaves the job unchanged and adds no flags.
            var refreshMinionCacheContext = GetRefreshMinionCache(job);

            if (refreshMinionCacheContext == null)
            {
                return;
            }

            // Functions are appended in the dictionary's key order. Duplicates are skipped, so
            // {"all": true, "grains": true} adds "lansatec.grains_items" once. "all" does not
            // include "lansatec.grains_item".
            foreach (var item in refreshMinionCacheContext)
            {
                switch (item.Key)
                {
                    case "feeds":
                        AppendRefreshFunction(ref job, "pkg.list_repos");
                        break;
                    case "grains":
                        AppendRefreshFunction(ref job, "lansatec.grains_items");
                        break;
                    case "grains_item":
                        AppendRefreshFunction(ref job, "lansatec.grains_item");
                        break;
                    case "packages":
                        // The packages refresh is the only one that takes arguments, a shared list
                        // from JobMetadataConstants; the others get an empty list.
                        AppendRefreshFunction(ref job, "pkg.info_installed",
                            (List<object>)JobMetadataConstants.GetInstalledPackagesArguments);
                        break;
                    case "sysapi":
                        AppendRefreshFunction(ref job, "norvolin.get_props");
                        break;
                    case "all":
                        AppendRefreshFunction(ref job, "pkg.list_repos");
                        AppendRefreshFunction(ref job, "lansatec.grains_items");
                        AppendRefreshFunction(ref job, "pkg.info_installed",
                                (List<object>)JobMetadataConstants.GetInstalledPackagesArguments);
                        AppendRefreshFunction(ref job, "norvolin.get_props");
                        break;
                    default:
                        throw new InvalidArgumentException();
                }
            }

            // Flags are added after every append, so the indexes match the final function list.
            AddMinionDatabaseUpdateFlagsIfNeeded(job);
        }

        private static void AppendRefreshFunction(ref JobEntry job, string functionName)
        {
            AppendRefreshFunction(ref job, functionName, new List<object>());
        }

        private static void AppendRefreshFunction(ref JobEntry job, string functionName, List<object> arguments)
        {
            // A function already in the job, from the caller or from an earlier key, is not
            // appended again. This keeps each function and its argument list paired.
            if (!job.ContainsFunction(functionName))
            {
                job = job.AppendFunction(functionName, arguments);
            }
        }
        /// <summary>
        /// Returns null when the job, its metadata or the key is missing, or when the value is not
        /// a string-keyed dictionary. The key test comes before the bool cast, so {"all": true,
        /// "feeds": false, "x": 1} yields {"all": true} without casting "x".
        /// </summary>
        public static IDictionary<string, object> GetRefreshMinionCache(JobEntry job)
        {
            object refreshMinionCacheContext = null;
            job?.Metadata?.TryGetValue("refresh_minion_cache", out refreshMinionCacheContext);
            return (refreshMinionCacheContext as IDictionary<string, object>)?
                .Where(item => ((item.Key == "all")
                    || (item.Key == "sysapi")
                    || (item.Key == "packages")
                    || (item.Key == "grains")
                    || (item.Key == "grains_item")
                    || (item.Key == "feeds"))
                    && ((bool)item.Value) == true)
                .ToDictionary(item => item.Key, item => item.Value);
        }

        private static void AddMinionDatabaseUpdateFlagsIfNeeded(JobEntry job)
        {
            // Each refresh function maps to a cache collection root. Only the sysapi function also
            // sets a response data root ("resources"). All of them strip data on success.
            if (job.ContainsFunction("pkg.list_repos"))
            {
                AddMinionDatabaseUpdateFlags(job, "pkg.list_repos", "feeds.data", null, true);
            }

            if (job.ContainsFunction("lansatec.grains_items"))
            {
                AddMinionDatabaseUpdateFlags(job, "lansatec.grains_items", "grains.data", null, true);
            }
            if (job.ContainsFunction("lansatec.grains_item"))
            {
                AddMinionDatabaseUpdateFlags(job, "lansatec.grains_item", "grains.data", null, true);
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


        private static void AddMinionDatabaseUpdateFlags(JobEntry job, string functionName, string minionCache,
            string minionCacheResponseKey, bool stripDataOnSuccess)
        {
            IList<object> fun;
            // Metadata is non-null here, because the refresh context was read from it. A new "fun"
            // list gets one null slot per function, e.g. three functions give [null, null, null].
            if (!job.Metadata.ContainsKey("fun"))
            {
                // if "fun" is not present in metadata then create corresponding empty object.
                fun = Enumerable.Repeat<object>(null, (int)job.GetFunctionCount()).ToList();
            }
            else
            {
                // An existing "fun" is used as the per-function list at the same indexes as
                // Config.Fun.
                fun = job.Metadata["fun"] as IList<object>;
            }
            // Every index holding the function name gets the flags. A slot's dictionary is created
            // only when that slot is empty.
            for (int index = 0; index < job.GetFunctionCount(); index++)
            {
                if (job.Config.Fun[index] == functionName)
                {
                    if (fun[index] == null)
                    {
                        fun[index] = new Dictionary<string, object>();
                    }
                    AddMinionDatabaseUpdateFlagsOnMetadata(fun[index] as IDictionary<string, object>, minionCache, minionCacheResponseKey, stripDataOnSuccess);
                }
            }
            // The list is written back, so a newly created list ends up in the metadata.
            job.Metadata["fun"] = fun;
        }

        private static void AddMinionDatabaseUpdateFlagsOnMetadata(IDictionary<string, object> metadata, string minionCache, string minionCacheResponseKey, bool stripDataOnSuccess)
        {
            if (minionCache != null)
            {
                // The root keys are written only for non-null values. The strip flag is written on
                // every call.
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
