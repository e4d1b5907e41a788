/*
 * Builds result records for a job, marking every function in it either as timed out or as
 * succeeded. Each result copies the job's Jid, Id and Metadata, and fills RetCode and Success with
 * one entry per function in the job's config.
 */
using NationalInstruments.Skyline.Salt.Core.Client;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Skyline.Salt.Core.Jobs
{
    public static class SchedulerExtensions
    {
        /// <summary>
        /// The hex literal exceeds int.MaxValue, so unchecked is needed to reinterpret its bits as
        /// a negative int.
        /// </summary>
        public const int TimedOutErrorReturnCode = unchecked((int)0x80040420);
        // Always returns this in SaltStack, so we'll do the same
        public const int SuccessReturnCode = 0;

        /// <summary>
        /// Unlike the success builders this is not an extension method, and it leaves Return unset.
        /// </summary>
        public static JobResultData MakeTimeoutResult(JobEntry job)
        {
            // A job with three functions gets three timeout codes and three false flags.
            var funs = job.Config.Fun.Count;

            return new JobResultData
            {
                Jid = job.Jid,
                Id = job.Id,
                Metadata = job.Metadata,
                RetCode = Enumerable.Repeat(TimedOutErrorReturnCode, funs).ToList(),
                Success = Enumerable.Repeat(false, funs).ToList()
            };
        }

        public static JobResultData MakeSuccessResult(this JobEntry job)
        {
            // Passes null, so the result's Return is null.
            return MakeSuccessResult(job, null);
        }

        public static JobResultData MakeSuccessResult(this JobEntry job, List<object> returnData)
        {
            var funs = job.Config.Fun.Count;

            return new JobResultData
            {
                Jid = job.Jid,
                Id = job.Id,
                Metadata = job.Metadata,
                RetCode = Enumerable.Repeat(SuccessReturnCode, funs).ToList(),
                Return = returnData,
                Success = Enumerable.Repeat(true, funs).ToList()
            };
        }
    }
}
