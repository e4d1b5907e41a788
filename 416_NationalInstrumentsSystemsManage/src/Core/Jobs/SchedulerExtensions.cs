/*
 * Builds job results for a job without running it. Each result has one RetCode and one Success
 * entry per function in the job's Config.Fun list. The timeout result marks every entry failed
 * with the timeout code. The success result marks every entry as succeeded with code 0 and can
 * carry return data.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    public static class SchedulerExtensions
    {
        /// <summary>
        /// This return code fills every slot of a timeout result.
        /// </summary>
        public const int TimedOutErrorReturnCode = -2147220448;
        public const int SuccessReturnCode = 0;

        public static JobResultData MakeTimeoutResult(JobEntry job)
        {
            // A job with three functions gets a RetCode list of three timeout codes and a Success
            // list of three false values.
            var count = job.Config.Fun.Count;
            return new JobResultData
            {
                Jid = job.Jid,
                Id = job.Id,
                Metadata = job.Metadata,
                RetCode = Enumerable.Repeat(TimedOutErrorReturnCode, count).ToList(),
                Success = Enumerable.Repeat(false, count).ToList()
            };
        }

        /// <summary>
        /// Same as the overload below, with no return data.
        /// </summary>
        public static JobResultData MakeSuccessResult(JobEntry job) =>
            MakeSuccessResult(job, returnData: null);

        public static JobResultData MakeSuccessResult(JobEntry job, List<object> returnData)
        {
            var count = job.Config.Fun.Count;
            return new JobResultData
            {
                Jid = job.Jid,
                Id = job.Id,
                Metadata = job.Metadata,
                RetCode = Enumerable.Repeat(SuccessReturnCode, count).ToList(),
                Return = returnData,
                Success = Enumerable.Repeat(true, count).ToList()
            };
        }
    }
}
