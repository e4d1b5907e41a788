// Written new: the message-bus requests and replies of the systems management service that the tree lacks (the
// requests its handlers and validators take), and the helpers that read a job request's functions and arguments.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace NationalInstruments.SystemsManagementService.WebApi.Communication
{
    /// <summary>
    /// A job to run: "fun" is one function name or a list of them, "arg" the arguments of a single function or a
    /// list of argument lists, one per function.
    /// </summary>
    public class SystemsManagementCreateJobRequest
    {
        [JsonPropertyName("tgt")]
        public List<string> Target { get; set; }

        [JsonPropertyName("fun")]
        public object Functions { get; set; }

        [JsonPropertyName("arg")]
        public object Arguments { get; set; }

        [JsonPropertyName("metadata")]
        public Dictionary<string, object> Metadata { get; set; }
    }

    public class SystemsManagementCreateJobResponse
    {
        [JsonPropertyName("status_code")]
        public int StatusCode { get; set; }

        [JsonPropertyName("jid")]
        public string Jid { get; set; }

        [JsonPropertyName("not_found")]
        public List<string> NotFoundSystems { get; set; }
    }

    public class SystemsManagementGetJobsRequest
    {
        [JsonPropertyName("id")]
        public string SystemId { get; set; }

        [JsonPropertyName("jid")]
        public string Jid { get; set; }

        [JsonPropertyName("state")]
        public int? State { get; set; }

        [JsonPropertyName("function")]
        public string Function { get; set; }

        [JsonPropertyName("skip")]
        public int Skip { get; set; }

        [JsonPropertyName("take")]
        public int Take { get; set; } = 1000;
    }

    /// <summary>
    /// The reply of a request: 0 or an error's code, and the result.
    /// </summary>
    public class SystemsManagementResponse<T>
    {
        [JsonPropertyName("status_code")]
        public int StatusCode { get; set; }

        [JsonPropertyName("result")]
        public T Result { get; set; }
    }

    public class SystemsManagementGetMinionsRequest
    {
        [JsonPropertyName("id")]
        public string Id { get; set; }
    }

    public class SystemsManagementGetDiscoveredSystemsRequest
    {
    }
}

namespace NationalInstruments.SystemsManagementService.WebApi.Communication.AmqpUtilities
{
    public static class CreateJobRequestExtensions
    {
        /// <summary>
        /// The job's functions: a single name as a list of one.
        /// </summary>
        public static List<string> GetFunctions(this SystemsManagementCreateJobRequest request)
            => request.Functions switch
            {
                string function => new List<string> { function },
                IEnumerable<object> functions => functions.Select(function => function as string).ToList(),
                _ => new List<string>(),
            };

        /// <summary>
        /// One argument list per function; a single function's plain list of arguments counts as its list. Null when
        /// the request has no arguments.
        /// </summary>
        public static List<List<object>> GetArguments(this SystemsManagementCreateJobRequest request)
        {
            if (request.Arguments is not List<object> arguments)
            {
                return null;
            }

            return arguments.Count > 0 && arguments.All(argument => argument is List<object>)
                ? arguments.Cast<List<object>>().ToList()
                : new List<List<object>> { arguments };
        }
    }
}
