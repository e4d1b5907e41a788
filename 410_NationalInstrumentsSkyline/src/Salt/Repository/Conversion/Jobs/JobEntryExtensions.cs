using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;

namespace NationalInstruments.Skyline.Salt.Repository.Conversion.Jobs
{
    /// <summary>
    /// Extension methods to convert job entries to and from different versions.
    /// </summary>
    public static class JobEntryExtensions
    {
        /// <summary>
        /// Convert to V1 job entry from v0 job entry.
        /// </summary>
        /// <param name="job">The job entry to convert.</param>
        /// <returns>A new V1 job entry instance based on the provided v0 job entry.</returns>
        public static JobEntry ToJobEntryV1(this Model.v0.Jobs.JobEntry job)
        {
            // v0 has no dispatch time, so DispatchedTimestamp reuses CreatedTimestamp.
            var jobEntry = new JobEntry
            {
                Id = job.Id,
                Jid = job.Jid,
                LastUpdatedTimestamp = job.LastUpdatedTimestamp,
                Config = job.Config?.ToJobConfigurationEntryV1(),
                CreatedTimestamp = job.CreatedTimestamp,
                DispatchedTimestamp = job.CreatedTimestamp,
                Result = job.Result?.ToJobResultEntryV1(),
                Metadata = job.GetMetadata(),
                State = ToJobStateV1(job.State)
            };

            // A v1 job needs a config with at least one function and metadata, so any v0 job
            // lacking them is rejected as malformed.
            if (jobEntry.Config == null || jobEntry.Config.Fun == null || !jobEntry.Config.Fun.Any() || jobEntry.Metadata == null)
            {
                throw new FormatException();
            }

            return jobEntry;
        }

        /// <summary>
        /// Convert to V1 job configuration entry from v0 job configuration entry.
        /// </summary>
        /// <param name="configurationEntry">The job configuration entry to convert.</param>
        /// <returns>A new V1 job configuration entry instance based on the provided v0 job configuration entry.</returns>
        public static JobConfigurationEntry ToJobConfigurationEntryV1(this Model.v0.Jobs.JobConfigurationEntry configurationEntry)
        {
            if (configurationEntry is null)
            {
                return null;
            }

            // v0 holds one argument list, which becomes the single entry of the v1 list of
            // argument lists.
            return new JobConfigurationEntry
            {
                Arg = new List<List<object>> { configurationEntry.Arg },
                Fun = GetItemsFromObject<string>(configurationEntry.Fun),
                Tgt = GetItemsFromObject<string>(configurationEntry.Tgt),
                User = configurationEntry.User
            };
        }

        /// <summary>
        /// Convert to V1 job result entry from v0 job result entry.
        /// </summary>
        /// <param name="resultEntry">The V0 job result entry to convert.</param>
        /// <returns>A new V1 job result entry instance based on the provided v0 job result entry.</returns>
        public static JobResultEntry ToJobResultEntryV1(this Model.v0.Jobs.JobResultEntry resultEntry)
        {
            if (resultEntry is null)
            {
                return null;
            }

            return new JobResultEntry
            {
                Retcode = GetItemsFromObject<int>(resultEntry.Retcode),
                Return = GetReturnFromTheObject(resultEntry.Return),
                Success = GetItemsFromObject<bool>(resultEntry.Success)
            };
        }

        /// <summary>
        /// Convert to V0 job entry from v1 job entry.
        /// </summary>
        /// <param name="job">The job entry to convert.</param>
        /// <returns>A new V0 job entry instance based on the provided v1 job entry.</returns>
        public static Model.v0.Jobs.JobEntry ToJobEntryV0(this JobEntry job)
        {
            return new Model.v0.Jobs.JobEntry
            {
                Id = job.Id,
                Jid = job.Jid,
                Functions = job.Config?.Fun,
                LastUpdatedTimestamp = job.LastUpdatedTimestamp,
                Config = job.Config?.ToJobConfigurationEntryV0(job.Metadata),
                CreatedTimestamp = job.CreatedTimestamp,
                Result = job.Result?.ToJobResultEntryV0(),
                State = (int)job.State
            };
        }

        /// <summary>
        /// Convert to V0 job configuration entry from v1 job configuration entry.
        /// </summary>
        /// <param name="configurationEntry">The job configuration entry to convert.</param>
        /// <param name="metadata">additional job information.</param>
        /// <returns>A new V0 job configuration entry instance based on the provided v1 job configuration entry.</returns>
        public static Model.v0.Jobs.JobConfigurationEntry ToJobConfigurationEntryV0(this JobConfigurationEntry configurationEntry, Dictionary<string, object> metadata)
        {
            // A timeout of -1 in v1 is written as 0 in v0. This changes the caller's metadata
            // dictionary in place, so it applies even when the config is null.
            if (metadata?.ContainsKey(@"timeout") == true && Convert.ToInt64(metadata[@"timeout"]) == -1)
            {
                metadata[@"timeout"] = 0;   // Remove special case of -1
            }

            if (configurationEntry is null)
            {
                return null;
            }

            // Only the first argument list is kept for v0: the outer list is copied, so Arg
            // becomes a list of lists.
            return new Model.v0.Jobs.JobConfigurationEntry
            {
                Arg = new List<object>(configurationEntry.Arg),
                Fun = configurationEntry.Fun,
                Tgt = configurationEntry.Tgt,
                User = configurationEntry.User,
                JobKeywordArguments = new Model.v0.Jobs.JobKeywordArguments { Metadata = metadata }
            };
        }

