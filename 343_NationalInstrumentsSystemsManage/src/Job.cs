using NationalInstruments.SystemsManagement.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// Represents a job executed or being executed on a minion.
    /// </summary>
    public class Job
    {
        // The class is going to be public. JobJson is internal. So we need a parameterless constructor because there will be
        // no assemblies available that have general access to the job json classes.
        internal Job()
        {
        }

        /// <summary>
        /// Gets or sets the job ID.
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// Gets or sets the minion ID that the job was executed on.
        /// </summary>
        public string MinionId { get; private set; }

        /// <summary>
        /// Gets or sets the state of the job.
        /// </summary>
        public JobState State { get; private set; }

        /// <summary>
        /// Gets or sets the dateTime of the last time the job was updated.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "TimeStamp")]
        public DateTime LastUpdatedTimeStamp { get; private set; }

        /// <summary>
        /// Gets or sets the dateTime that the job was created at.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "TimeStamp")]
        public DateTime CreatedTimeStamp { get; private set; }

        /// <summary>
        /// Gets or sets the job options for the job.
        /// </summary>
        public JobOptions Options { get; private set; }

        /// <summary>
        /// Gets or sets the name of the user who submitted the job.
        /// </summary>
        public string User { get; private set; }

        /// <summary>
        /// Gets or sets the functions that were run during the job.
        /// </summary>
        public IEnumerable<Function> Functions { get; private set; }

        /// <summary>
        /// Initializes a new instance of Job class.
        /// </summary>
        /// <param name="jobId">The job ID of the job.</param>
        /// <param name="minionId">The minion ID that the job was executed on.</param>
        /// <param name="state">The state of the job during the last time it was updated.</param>
        /// <param name="lastUpdatedTime">The time of the last update to the job.</param>
        /// <param name="createdTime">The time of the job's creation.</param>
        /// <param name="options">The JobOptions that were used during execution of the job.</param>
        /// <param name="user">The user that ran the job.</param>
        /// <param name="functions">An enumeration of the functions that were part of the job.</param>
        public Job(string jobId,
                   string minionId,
                   JobState state,
                   DateTime lastUpdatedTime,
                   DateTime createdTime,
                   JobOptions options,
                   string user,
                   IEnumerable<Function> functions)
        {
            Id = jobId;
            MinionId = minionId;
            State = state;
            LastUpdatedTimeStamp = lastUpdatedTime;
            CreatedTimeStamp = createdTime;
            Options = options;
            User = user;
            Functions = functions;
        }

        /// <summary>
        /// Initializes a new instance of the Job class and initializes the properties
        /// based on a supplied JobJson.
        /// </summary>
        /// <param name="jsonObject">The JobJson object used to initialize the Job instance.</param>
        internal Job(JobJson jsonObject)
        {
            // A null job JSON makes this throw before any property is read.
            Utilities.CheckResponseNonNullAndThrow(jsonObject);

            CopyPropertiesFromJson(jsonObject);
        }

        /// <summary>
        /// Creates Job objects from a array of job json, in string form.
        /// </summary>
        /// <param name="jobJsonArrayString">Job json, in array form</param>
        /// <returns>An enumeration of Jobs</returns>
        internal static IEnumerable<Job> CreateJobs(string jobJsonArrayString)
        {
            // A null deserialization result yields an empty list instead of throwing.
            var jsonJobArray = Utilities.Deserialize<JobJson[]>(jobJsonArrayString);
            var jobs = new List<Job>();

            foreach (var jsonJobObject in jsonJobArray ?? Enumerable.Empty<JobJson>())
            {
                try
                {
                    jobs.Add(new Job(jsonJobObject));
                }
                catch (SystemsManagementException)
                {
                    // Throw out jobs that we can't marshal from old Agents
                }
            }

            return jobs;
        }

        private void CopyPropertiesFromJson(JobJson jsonObject)
        {
            // Timeout, queue and argument data all come from conf, so a job without it is rejected
            // as a syntax error.
            if (jsonObject.conf == null)
            {
                throw new SystemsManagementException(ErrorCode.ResponseSyntax);
            }

            CopyCorePropertiesFromJson(jsonObject);
            CopyConfigurationPropertiesFromJson(jsonObject.conf);
            // Functions is set to empty first, so a job with no result still exposes an empty
            // sequence instead of null.
            Functions = Enumerable.Empty<Function>();

            if (jsonObject.result == null)
            {
                return;
            }

            try
            {
                if (IsMultiFunctionJob(jsonObject))
                {
                    CreateFunctionsForMultiFunctionJob(jsonObject);
                }
                else
                {
                    CreateFunctionForSingleFunctionJob(jsonObject);
                }
            }
            catch (InvalidCastException)
            {
                throw new SystemsManagementException(ErrorCode.ResponseSyntax);
            }
        }

        private void CopyCorePropertiesFromJson(JobJson jsonObject)
        {
            Id = jsonObject.jid;
            MinionId = jsonObject.id;
            // The numeric state is cast directly; an undefined value becomes an unnamed JobState
            // instead of failing.
            State = (JobState)jsonObject.state;
            CreatedTimeStamp = Utilities.Iso8601StringToDateTime(jsonObject.created_timestamp);
            LastUpdatedTimeStamp = Utilities.Iso8601StringToDateTime(jsonObject.last_updated_timestamp);
        }

        private void CopyConfigurationPropertiesFromJson(JobConfJson jsonObject)
        {
            int? timeout = null;
            bool? queued = null;
            RefreshableMinionPropertiesJson refreshObject = null;

            if (jsonObject.kwargs != null && jsonObject.kwargs.metadata != null)
            {
                // When kwargs or metadata is missing, timeout falls back to DefaultTimeout (-1),
                // queueing to false and refresh to None.
                timeout = jsonObject.kwargs.metadata.timeout;
                queued = jsonObject.kwargs.metadata.queued;
                refreshObject = jsonObject.kwargs.metadata.refresh_minion_cache;
            }

            User = jsonObject.user;
            Options = new JobOptions
            {
                Timeout = timeout ?? JobOptions.DefaultTimeout,
                UseQueue = queued ?? default,
                RefreshProperties = refreshObject == null
                    ? RefreshableMinionProperties.None
                    : Utilities.ConvertRefreshObjectToFlags(refreshObject)
            };
        }

        private bool IsMultiFunctionJob(JobJson jsonObject)
        {
            // A multi-function job sends fun as an array (an ArrayList from Mono's serializer); a
            // single-function job sends a plain string. This throws if fun is null.
            return jsonObject.fun.GetType().IsArray || jsonObject.fun is ArrayList;
        }

        private void CreateFunctionsForMultiFunctionJob(JobJson jsonObject)
        {
            var jobResult = jsonObject.result;
            var functionsAsArray = ((IEnumerable)jsonObject.fun)
                .Cast<string>()
                .ToArray();
            // If there are no args, each function gets a null argument slot so the two counts
            // still match.
            var functionArgs = jsonObject.conf.arg == null
                ? new object[functionsAsArray.Length]
                : jsonObject.conf.arg.Cast<object>().ToArray();

            if (functionArgs.Length != functionsAsArray.Length)
            {
                throw new SystemsManagementException(ErrorCode.ResponseSyntax, "The number of function arguments and functions do not match.");
            }

            var functionsComponents = new List<Tuple<string, object, FunctionResult>>();
            for (var i = 0; i < functionsAsArray.Length; i++)
            {
                var functionName = functionsAsArray[i];
                // Results may arrive keyed by function name or by position; see
                // GetValueForFunctionOrDefault.
                var returnData = GetValueForFunctionOrDefault(jobResult.@return, functionName, i, (object)null);
                var functionResult = new FunctionResult()
                {
                    SerializedReturnData = SerializeData(returnData),
                    StatusCode = (ErrorCode)GetValueForFunctionOrDefault(jobResult.status_code, functionName, i, (int)ErrorCode.ResponseSyntax),
                    Success = GetValueForFunctionOrDefault(jobResult.success, functionName, i, false),
                    ReturnCode = GetValueForFunctionOrDefault(jobResult.retcode, functionName, i, (int?)null)
                };
                functionsComponents.Add(Tuple.Create(functionName, functionArgs[i], functionResult));
            }

            CreateFunctions(functionsComponents);
        }

        private void CreateFunctionForSingleFunctionJob(JobJson jsonObject)
        {
            var jobResult = jsonObject.result;
            var functionResult = new FunctionResult
            {
                SerializedReturnData = SerializeData(jobResult.@return),
                StatusCode = jobResult.status_code == null ? ErrorCode.ResponseSyntax : (ErrorCode)jobResult.status_code,
                Success = jobResult.success != null && (bool)jobResult.success,
                ReturnCode = (int?)jobResult.retcode
            };

            CreateFunctions(new Tuple<string, object, FunctionResult>[]
            {
                Tuple.Create((string)jsonObject.fun, (object)jsonObject.conf.arg, functionResult)
            });
        }

        /// <summary>
        /// Null stays null rather than being serialized to the JSON text "null".
        /// </summary>
        private string SerializeData(object data)
        {
            if (data != null)
            {
                return Utilities.Serialize(data);
            }

            return null;
        }

        private void CreateFunctions(IEnumerable<Tuple<string, object, FunctionResult>> functionsComponents)
        {
            var functions = new List<Function>();
            foreach (var functionInfo in functionsComponents)
            {
                var functionName = functionInfo.Item1;
                var functionArgs = new FunctionArgs
                {
                    SerializedArgs = SerializeData(functionInfo.Item2)
                };

                functions.Add(
                    new Function()
                    {
                        Name = functionName,
                        Arguments = functionArgs,
                        Result = functionInfo.Item3
                    });
            }

            Functions = functions;
        }

        private T GetValueForFunctionOrDefault<T>(object rawDictionaryOrArray, string functionName, int index, T defaultValue)
        {
            object returnValue = null;
            var rawDictionary = rawDictionaryOrArray as Dictionary<string, object>;
            if (rawDictionary != null)
            {
                // With dictionary results, duplicate function names share one entry, so every call
                // of the same function gets the same value.
                rawDictionary.TryGetValue(functionName, out returnValue);
            }
            else
            {
                var rawArray = (rawDictionaryOrArray as ArrayList)?.ToArray() ?? rawDictionaryOrArray as object[];
                // An empty or non-array result gives the default, but a non-empty array shorter
                // than the function list is an error. For example, 3 functions with 2 results
                // throws at index 2.
                if (rawArray != null && rawArray.Length > 0)
                {
                    if (rawArray.Length <= index)
                    {
                        throw new SystemsManagementException(ErrorCode.ResponseSyntax, "The results array is shorter than the number of functions.");
                    }

                    returnValue = rawArray[index];
                }
            }

            // A value of the wrong type silently becomes the default; for example, a long status
            // code would not match int.
            return returnValue is T
                ? (T)returnValue
                : defaultValue;
        }
    }
}
