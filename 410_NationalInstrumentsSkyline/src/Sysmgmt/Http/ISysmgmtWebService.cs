using NationalInstruments.Skyline.SkylineUtilities.WebServices;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Net;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    [GeneratedCode("niwsamqp-openapi-generator", "2.0.0")]
    public interface ISysmgmtWebService
    {
        //activate_systems
        [HttpResponseData(HttpStatusCode.OK)]
        PartialSuccessResponse ActivateSystems(IHttpRequest request, [HttpRequestData] List<string> activateSystemsRequest);

        //add_systems_to_group
        [HttpResponseData(HttpStatusCode.OK)]
        PartialSuccessResponse AddSystemsToGroups(IHttpRequest request, [HttpRequestData] List<SystemGroupPair> systemGroupPairs);

        //cancel_jobs
        [HttpResponseData(HttpStatusCode.OK)]
        PartialSuccessResponse CancelJobs(IHttpRequest request, [HttpRequestData] List<CancelJobRequest> cancelJobsRequest);

        //configure
        [HttpResponseData(HttpStatusCode.OK)]
        PartialSuccessResponse ConfigureAndUpdateMultipleFeeds(IHttpRequest request, [HttpRequestData] List<string> feedUris);

        //groups
        [HttpResponseData(HttpStatusCode.OK)]
        CreateGroupsPartialSuccessResponse CreateGroups(IHttpRequest request, [HttpRequestData] List<CreateGroupRequest> createGroupRequest);

        //create_new_job
        [HttpResponseData(HttpStatusCode.Created)]
        CreateJobResponse CreateJob(IHttpRequest request, [HttpRequestData] CreateJobRequest createJobRequest);

        //get_available_packages
        [HttpResponseData(HttpStatusCode.OK)]
        List<PackageResponse> GetAvailablePackagesByQuery(IHttpRequest request, [HttpRequestData] QueryAvailablePackagesRequest feedsConfigurations);

        //systems_discovered
        [HttpResponseData(HttpStatusCode.OK)]
        List<SystemInfo> GetDiscoveredSystems(IHttpRequest request);

        //systems_discovered_summary
        [HttpResponseData(HttpStatusCode.OK)]
        DiscoveredSystemsSummary GetDiscoveredSystemsSummary(IHttpRequest request);

        //groups
        [HttpResponseData(HttpStatusCode.OK)]
        List<GroupInfo> GetGroups(IHttpRequest request, string gid = null);

        //get_jobs
        [HttpResponseData(HttpStatusCode.OK)]
        List<Job> GetJobs(IHttpRequest request, string jid = null, string state = null, string fun = null, string systemId = null);

        //query_jobs
        [HttpResponseData(HttpStatusCode.OK)]
        QueryJobsResponse GetJobsByQuery(IHttpRequest request, [HttpRequestData] QueryJobsRequest query);

        //jobs_summary
        [HttpResponseData(HttpStatusCode.OK)]
        JobsSummary GetJobsSummary(IHttpRequest request);
        
        //systems_pending_summary
        [HttpResponseData(HttpStatusCode.OK)]
        PendingSystemsSummary GetPendingSystemsSummary(IHttpRequest request);

        //get_systems
        [HttpResponseData(HttpStatusCode.OK)]
        List<ManagedSystem> GetSystems(IHttpRequest request, string id = null);

        //query_systems
        [HttpResponseData(HttpStatusCode.OK)]
        QuerySystemsResponse GetSystemsByQuery(IHttpRequest request, [HttpRequestData] QuerySystemsRequest query);

        //systems_info
        [HttpResponseData(HttpStatusCode.OK)]
        List<GetInfoResponse> GetSystemsInfo(IHttpRequest request, [HttpRequestData] List<SystemCredentials> systemsCredentials);

        //systems_keys
        [HttpResponseData(HttpStatusCode.OK)]
        SystemsKeys GetSystemsKeys(IHttpRequest request);

        //systems_report
        HttpResponse GetSystemsReport(IHttpRequest request, [HttpRequestData] SystemsReportRequest systemsReportRequest);

        //systems_summary
        [HttpResponseData(HttpStatusCode.OK)]
        ManagedSystemsSummary GetSystemsSummary(IHttpRequest request);

        //get_version_info
        [HttpResponseData(HttpStatusCode.OK)]
        RootEndpointResponse HandleGetVersionInfo(IHttpRequest request);

        //manage_systems_keys
        [HttpResponseData(HttpStatusCode.OK)]
        PartialSuccessResponse ManageSystemsKeys(IHttpRequest request, [HttpRequestData] ManageKeysRequest manageKeysRequest);

        //register_systems
        [HttpResponseData(HttpStatusCode.OK)]
        RegisterSystemsResponse RegisterSystems(IHttpRequest request, [HttpRequestData] RegisterSystemsRequest registerRequest);

        //groups
        [HttpResponseData(HttpStatusCode.OK)]
        PartialSuccessResponse RemoveGroups(IHttpRequest request, [HttpRequestData] List<string> groups);

        //remove_system_from_group
        [HttpResponseData(HttpStatusCode.OK)]
        PartialSuccessResponse RemoveSystemsFromGroups(IHttpRequest request, [HttpRequestData] List<SystemGroupPair> systemGroupPairs);

        //root_endpoint_with_version
        [HttpResponseData(HttpStatusCode.OK)]
        V1Operations RootEndpointWithVersion(IHttpRequest request, string version);

        //unregister_systems
        [HttpResponseData(HttpStatusCode.OK)]
        UnregisterSystemsResponse UnregisterSystems(IHttpRequest request, [HttpRequestData] UnregisterSystemsRequest unregisterSystemsRequest);

        //update_metadata
        /// <summary>
        /// Update system metadata 
        /// </summary>
        [HttpResponseData(HttpStatusCode.OK)]
        PartialSuccessResponse UpdateMetadata(IHttpRequest request, [HttpRequestData] SystemPatchRequest systemPatchRequest, string id);
    }
}
