using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.WebApi.Controllers;
using NationalInstruments.SystemsManagementService.WebApi.Core;
using Microsoft.AspNetCore.Http;
using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    /// <summary>
    /// Helpers that read and correct job results before they are stored or shown.
    /// </summary>
    static class JobResultDataExtensions
    {
        public static T GetMetadata<T>(this JobResultData result, string key)
        {
            if (result.Metadata == null)
            {
                return default;
            }

            if (!result.Metadata.TryGetValue(key, out object keyValue))
            {
                return default;
            }

            // Throws InvalidCastException when the stored value is not a T; a missing key or
            // missing metadata gives default.
            return (T)keyValue;
        }

        public static JobState GetJobState(this JobResultData result)
        {
            // A job is Completed only if every function succeeded; an empty Success list also
            // counts as Completed.
            return result.Success.All(x => x) ? JobState.Completed : JobState.Failed;
        }

        public static JobResultEntry ToJobResultEntry(this JobResultData result)
        {
            return new JobResultEntry
            {
                Retcode = result.RetCode,
                Return = result.Return,
                Success = result.Success
            };
        }

        public static void AssureRetCodeStatusCodeIntegrity(this JobResultData jobResultDataInstance)
        {
            // This is a workaround because GAM/Chef Executions will return a retCode of 0 and a success of true when the result contains a status_code of 1.
            // A status code of 1 indicates failure. When 'success' is true, the UI interprets it as "Successfully executed", even if status_code is 1.
            RepairSuccessValuesIfNeeded(jobResultDataInstance);
        }

        private static void RepairSuccessValuesIfNeeded(this JobResultData jobResultDataInstance)
        {
            // Only entries marked successful are checked, so failures are never turned into
            // successes; a null result or Success list skips the loop.
            for (int index = 0; index < jobResultDataInstance?.Success?.Count; index++)
            {
                if (jobResultDataInstance.Success[index])
                {
                    RepairSuccessValueIfNeeded(jobResultDataInstance, index);
                }
            }
        }

        private static void RepairSuccessValueIfNeeded(this JobResultData jobResultDataInstance, int entryIndex)
        {
            // Assumes RetCode has at least as many entries as Success.
            var retCode = jobResultDataInstance.RetCode[entryIndex];

            if (retCode != 0)
            {
                // Any nonzero return code forces failure regardless of the reported success.
                jobResultDataInstance.Success[entryIndex] = false;
                return;
            }

            // when retCode == 0, we check if the return has a nonzero status_code as a workaround
            if (jobResultDataInstance.TryExtractStatusCode(entryIndex, out int statusCode)
                && statusCode != 0)
            {
                // retCode becomes the "new" statusCode. The user inferface can now interpret a nonzero retCode as a failure.
                jobResultDataInstance.RetCode[entryIndex] = statusCode;
                jobResultDataInstance.Success[entryIndex] = false;
            }
        }

        private static bool TryExtractStatusCode(this JobResultData jobResultDataInstance, int entryIndex, out int statusCode)
        {
            // Only a dictionary return can carry status_code; any other shape is treated as having
            // none.
            var entryReturn = jobResultDataInstance.Return?[entryIndex] as Dictionary<string, object>;

            if (entryReturn != null
                && entryReturn.TryGetValue("status_code", out object retStatusCode))
            {
                // the retStatusCode IS an int on successful GAM jobs; but if it's string, this will still handle it.
                statusCode = int.Parse(retStatusCode.ToString());
                return true;
            }

            statusCode = 0;
            return false;
        }
    }
}
