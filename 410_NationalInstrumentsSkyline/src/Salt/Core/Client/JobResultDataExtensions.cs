namespace NationalInstruments.Skyline.Salt.Core.Client
{
    using System;
    using System.Linq;
    using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;

    /// <summary>
    /// Extension methods relevant to <see cref="JobResultData"/>.
    /// </summary>
    internal static class JobResultDataExtensions
    {
        /// <summary>
        /// Gets the job state from a job result data.
        /// </summary>
        /// <param name="result">The job result data.</param>
        /// <returns>Job state of given job result data.</returns>
        public static JobState GetJobState(this JobResultData result)
        {
            // Any false entry fails the whole job; an empty Success list counts as succeeded, and
            // a null list throws.
            var containsOnlySuccess = result.Success.All(x => x == true);

            var jobState = !containsOnlySuccess ? JobState.FAILED : JobState.SUCCEEDED;

            return jobState;
        }

        /// <summary>
        /// Convert a job result data to a job result entry.
        /// </summary>
        /// <param name="result">The job result data.</param>
        /// <returns>The job result entry.</returns>
        public static JobResultEntry ToJobResultEntry(this JobResultData result)
        {
            JobResultEntry resultEntry = new JobResultEntry
            {
                Retcode = result.RetCode,
                Return = result.Return,
                Success = result.Success,
            };

            return resultEntry;
        }

        /// <summary>
        /// Assures to apply all the checks to make sure that a job entry has the correct status code.
        /// </summary>
        /// <param name="jobResultDataInstance">The jobResultData instance.</param>
        /// <param name="context">The salt client context to access the logger instance.</param>
        public static void AssureRetCodeStatusCodeIntegrity(this JobResultData jobResultDataInstance, ISaltClientContext context = null)
        {
            // Repair is best effort: missing entries, short lists or absent keys leave the result
            // as it is, and only an unparsable status code is logged when a context is given.
            try
            {
                jobResultDataInstance.RepairAllFalseEntries();
            }
            catch (NullReferenceException)
            {
            }
            catch (Exception ex) when (ex is IndexOutOfRangeException || ex is ArgumentOutOfRangeException)
            {
            }
            catch (Exception ex) when (ex is System.Collections.Generic.KeyNotFoundException)
            {
            }
            catch (FormatException e)
            {
                if (context != null)
                {
                    context.Logger.Error($"Exception caught while trying to parse a job status_code. Exception details: {e}");
                }
            }
        }

        /// <summary>
        /// Only entries reported as successful are checked, since a failed entry needs no
        /// downgrade.
        /// </summary>
        private static void RepairAllFalseEntries(this JobResultData jobResultDataInstance)
        {
            for (int i = 0; i < jobResultDataInstance.Success.Count; i++)
            {
                if (jobResultDataInstance.Success[i])
                {
                    jobResultDataInstance.RepairEntryIfFalse(i);
                }
            }
        }

        private static void RepairEntryIfFalse(this JobResultData jobResultDataInstance, int entryIndex)
        {
            // A non-zero return code overrides a reported success.
            if (jobResultDataInstance.RetCode[entryIndex] != 0)
            {
                jobResultDataInstance.Success[entryIndex] = false;
                return;
            }

            // Return code zero can still hide a failure in the returned dictionary's
            // "status_code"; a non-zero value there replaces the return code and marks the entry
            // failed.
            var statusCode = jobResultDataInstance.ExtractStatusCode(entryIndex);

            if (statusCode != 0)
            {
                jobResultDataInstance.RetCode[entryIndex] = statusCode;
                jobResultDataInstance.Success[entryIndex] = false;
            }
        }

        private static int ExtractStatusCode(this JobResultData jobResultDataInstance, int entryIndex)
        {
            // If the return entry is not a Dictionary<string, object>, retValue is null and the
            // lookup throws NullReferenceException, which the caller swallows.
            var retValue = jobResultDataInstance.Return[entryIndex] as System.Collections.Generic.Dictionary<string, object>;
            int statusCode = int.Parse(retValue["status_code"].ToString());
            return statusCode;
        }
    }
}
