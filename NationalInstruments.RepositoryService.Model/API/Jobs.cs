/*
 * Declares the job records that the repository API exchanges. Each job has an operation, a status
 * and a return type, and envelopes carry one job, a list of jobs, or the id or ids of the jobs a
 * request started. The EnumMember values give the upper snake case strings that a data-contract
 * serializer writes for each enum member.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using NationalInstruments.SystemLink.ServiceBase;

namespace NationalInstruments.RepositoryService.Model.API
{
    /// <summary>
    /// The API's job operations; the names match the repository's JobOperation, which they are
    /// parsed from.
    /// </summary>
    public enum JobOperation
    {
        [EnumMember(Value = "CREATE_FEED")]
        CreateFeed,

        [EnumMember(Value = "CLONE_FEED")]
        CloneFeed,

        [EnumMember(Value = "REPLICATE_FEED")]
        ReplicateFeed,

        [EnumMember(Value = "UPDATE_FEED")]
        UpdateFeed,

        [EnumMember(Value = "DELETE_FEED")]
        DeleteFeed,

        [EnumMember(Value = "IMPORT_FEEDS")]
        ImportFeeds,

        [EnumMember(Value = "REMOVE_PACKAGE_REFERENCES")]
        RemovePackageReferences,

        [EnumMember(Value = "DELETE_PACKAGE")]
        DeletePackage,

        [EnumMember(Value = "ADD_PACKAGE_REFERENCES")]
        AddPackageReferences,

        [EnumMember(Value = "UPLOAD_PACKAGE")]
        UploadPackage,

        [EnumMember(Value = "CHECK_FOR_UPDATES")]
        CheckForUpdates,

        [EnumMember(Value = "APPLY_UPDATES")]
        ApplyUpdates,

        [EnumMember(Value = "CLEAN_FEED")]
        CleanFeed,

        [EnumMember(Value = "REPLICATE_STORE_ITEM")]
        ReplicateStoreItem,

        [EnumMember(Value = "IMPORT_STORE_ITEMS")]
        ImportStoreItems,

        [EnumMember(Value = "IMPORT_PACKAGES")]
        ImportPackages,

        /// <summary>
        /// Its underlying value, counting from zero, is 16, which equals the number of operations
        /// declared before it.
        /// </summary>
        [EnumMember(Value = "JOB_OPERATION_COUNT")]
        JobOperationCount
    }

    public enum JobStatus
    {
        [EnumMember(Value = "PENDING")]
        Pending,

        [EnumMember(Value = "RUNNING")]
        Running,

        [EnumMember(Value = "SUCCEEDED")]
        Succeeded,

        [EnumMember(Value = "FAILED")]
        Failed,

        [EnumMember(Value = "COMPLETED_WITH_ERROR")]
        CompletedWithError
    }

    public enum JobReturnType
    {
        [EnumMember(Value = "FEED")]
        Feed,

        [EnumMember(Value = "FEEDS")]
        Feeds,

        [EnumMember(Value = "PACKAGE")]
        Package,

        [EnumMember(Value = "UPDATE_DESCRIPTORS")]
        UpdateDescriptors,

        [EnumMember(Value = "SIMPLE")]
        Simple
    }

    /// <summary>
    /// A background job; the resources it made or changed are read through ResourceIds.
    /// </summary>
    public class Job
    {
        public string Id { get; set; }

        public JobOperation Operation { get; set; }

        public JobStatus Status { get; set; }

        /// <summary>
        /// Error uses the HttpError type of the SystemLink service base rather than a type of this
        /// model.
        /// </summary>
        public HttpError Error { get; set; }

        public DateTime Created { get; set; }

        /// <summary>
        /// ResourceId holds a single id while ResourceIds holds a list; both are plain settable
        /// properties, so neither is filled from the other here.
        /// </summary>
        public string ResourceId { get; set; }

        public List<string> ResourceIds { get; set; }

        /// <summary>
        /// The enum properties of Job are not nullable, so a job built without setting one reads as
        /// the first member, for example CreateFeed, Pending or Feed.
        /// </summary>
        public JobReturnType ReturnType { get; set; }
    }

    public class JobIdResponse
    {
        public string JobId { get; set; }
    }

    /// <summary>
    /// Carries several job ids in one response, as JobIdResponse carries one.
    /// </summary>
    public class JobIdsResponse
    {
        public List<string> JobIds { get; set; }
    }

    public class GetJobResponse
    {
        public Job Job { get; set; }
    }

    public class ListJobsResponse
    {
        public List<Job> Jobs { get; set; }
    }
}