        /// <summary>
        /// Convert to V0 job result entry from v1 job result entry.
        /// </summary>
        /// <param name="resultEntry">The V1 job result entry to convert.</param>
        /// <returns>A new V0 job result entry instance based on the provided v1 job result entry.</returns>
        public static Model.v0.Jobs.JobResultEntry ToJobResultEntryV0(this JobResultEntry resultEntry)
        {
            if (resultEntry is null)
            {
                return null;
            }

            return new Model.v0.Jobs.JobResultEntry
            {
                Retcode = resultEntry.Retcode,
                Return = resultEntry.Return ?? Enumerable.Empty<object>().ToList(),
                Success = resultEntry.Success,
                StatusCode = resultEntry.Retcode
            };
        }

        /// <summary>
        /// Gets a list of items from an object that holds either a single item or a list of items.
        /// </summary>
        /// <typeparam name="T">The type of the items.</typeparam>
        /// <param name="item">The object holding the item or items.</param>
        /// <returns>The list of items, or null when the object is null.</returns>
        public static List<T> GetItemsFromObject<T>(this object item)
        {
            if (item == null)
            {
                return null;
            }

            // The type must match T exactly. For example an int 0 becomes [0] when T is int, but a
            // long throws below.
            if (item.GetType() == typeof(T))
            {
                return new List<T> { (T)item };
            }

            // A List<object> is cast one element at a time, so a mismatched element throws
            // InvalidCastException and a null becomes default(T).
            if (item.GetType() == typeof(List<object>))
            {
                return (item as List<object>).ConvertAll(x => x == null ? default(T) : (T)x);
            }

            // Any other shape, such as a typed List<T>, is rejected.
            throw new InvalidArgumentException();
        }

        /// <summary>
        /// Gets the list of argument lists based on whether a single function or several functions are used.
        /// </summary>
        /// <param name="arguments">The arguments to convert.</param>
        /// <param name="fun">The function or functions the arguments belong to.</param>
        /// <returns>The list of argument lists, or null when the arguments are null.</returns>
        public static List<List<object>> GetArgumentsFromObject(this List<object> arguments, object fun)
        {
            if (arguments == null)
            {
                return null;
            }

            // A single function means the arguments form one list; fun must not be null here.
            if (fun.GetType() == typeof(string))
            {
                return new List<List<object>> { arguments };
            }

            var newArguments = new List<List<object>>();
            // With several functions each argument is expected to be a list; other items become
            // null entries.
            arguments.ForEach(arg => newArguments.Add(arg as List<object>));
            return newArguments;
        }

        /// <summary>
        /// Extracts <see cref="JobEntry"/> metadata from <see cref="Model.v0.Jobs.JobEntry"/>.
        /// </summary>
        /// <param name="jobEntry">The job entry to extract metadata from.</param>
        /// <returns>Returns valid metadata or null.</returns>
        private static Dictionary<string, object> GetMetadata(this Model.v0.Jobs.JobEntry jobEntry)
        {
            // With no keyword arguments there is no metadata, which ToJobEntryV1 then rejects.
            if (jobEntry.Config == null || jobEntry.Config.JobKeywordArguments == null)
            {
                return null;
            }

            // This returns the v0 dictionary itself, so the state data added below also changes
            // the v0 entry.
            var metadata = jobEntry.Config.JobKeywordArguments.Metadata;

            if (jobEntry.JobStateData != null)
            {
                foreach (var kvp in jobEntry.JobStateData)
                {
                    // Add throws when a state key already exists in the metadata.
                    metadata.Add(kvp.Key, kvp.Value);
                }
            }

            return metadata;
        }

        /// <summary>
        /// Gets the list of returns from an object that holds either a single return or a list of returns.
        /// </summary>
        /// <param name="item">The object holding the return or returns.</param>
        /// <returns>The list of returns, or null when the object is null.</returns>
        private static List<object> GetReturnFromTheObject(object item)
        {
            if (item == null)
            {
                return null;
            }

            if (item.GetType() == typeof(List<object>))
            {
                return item as List<object>;
            }

            // A single return value is wrapped in a one-item list.
            return new List<object> { item };
        }

        /// <summary>
        /// Converts a v0 job state to a V1 job state.
        /// </summary>
        /// <param name="jobState">The v0 job state.</param>
        /// <returns>The matching V1 job state.</returns>
        private static JobState ToJobStateV1(int jobState)
        {
            // v0 states 2 and 3 both map to CANCELED; every other number is cast straight to
            // JobState and is not range-checked.
            if (jobState == 2 || jobState == 3)
            {
                return JobState.CANCELED;
            }

            return (JobState)jobState;
        }
    }
}
