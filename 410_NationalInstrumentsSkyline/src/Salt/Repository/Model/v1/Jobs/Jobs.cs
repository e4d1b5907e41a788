namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.Skyline.Salt.Core;
    using NationalInstruments.Skyline.Salt.Core.Jobs;

    /// <summary>
    /// Extension methods for DateTimes.
    /// </summary>
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Truncates a date time to a specified timespan.
        /// </summary>
        /// <param name="dateTime">The datetime value to truncate.</param>
        /// <param name="timeSpan">The timespan to truncate to.</param>
        /// <returns>The truncated datetime value.</returns>
        /// <remarks>
        /// See https://stackoverflow.com/a/1004831/392534.
        /// </remarks>
        public static DateTime Truncate(this DateTime dateTime, TimeSpan timeSpan)
        {
            if (timeSpan == TimeSpan.Zero)
            {
                return dateTime;
            }

            if (dateTime == DateTime.MinValue || dateTime == DateTime.MaxValue)
            {
                return dateTime;
            }

            return dateTime.AddTicks(-(dateTime.Ticks % timeSpan.Ticks));
        }
    }

    /// <summary>
    /// Provides extension methods for <see cref="JobEntry"/>s.
    /// </summary>
    public static class JobEntryExtensions
    {
        /// <summary>
        /// Value in seconds used to identify long running SaltJobs.
        /// </summary>
        private const long DefaultTimeoutGeneral = 30;

        /// <summary>
        /// Dictionary of timeout classes used to determine the maximum time allowed for jobs with specific functions.
        /// </summary>
        private static readonly Dictionary<List<string>, long> TimeoutClasses = new Dictionary<List<string>, long>()
        {
            { new List<string> { "pkg.install", "pkg.remove" }, 86400 }, // 1 day in seconds.
            { new List<string> { "nisysmgmt.restart", "nisysmgmt.restart_if_required" }, 900 }, // 15 minutes in seconds.
            { new List<string> { "nilrt_system_image.install" }, 600 }, // 10 minutes in seconds.
        };

        /// <summary>
        /// Determines if the job is of the 'queued' kind.
        /// </summary>
        /// <param name="job">The job to evaluate.</param>
        /// <returns>Whether or not the job is of the 'queued' kind.</returns>
        public static bool IsQueuedJob(this JobEntry job)
        {
            return HasMetadataSet(job, "queued");
        }

        /// <summary>
        /// Determines if the job is hidden from Job Manager.
        /// </summary>
        /// <param name="job">The job to evaluate.</param>
        /// <returns>Whether or not the job is hidden from Job Manager.</returns>
        public static bool IsHidden(this JobEntry job)
        {
            return HasMetadataSet(job, "_hidden");
        }

        /// <summary>
        /// Determines if the minion boot time is set in the Metadata.
        /// </summary>
        /// <param name="job">The job to evaluate.</param>
        /// <returns>Whether or not the minion boot time is set in the metadata.</returns>
        public static bool HasBootTimeSet(this JobEntry job)
        {
            return HasMetadata(job, "minion_boot_time");
        }

        /// <summary>
        /// Determines if the image installed time is set in the Metadata.
        /// </summary>
        /// <param name="job">The job to evaluate.</param>
        /// <returns>Whether or not the image installed time is set in the metadata.</returns>
        public static bool HasSystemImageInstalledTimeSet(this JobEntry job)
        {
            return HasMetadata(job, "nilrt_system_image_installed_time");
        }

        /// <summary>
        /// Determines if the SystemLink packages key is set in the Metadata.
        /// </summary>
        /// <param name="job">The job to evaluate.</param>
        /// <returns>Whether or not the SystemLink packages key is set in the metadata.</returns>
        public static bool HasSystemLinkPackagesSet(this JobEntry job)
        {
            return HasMetadata(job, "systemlink_packages");
        }

        /// <summary>
        /// Determines if the network settings are set in the Metadata.
        /// </summary>
        /// <param name="job">The job to evaluate.</param>
        /// <returns>Whether or not the network settings are set in the metadata.</returns>
        public static bool HasNetworkSettingsSet(this JobEntry job)
        {
            return HasMetadata(job, "minion_boot_time");
        }

        /// <summary>
        /// Determines if the job should be deleted upon completion with a success state.
        /// </summary>
        /// <param name="job">The job to evaluate.</param>
        /// <returns>Whether or not the job is marked as delete on success.</returns>
        public static bool DeleteOnSuccess(this JobEntry job)
        {
            return HasMetadataSet(job, "_delete_on_success");
        }

        /// <summary>
        /// Determines if the given job has the given metadata key set to true.
        /// </summary>
        /// <param name="job">The job to be evaluated.</param>
        /// <param name="key">The metadata key to be evaluated.</param>
        /// <returns>Whether or not the job has the key set in its metadata.</returns>
        private static bool HasMetadataSet(JobEntry job, string key)
        {
            if (job.Metadata == null)
            {
                return false;
            }

            if (!job.Metadata.TryGetValue(key, out object value))
            {
                return false;
            }

            return (bool)value;
        }

        /// <summary>
        /// Determines if the given job contains the given metadata key.
        /// </summary>
        /// <param name="job">The job to be evaluated.</param>
        /// <param name="key">The metadata key to be evaluated.</param>
        /// <returns>Whether or not the job has the key in its metadata.</returns>
        private static bool HasMetadata(JobEntry job, string key)
        {
            if (job.Metadata == null)
            {
                return false;
            }

            return job.Metadata.ContainsKey(key);
        }

        /// <summary>
        /// Determines if the job was dispatched to a minion, or is still in the minion queue.
        /// </summary>
        /// <param name="job">The job to evaluate.</param>
        /// <returns>Whether the job has been dispatched to a minion.</returns>
        public static bool IsDispatched(this JobEntry job)
        {
            return job.DispatchedTimestamp.HasValue;
        }

        /// <summary>
        /// Determines if the job contains the given function name.
        /// </summary>
        /// <param name="job">The job to evaluate.</param>
        /// <param name="functionName">The function being searched for.</param>
        /// <returns>Whether or not the function is contained in the job's functions list.</returns>
        public static bool ContainsFunction(this JobEntry job, string functionName)
        {
            return job.Config.Fun.Contains(functionName);
        }

        /// <summary>
        /// Find the index of the function in the fun list
        /// </summary>
        /// <param name="job">The job to evaluate.</param>
        /// <param name="functionName">The function to find the index for.</param>
        /// <returns>The index of the function in fun, -1 otherwise</returns>
        public static int FindFunctionIndex(this JobEntry job, string functionName)
        {
            return job.Config.Fun.FindIndex(fname => fname == functionName);
        }

        /// <summary>
        /// Determines if the job is a form of software deployment.
        /// </summary>
        /// <param name="job">The job to evaluate.</param>
        /// <returns>Whether or not the function is a part of software deployment.</returns>
        public static bool IsSoftwareDeployJob(this JobEntry job)
        {
            return job.Config.Fun.Contains("state.apply")
                || JobMetadataConstants.PkgFunctionNames.Any(name => job.Config.Fun.Contains(name));
        }

        /// <summary>
        /// Determines whether or not the job is a system image upgrade job.
        /// </summary>
        /// <param name="job">The job to be evaluated.</param>
        /// <returns>Whether or not the job is a system image upgrade job.</returns>
        /// <remarks>
        /// This helper is used to properly update the state of the SystemImagePolicyEntry associated with a job's target minions.
        /// </remarks>
        public static bool IsSystemImageUpgradeJob(this JobEntry job)
        {
            return job.Config.Fun.Contains("nilrt_system_image.install");
        }

        /// <summary>
        /// Appends an additional function and optional list of arguments for the function to a job.
        /// </summary>
        /// <param name="job">The job to append to.</param>
        /// <param name="functionName">The name of the function to add.</param>
        /// <param name="arguments">An optional list of arguments for the function; if null, all functions will have to have empty argument lists.</param>
        /// <returns>The job -- for method chaining.</returns>
        public static JobEntry AppendFunction(this JobEntry job, string functionName, List<object> arguments)
        {
            JobConfigurationEntry configuration = job?.Config;
            if (configuration?.Fun == null)
            {
                return null;
            }

            if (configuration.Arg == null && arguments != null)
            {
                // Only add empty argument lists if we're given one to add, otherwise we can keep the list null.
                configuration.Arg = new List<List<object>>();
                configuration.Fun.ForEach(fun => { configuration.Arg.Add(new List<object>()); });
            }

            configuration.Fun.Add(functionName);
            if (arguments != null)
            {
                configuration.Arg.Add(arguments);
            }

            return job;
        }

        /// <summary>
        /// Determines if the job contains any function from the given list.
        /// </summary>
        /// <param name="job">The job to evaluate.</param>
        /// <param name="functionsList">The list of functions being searched for.</param>
        /// <returns>Whether or not the job's functions list contains a function from the given list.</returns>
        public static bool ContainsAnyFunction(this JobEntry job, List<string> functionsList)
        {
            return functionsList.Any(function => job.ContainsFunction(function));
        }

        /// <summary>
        /// Gets the amount of functions in a job.
        /// </summary>
        /// <param name="job">The job to evaluate.</param>
        /// <returns>The number of functions contained in the job.</returns>
        public static long GetFunctionCount(this JobEntry job)
        {
            return job.Config.Fun.Count;
        }

        /// <summary>
        /// Gets the job's timeout using its timeout function classes and metadata, in seconds.
        /// </summary>
        /// <param name="job">The job to evaluate.</param>
        /// <returns>The job's timeout, -1 for no timeout.</returns>
        public static float GetJobTimeout(this JobEntry job)
        {
            if ((job.Metadata?.ContainsKey("timeout") ?? false) && job.Metadata["timeout"] != null)
            {
                return Convert.ToInt64(job.Metadata["timeout"]);
            }

            foreach (KeyValuePair<List<string>, long> entry in TimeoutClasses.OrderByDescending(x => x.Value))
            {
                if (job.ContainsAnyFunction(entry.Key))
                {
                    return entry.Value;
                }
            }

            // Default timeout for pkg.del_repo (can delete any number of repos in a single call) is 30 seconds * function count.
            if (job.ContainsFunction("pkg.del_repo"))
            {
                return job.GetFunctionCount() * JobEntryExtensions.DefaultTimeoutGeneral;
            }

            // Default timeout for an unregister job is 5 seconds per minion.
            if (job.ContainsFunction("nisysmgmt.unregister"))
            {
                return Math.Max(JobEntryExtensions.DefaultTimeoutGeneral, 5 * job.Config.Tgt.Count);
            }

            return JobEntryExtensions.DefaultTimeoutGeneral;
        }

        /// <summary>
        /// Determines whether or not the given dispatched job is timed out, based on its dispatch time and timeout value.
        /// </summary>
        /// <param name="job">The job to be evaluated.</param>
        /// <returns>Whether or not the job has timed out.</returns>
        /// <remarks>
        /// This method is just a standalone helper to be called when checking if a job is timed out, such as when we are awaiting minions that don't respond (or the network is down).
        /// It is not intended to be called as part of a routine that checks jobs (see JobsEndpoint.CheckForTimeouts, which has a similar check).
        /// </remarks>
        public static bool IsJobTimedOut(this JobEntry job)
        {
            if (job.State != JobState.INPROGRESS || !job.IsDispatched())
            {
                return false;
            }

            float timeout = job.GetJobTimeout();
            if (timeout == -1)
            {
                // No timeout for the job.
                return false;
            }

            DateTime? endTime = job.DispatchedTimestamp + TimeSpan.FromSeconds(timeout);
            return DateTime.Now.CompareTo(endTime) >= 0;
        }

        /// <summary>
        /// Gets the arguments for a given function.
        /// </summary>
        /// <param name="job">The job to evaluate.</param>
        /// <param name="function">The function name to search for.</param>
        /// <returns>A collection of all argument lists for the given function.</returns>
        public static IEnumerable<List<object>> GetArgumentsForFunction(this JobEntry job, string function)
        {
            for (int i = 0; i < job.Config.Fun.Count; ++i)
            {
                if (job.Config.Fun[i] == function)
                {
                    yield return job.Config.Arg[i];
                }
            }
        }

        /// <summary>
        /// Writes '********' to the field representing sensitive data for every function in the job that requires it.
        /// </summary>
        /// <param name="job">The job to evaluate.</param>
        /// <returns>The job, with data hidden where required.</returns>
        public static JobEntry HideSensitiveData(this JobEntry job)
        {
            foreach (var argumentList in job.GetArgumentsForFunction("nisysmgmt.set_superuser_password"))
            {
                argumentList[0] = "********";
            }

            return job;
        }

        /// <summary>
        /// Encrypts any sensitive data in the job using DataProtection.
        /// </summary>
        /// <param name="job">The job to evaluate.</param>
        /// <returns>The job, encrypted where required.</returns>
        public static JobEntry EncryptSensitiveData(this JobEntry job)
        {
            foreach (var argumentList in job.GetArgumentsForFunction("nisysmgmt.set_superuser_password"))
            {
                argumentList[0] = (argumentList[0] as string).Encrypt();
            }

            return job;
        }

        /// <summary>
        /// Decrypts any sensitive data in the job using DataProtection.
        /// </summary>
        /// <param name="job">The job to evaluate.</param>
        /// <returns>The job, decrypted where required.</returns>
        public static JobEntry DecryptSensitiveData(this JobEntry job)
        {
            foreach (var argumentList in job.GetArgumentsForFunction("nisysmgmt.set_superuser_password"))
            {
                argumentList[0] = (argumentList[0] as string).Decrypt();
            }

            return job;
        }

        /// <summary>
        /// Get the number of attempts from Metadata of the respective <paramref name="job">Job</paramref>
        /// </summary>
        /// <param name="job">A <see cref="JobEntry"/>originating from SSM.</param>
        /// <returns>Number of attempts at dispatching, starts at 1.</returns>
        public static int GetAttemptCount(this JobEntry job)
        {
            object attemptCount = null;
            job.Metadata?.TryGetValue("_attempt_count", out attemptCount);
            if (attemptCount == null)
            {
                // If the metadata doesn't contain an attempt count, assume this is a single attempt job.
                return 1;
            }

            return (int)attemptCount;
        }
    }
}
