/*
 * Job outcome carrying either the list of feeds on success or an error, each tied to its job id.
 */
using System.Collections.Generic;

namespace NationalInstruments.RepositoryService.WebApi.Repository;

public class FeedsJobResult : JobResult {
    public List<FeedModel> Feeds { get; private set; }

    public FeedsJobResult(string jobId, List<FeedModel> feeds) : base(jobId) {
        Feeds = feeds;
    }

    public FeedsJobResult(string jobId,ErrorModel errorMessage) : base(jobId, errorMessage) {}
}
