/*
 * Carries a feed update request in which each optional value has a boolean Set flag beside it. The
 * model only stores the flags and does not check them against their values.
 */
namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    public class RepositoryUpdateFeedRequestModel
    {
        public string Id { get; set; }

        public bool SetName { get; set; }

        public string FeedName { get; set; }

        public bool SetDescription { get; set; }

        public string Description { get; set; }

        public bool SetWorkspace { get; set; }

        public string Workspace { get; set; }

        /// <summary>
        /// The parameters interleave each flag with its value in the order name, workspace,
        /// description. Positional arguments must follow that order, not the property order.
        /// </summary>
        public RepositoryUpdateFeedRequestModel(
            string feedId,
            bool setName,
            string feedName,
            bool setWorkspace,
            string workspace,
            bool setDescription,
            string description)
        {
            Id = feedId;
            SetName = setName;
            FeedName = feedName;
            SetDescription = setDescription;
            Description = description;
            SetWorkspace = setWorkspace;
            Workspace = workspace;
        }
    }
}
