// Written new (service infrastructure library, not in the tree): the clients of the neighbouring services the
// systems management service calls over HTTP (licences, file ingestion, events), each at its configured address.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using NationalInstruments.SystemLink.Logging;

namespace NationalInstruments.SystemsManagementService.Infrastructure
{
    /// <summary>
    /// Sends JSON requests with the caller's API key and reads JSON answers; a failed request throws.
    /// </summary>
    public abstract class ServiceClientBase
    {
        protected static readonly JsonSerializerOptions SerializerOptions = new JsonSerializerOptions(JsonSerializerDefaults.Web);

        private readonly HttpClient _httpClient;

        protected ServiceClientBase(HttpClient httpClient, ILogger logger, Uri baseAddress)
        {
            _httpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
            Logger = logger;
            BaseAddress = baseAddress;
        }

        public Uri BaseAddress { get; set; }

        protected ILogger Logger { get; }

        protected async Task<T> SendAsync<T>(HttpMethod method, string path, string apiKey, object body)
        {
            if (BaseAddress == null)
            {
                throw new InvalidOperationException($"No address is configured for {GetType().Name}.");
            }

            using var request = new HttpRequestMessage(method, new Uri(BaseAddress, path));
            request.Headers.TryAddWithoutValidation("x-ni-api-key", apiKey ?? string.Empty);
            if (body != null)
            {
                request.Content = JsonContent.Create(body, body.GetType(), options: SerializerOptions);
            }

            using var response = await _httpClient.SendAsync(request).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            return response.Content.Headers.ContentLength == 0
                ? default
                : await response.Content.ReadFromJsonAsync<T>(SerializerOptions).ConfigureAwait(false);
        }
    }
}

namespace NationalInstruments.SystemsManagementService.Infrastructure.License
{
    public enum LicenseStatus
    {
        Success,
        Failure
    }

    public class ComponentStatusRequest
    {
        public ComponentStatusRequest(string name, string version)
        {
            Name = name;
            Version = version;
        }

        public string Name { get; }

        public string Version { get; }
    }

    /// <summary>
    /// A licensed component's state: how many seats are left and whether the server holds it.
    /// </summary>
    public class ComponentStatus
    {
        public ComponentStatus(string name, string version, LicenseStatus status, int available, bool isServerCheckout)
        {
            Name = name;
            Version = version;
            Status = status;
            Available = available;
            IsServerCheckout = isServerCheckout;
        }

        public string Name { get; }

        public string Version { get; }

        public LicenseStatus Status { get; }

        public int Available { get; }

        public bool IsServerCheckout { get; }
    }

    /// <summary>
    /// A user (here: a system) and the component status its checkout got.
    /// </summary>
    public class UserComponentStatus
    {
        public UserComponentStatus(string user, ComponentStatus status)
        {
            User = user;
            Status = status;
        }

        public string User { get; }

        public ComponentStatus Status { get; }
    }

    public class ComponentStatusesResponse
    {
        public ComponentStatusesResponse(IEnumerable<ComponentStatus> result)
        {
            Result = result?.ToList() ?? new List<ComponentStatus>();
        }

        public IEnumerable<ComponentStatus> Result { get; }
    }

    public class CheckoutUserLicensesResponse
    {
        public CheckoutUserLicensesResponse(IEnumerable<UserComponentStatus> successes, IEnumerable<UserComponentStatus> failures)
        {
            Successes = successes?.ToList() ?? new List<UserComponentStatus>();
            Failures = failures?.ToList() ?? new List<UserComponentStatus>();
        }

        public IEnumerable<UserComponentStatus> Successes { get; }

        public IEnumerable<UserComponentStatus> Failures { get; }
    }

    public interface ILicenseServiceClient
    {
        Task<ComponentStatusesResponse> GetComponentStatuses(string orgId, string apiKey, IEnumerable<ComponentStatusRequest> components);

        Task CheckInUserLicenses(string orgId, string apiKey, IEnumerable<ComponentStatusRequest> components, IEnumerable<string> users);

        Task<CheckoutUserLicensesResponse> CheckOutUserLicenses(string orgId, string apiKey, IEnumerable<ComponentStatusRequest> components, IEnumerable<string> users);
    }

