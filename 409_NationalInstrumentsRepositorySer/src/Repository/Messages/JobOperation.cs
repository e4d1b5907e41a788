/*
 * Lists the operations a scheduler job can perform. Each member has an EnumMember value that
 * serializers honouring that attribute write instead of the member name.
 */
using System.Runtime.Serialization;

namespace NationalInstruments.RepositoryService.WebApi.Repository.Messages
{
    /// <summary>
    /// Enumeration of the different operations the scheduler can process
    /// </summary>
    public enum JobOperation
    {
        /// <summary>
        /// Members have no explicit numbers, so they take 0, 1, 2 and so on in declaration order:
        /// CreateFeed is 0 and ImportPackages is 15. Reordering members changes these integers.
        /// </summary>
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
        /// It takes the value 16, which equals the number of operations declared before it. New
        /// operations must go above it to keep that equality.
        /// </summary>
        [EnumMember(Value = "JOB_OPERATION_COUNT")]
        JobOperationCount
    }
}
