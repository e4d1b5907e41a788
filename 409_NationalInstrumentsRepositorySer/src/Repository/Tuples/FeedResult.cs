/*
 * Result holding a feed or errors; the last constructor keeps both, with a flag telling whether
 * the operation finished only in part.
 */
using System.Collections.Generic;

namespace NationalInstruments.RepositoryService.WebApi.Repository.Tuples
{
	public class FeedResult : RepositoryTuple
	{
		public FeedModel Feed { get; private set; }

		public FeedResult(FeedModel feed)
		{
			this.Feed = feed;
		}

		public FeedResult(ErrorModel errorMessage) : base(errorMessage)
		{
		}

		public FeedResult(IEnumerable<ErrorModel> errors) : base(errors)
		{
		}

		public FeedResult(IEnumerable<ErrorModel> errors, FeedModel feed, bool completedPartially) : base(errors, completedPartially)
		{
			Feed = feed;
		}
	}
}
