/*
 * Result types for repository commands: CreateFeedResult carries either a created feed or an
 * error, and JobResult is the base for results that name a job by its id and may ask for database
 * cleanup.
 */
namespace NationalInstruments.RepositoryService.WebApi.Repository
{
	public class CreateFeedResult : RepositoryTuple
	{
		public FeedModel Feed { get; private set; }

		public CreateFeedResult(FeedModel feed)
		{
			this.Feed = feed;
		}

		public CreateFeedResult(ErrorModel errorMessage) : base(errorMessage)
		{
		}
	}

	public abstract class JobResult : RepositoryTuple
	{
		public string JobId { get; private set; }

		/// <summary>
		/// Only the constructor taking an Error sets this; every other constructor leaves it false.
		/// </summary>
		public bool CleanupDatabase { get; private set; }

		protected JobResult(string jobId, ErrorModel errorMessage) : base(errorMessage)
		{
			JobId = jobId;
		}

		protected JobResult(string jobId, ErrorModel errorMessage, bool completedPartially) : base(errorMessage, completedPartially)
		{
			JobId = jobId;
		}

		protected JobResult(
			string jobId,
			bool cleanupDatabase,
			NationalInstruments.RepositoryService.WebApi.Errors.Error error) : base(error)
		{
			CleanupDatabase = cleanupDatabase;
			JobId = jobId;
		}
		protected JobResult(string jobId)
		{
			JobId = jobId;
		}
	}
}