    /// <summary>
    /// Client of the licence service (the platform's licence server; none runs here, so every call fails and no
    /// licence is ever granted).
    /// </summary>
    public class LicenseServiceClient : ServiceClientBase, ILicenseServiceClient
    {
        public LicenseServiceClient(HttpClient httpClient, ILogger logger, Uri licenseServiceUri)
            : base(httpClient, logger, licenseServiceUri)
        {
        }

        public Task<ComponentStatusesResponse> GetComponentStatuses(string orgId, string apiKey, IEnumerable<ComponentStatusRequest> components)
            => SendAsync<ComponentStatusesResponse>(HttpMethod.Post, "nilicense/v1/component-statuses", apiKey, new { orgId, components });

        public Task CheckInUserLicenses(string orgId, string apiKey, IEnumerable<ComponentStatusRequest> components, IEnumerable<string> users)
            => SendAsync<object>(HttpMethod.Post, "nilicense/v1/checkin-user-licenses", apiKey, new { orgId, components, users });

        public Task<CheckoutUserLicensesResponse> CheckOutUserLicenses(string orgId, string apiKey, IEnumerable<ComponentStatusRequest> components, IEnumerable<string> users)
            => SendAsync<CheckoutUserLicensesResponse>(HttpMethod.Post, "nilicense/v1/checkout-user-licenses", apiKey, new { orgId, components, users });
    }
}

namespace NationalInstruments.SystemsManagementService.Infrastructure.FileIngestion
{
    public interface IFileIngestionClient
    {
        /// <summary>
        /// The file service's address; the web server's summary file may change it while the service runs.
        /// </summary>
        Uri BaseAddress { get; set; }

        /// <summary>
        /// Uploads the data as a file of the organization; returns the new file's id.
        /// </summary>
        Task<string> UploadFile(string orgId, string apiKey, string data);
    }

    public class FileIngestionClient : ServiceClientBase, IFileIngestionClient
    {
        public FileIngestionClient(HttpClient httpClient, ILogger logger, Uri fileIngestionServiceUri)
            : base(httpClient, logger, fileIngestionServiceUri)
        {
        }

        public async Task<string> UploadFile(string orgId, string apiKey, string data)
        {
            var response = await SendAsync<UploadResponse>(HttpMethod.Post, "nifile/v1/service-groups/Default/upload-files", apiKey, new { orgId, data }).ConfigureAwait(false);
            return response?.Id;
        }

        private class UploadResponse
        {
            public string Id { get; set; }
        }
    }
}

namespace NationalInstruments.SystemsManagementService.Infrastructure.Events
{
    /// <summary>
    /// One event of the salt master as the events service keeps it.
    /// </summary>
    public class SaltEventEntry
    {
        public long Sequence { get; set; }

        public string Tag { get; set; }

        public JsonElement Data { get; set; }
    }

    public interface IEventsServiceClient
    {
        /// <summary>
        /// The events after the sequence number, oldest first.
        /// </summary>
        Task<IEnumerable<SaltEventEntry>> GetEvents(long afterSequence);
    }

    public class EventsServiceClient : ServiceClientBase, IEventsServiceClient
    {
        public EventsServiceClient(HttpClient httpClient, ILogger logger, Uri eventsServiceUri)
            : base(httpClient, logger, eventsServiceUri)
        {
        }

        public async Task<IEnumerable<SaltEventEntry>> GetEvents(long afterSequence)
            => await SendAsync<List<SaltEventEntry>>(HttpMethod.Get, $"nisysmgmt-events/v1/events?after={afterSequence}", null, null).ConfigureAwait(false)
               ?? new List<SaltEventEntry>();
    }
}

namespace NationalInstruments.SystemsManagementService.Infrastructure.Communication.Requests
{
    /// <summary>
    /// Asks for the software report of the systems, uploaded as a file.
    /// </summary>
    public class SystemsManagementPutSoftwareReportRequest
    {
        [System.Text.Json.Serialization.JsonPropertyName("ids")]
        public List<string> Ids { get; set; }
    }
}
