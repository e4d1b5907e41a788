/*
 * Converts an infrastructure job entry into the V0 web API job shape, building its configuration
 * and result sub-objects through two private helpers. The job's metadata is cast to a dictionary
 * and handed to the configuration helper, which may rewrite a timeout of -1 to 0 in that
 * dictionary before attaching it as keyword-argument metadata.
 */
using System;
using System.Collections.Generic;
using InfrastructureJobEntry = NationalInstruments.SystemsManagementService.Infrastructure.Jobs.JobEntry;
using InfrastructureJobConfigurationEntry = NationalInstruments.SystemsManagementService.Infrastructure.Jobs.JobConfigurationEntry;
using InfrastructureJobResultEntry = NationalInstruments.SystemsManagementService.Infrastructure.Jobs.JobResultEntry;
using WebApiJobV1 = NationalInstruments.SystemsManagementService.WebApi.Communication.V0.JobEntry;
using WebApiJobConfigurationV1 = NationalInstruments.SystemsManagementService.WebApi.Communication.V0.JobConfigurationEntry;
using WebApiJobResultV1 = NationalInstruments.SystemsManagementService.WebApi.Communication.V0.JobResultEntry;

namespace NationalInstruments.SystemsManagementService.WebApi.Communication.V0
{
    public static class JobEntryConverter
    {
        /// <summary>
        /// Job.Metadata must be null or a Dictionary&lt;string, object&gt;, as the explicit cast
        /// throws for any other type; State is sent as the enum's integer value.
        /// </summary>
        public static WebApiJobV1 ConvertToJobEntryV0(InfrastructureJobEntry job)
        {
            return new WebApiJobV1()
            {
                Id = job.Id,
                Jid = job.Jid,
                Functions = job.Config?.Fun,
                LastUpdatedTimestamp = job.LastUpdatedTimestamp,
                Config = ConvertToJobConfigurationEntryV0(job.Config, (Dictionary<string, object>)job.Metadata),
                CreatedTimestamp = job.CreatedTimestamp,
                Result = ToJobResultEntryV0(job.Result),
                State = (int)job.State,
            };
        }

        private static WebApiJobConfigurationV1 ConvertToJobConfigurationEntryV0(InfrastructureJobConfigurationEntry configurationEntry, Dictionary<string, object> metadata)
        {
            // The Salt "schedule" endpoint will fail on a job with a timeout value that cannot be coerced to an
            // integer; hardcode the default value per the Salt docs.
            if (metadata?.ContainsKey("timeout") == true && Convert.ToInt64(metadata["timeout"]) == -1)
            {
                // The cast above keeps the same dictionary object, so the source job's metadata
                // also ends up with timeout 0. Example: a stored -1, as a number or the string
                // "-1", converts to -1 and is replaced, while 30 is left as is; a non-numeric
                // string makes Convert.ToInt64 throw.
                metadata["timeout"] = 0;
            }

            // The timeout rewrite runs before this check, so metadata is altered even when there
            // is no configuration to return.
            if (configurationEntry == null)
            {
                return null;
            }

            // Arg is copied into a new list, which requires the entry's Arg to be non-null; the
            // metadata dictionary itself is attached without copying.
            return new WebApiJobConfigurationV1()
            {
                Arg = new List<object>(configurationEntry.Arg),
                Fun = configurationEntry.Fun,
                Tgt = configurationEntry.Tgt,
                User = configurationEntry.User,
                JobKeywordArguments = new JobKeywordArguments
                {
                    Metadata = metadata
                }
            };
        }

        private static WebApiJobResultV1 ToJobResultEntryV0(InfrastructureJobResultEntry resultEntry)
        {
            if (resultEntry == null)
            {
                return null;
            }

            // A null Return becomes an empty list; any non-null Return must implement
            // IList<object>, or the cast throws.
            return new WebApiJobResultV1()
            {
                Retcode = resultEntry.Retcode,
                Return = (IList<object>)resultEntry.Return ?? new List<object>(),
                Success = resultEntry.Success,
                StatusCode = new List<int>(resultEntry.Retcode)
            };
        }
    }
}
