/*
 * Carries the inputs for a feed replication request as plain settable properties, filled once by
 * the constructor and open to later changes.
 */
namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    public class RepositoryReplicateFeedRequestModel
    {
        public string Uri { get; set; }

        public string FeedName { get; set; }

        public string Description { get; set; }

        public string Platform { get; set; }

        public string Workspace { get; set; }

        public bool ShouldOverwrite { get; set; }

        public bool IgnoreImportErrors { get; set; }

        /// <summary>
        /// The parameter order (uri, platform, feedName, description, …) differs from the property
        /// order. Positional callers must follow this signature, or platform and feedName values
        /// get swapped silently.
        /// </summary>
        public RepositoryReplicateFeedRequestModel(
            string uri,
            string platform,
            string feedName,
            string description,
            string workspace,
            bool shouldOverwrite,
            bool ignoreImportErrors)
        {
            Uri = uri;
            FeedName = feedName;
            Description = description;
            Platform = platform;
            Workspace = workspace;
            ShouldOverwrite = shouldOverwrite;
            IgnoreImportErrors = ignoreImportErrors;
        }
    }
}
