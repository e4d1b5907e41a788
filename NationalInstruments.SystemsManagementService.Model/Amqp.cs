using System.Collections.Generic;
using NationalInstruments.SystemsManagementService.Infrastructure.Discovery;
using NationalInstruments.SystemsManagementService.Model.API;

namespace NationalInstruments.SystemsManagementService.Model.API.Amqp
{
    /// <summary>
    /// Asks the discovery service for the systems it found.
    /// </summary>
    public class GetDiscoveredSystemsRequest
    {
    }

    public class GetDiscoveredSystemsResponse
    {
        public List<DiscoveredSystemData> Result { get; set; } = new List<DiscoveredSystemData>();

        /// <summary>
        /// 0: the systems were found; else the discovery service's error code.
        /// </summary>
        public int StatusCode { get; set; }
    }

    /// <summary>
    /// Asks systems (reached with their credentials) to describe themselves.
    /// </summary>
    public class GetSystemInfoRequest
    {
        public List<SystemCredentials> SystemsCredentials { get; set; }
    }

    /// <summary>
    /// Registers systems (reached with their credentials) into the workspaces, in the same order.
    /// </summary>
    public class RegisterMinionRequest
    {
        public List<SystemCredentials> SystemsCredentials { get; set; }

        public List<string> Workspaces { get; set; }

        /// <summary>
        /// Whether the systems take a licence once registered.
        /// </summary>
        public bool Activate { get; set; }

        /// <summary>
        /// The id the registration's progress events carry.
        /// </summary>
        public string RequestId { get; set; }
    }

    public class SystemsQueryData
    {
        public string Filter { get; set; }

        public string OrderBy { get; set; }

        public string Projection { get; set; }

        public long Skip { get; set; }

        public long Take { get; set; } = 1000;
    }

    public class GetSystemsByQueryRequest
    {
        public SystemsQueryData RequestData { get; set; } = new SystemsQueryData();
    }
}
