/*
 * Translates job states between three enums (the Salt message objects, the repository model and
 * the HTTP model) and turns repository job entries into HTTP job objects. ToHttpJob converts a
 * whole job, calling ToHttpJobState, ToHttpJobConfig and ToHttpJobResult for its parts. The
 * mappings are not one-to-one, so a state can change on a round trip: a Salt OutOfQueue becomes
 * model INPROGRESS, which ToAmqpJobState turns back into InProgress, not OutOfQueue.
 */
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;
using NationalInstruments.Skyline.Salt.SaltObjects;
using NationalInstruments.Skyline.Sysmgmt.Http;
using Job = NationalInstruments.Skyline.Sysmgmt.Http.Job;
using JobConfig = NationalInstruments.Skyline.Sysmgmt.Http.JobConfig;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.Salt.Core.Jobs
{
    /// <summary>
    /// Common Helpers to convert objects across APIs.
    /// </summary>
    public static class JobsConvertionHelpers
    {
        /// <summary>
        /// Built once when the class is first used, this lookup holds both the EnumMember attribute
        /// value and the member name of every HTTP JobState member. That lets FromHttpJobState
        /// accept either spelling. Lookups use the dictionary's default, case-sensitive string
        /// comparison.
        /// </summary>
        private static readonly Dictionary<string, NationalInstruments.Skyline.Sysmgmt.Http.JobState> _dictionary
            = JobDictionaryConversionHelper.GetEnumMemberValuesDictionary<NationalInstruments.Skyline.Sysmgmt.Http.JobState>();

        public static NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState? ToModelJobState(
            this NationalInstruments.Skyline.Salt.SaltObjects.JobState? state)
        {
            // A null input state is passed through as null rather than treated as an error.
            if (state == null)
            {
                return null;
            }

            switch (state)
            {
                case SaltObjects.JobState.Canceled:
                    return NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState.CANCELED;

                case SaltObjects.JobState.Failed:
                    return NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState.FAILED;

                case SaltObjects.JobState.InProgress:
                    return NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState.INPROGRESS;

                case SaltObjects.JobState.InQueue:
                    return NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState.INQUEUE;

                // Model OUTOFQUEUE is never produced here; a job that has left the queue is
                // recorded as INPROGRESS.
                case SaltObjects.JobState.OutOfQueue:
                    return NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState.INPROGRESS;

                // Any Salt state without a case above throws InvalidArgumentException.
                default:
                    throw new InvalidArgumentException();
            }
        }

        /// <summary>
        /// Each listed model state maps to the Salt state of the same meaning, including OUTOFQUEUE
        /// to OutOfQueue, which ToModelJobState does not produce; an unlisted value throws instead
        /// of returning null.
        /// </summary>
        public static SaltObjects.JobState? ToAmqpJobState(this NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState state)
        {
            switch (state)
            {
                case NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState.CANCELED:
                    return SaltObjects.JobState.Canceled;

                case NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState.FAILED:
                    return SaltObjects.JobState.Failed;

                case NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState.SUCCEEDED:
                    return SaltObjects.JobState.Succeeded;

                case NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState.INPROGRESS:
                    return SaltObjects.JobState.InProgress;

                case NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState.INQUEUE:
                    return SaltObjects.JobState.InQueue;

                case NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState.OUTOFQUEUE:
                    return SaltObjects.JobState.OutOfQueue;

                default:
                    throw new InvalidArgumentException();
            }
        }

        public static NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState? FromHttpJobState(string state)
        {
            // A null string and one that matches neither a member name nor an EnumMember attribute
            // value both give null instead of throwing.
            if (state == null ||
                !_dictionary.TryGetValue(state, out var result))
            {
                return null;
            }
            switch (result)
            {
                case NationalInstruments.Skyline.Sysmgmt.Http.JobState.Canceled:
                    return NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState.CANCELED;
                case NationalInstruments.Skyline.Sysmgmt.Http.JobState.Failed:
                    return NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState.FAILED;
                case NationalInstruments.Skyline.Sysmgmt.Http.JobState.Inprogress:
                    return NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState.INPROGRESS;
                case NationalInstruments.Skyline.Sysmgmt.Http.JobState.Inqueue:
                    return NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState.INQUEUE;
                // Succeeded, and any other HTTP state without its own case, lands here and becomes
                // SUCCEEDED.
                default:
                    return NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState.SUCCEEDED;
            }
        }

        public static NationalInstruments.Skyline.Sysmgmt.Http.JobState ToHttpJobState(this NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState state)
        {
            switch (state)
            {
                case NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState.CANCELED:
                    return NationalInstruments.Skyline.Sysmgmt.Http.JobState.Canceled;
                case NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState.FAILED:
                    return NationalInstruments.Skyline.Sysmgmt.Http.JobState.Failed;
                case NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState.INQUEUE:
                    return NationalInstruments.Skyline.Sysmgmt.Http.JobState.Inqueue;
                case NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.JobState.SUCCEEDED:
                    return NationalInstruments.Skyline.Sysmgmt.Http.JobState.Succeeded;
                // INPROGRESS, OUTOFQUEUE and any other model state without a case become
                // Inprogress, so on the HTTP side an out-of-queue job looks the same as a running
                // one.
                default:
                    return NationalInstruments.Skyline.Sysmgmt.Http.JobState.Inprogress;
            }
        }

        /// <summary>
        /// Copies the user, target, function and argument fields one for one; jobConfig must not be
        /// null, since its members are read without a check.
        /// </summary>
        public static JobConfig ToHttpJobConfig(this JobConfigurationEntry jobConfig)
        {
            return new JobConfig
            {
                User = jobConfig.User,
                Tgt = jobConfig.Tgt,
                Fun = jobConfig.Fun,
                Arg = jobConfig.Arg
            };
        }

        public static NationalInstruments.Skyline.Sysmgmt.Http.JobResult ToHttpJobResult(this JobResultEntry jobResult)
        {
            // A job that has no result yet converts to a null HTTP result instead of failing.
            if (jobResult == null)
            {
                return null;
            }
            return new NationalInstruments.Skyline.Sysmgmt.Http.JobResult
            {
                Success = jobResult.Success,
                Retcode = jobResult.Retcode,
                Return = jobResult.Return
            };
        }

        /// <summary>
        /// Requires job and job.Config to be non-null, because the job's and the config's fields
        /// are read directly; a null Result is allowed and stays null.
        /// </summary>
        public static Job ToHttpJob(this JobEntry job)
        {
            return new Job
            {
                Id = job.Id,
                Jid = job.Jid,
                CreatedTimestamp = job.CreatedTimestamp,
                LastUpdatedTimestamp = job.LastUpdatedTimestamp,
                DispatchedTimestamp = job.DispatchedTimestamp,
                State = job.State.ToHttpJobState(),
                Metadata = job.Metadata,
                Config = job.Config.ToHttpJobConfig(),
                Result = job.Result.ToHttpJobResult()
            };
        }
    }
}
