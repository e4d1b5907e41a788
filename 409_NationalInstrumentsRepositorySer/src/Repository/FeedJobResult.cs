/*
 * Wraps a feed job's outcome under its job id: a feed on success, an error only, or an error plus
 * the feed reached before a partial completion. Both BuildFeedJobResult overloads map service
 * results onto these three constructors the same way.
 */
#nullable enable

#region

using Microsoft.AspNetCore.Mvc;
using NationalInstruments.RepositoryService.WebApi.Repository.Tuples;

#endregion

namespace NationalInstruments.RepositoryService.WebApi.Repository;

public class FeedJobResult : JobResult {
    
    public FeedModel Feed { get; private set; }

    public FeedJobResult(string jobId, FeedModel feed)
        : base(jobId) {
        Feed = feed;
    }

    public FeedJobResult(string jobId, ErrorModel error) : base(jobId, error) {}

    public FeedJobResult(string jobId, ErrorModel error, FeedModel feed, bool completedPartially) : base(jobId, error,
        completedPartially) {
        Feed = feed;
    }

    /// <summary>
    /// An error is checked first. With CompletedPartially the feed is kept and the result is marked
    /// partial. Without it the feed is dropped. Only an error-free result carries the feed alone.
    /// </summary>
    public static FeedJobResult BuildFeedJobResult(AddPackagesToFeedResult result, string jobId) {
        if (result.HasError) {
            if (result.CompletedPartially) {
                return new FeedJobResult(jobId, result.ErrorMessage, result.Feed, true);
            }

            return new FeedJobResult(jobId, result.ErrorMessage);
        }

        return new FeedJobResult(jobId,result.Feed);
    }
    
    public static FeedJobResult BuildFeedJobResult(FeedResult result, string jobId) {
        if (result.HasError) {
            if (result.CompletedPartially) {
                return new FeedJobResult(jobId, result.ErrorMessage, result.Feed, true);
            }

            return new FeedJobResult(jobId, result.ErrorMessage);
        }

        return new FeedJobResult(jobId,result.Feed);
    }
}
