/*
 * Result of adding packages to a feed, carrying the feed, metadata about the addition and any
 * errors, possibly with a partial-completion flag.
 */
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.RepositoryService.WebApi.Repository.Tuples
{
	public class AddPackagesToFeedResult : RepositoryTuple
	{
		public FeedModel Feed { get; private set; }

		public PackageAdditionMetadata Metadata { get; private set; }

		public bool HasIncompatiblePackages
		{
			// False when no metadata is present; otherwise true when at least one incompatible
			// package file name is listed.
			get { return Metadata != null && Metadata.IncompatiblePackageFileNames.Any(); }
		}

		public AddPackagesToFeedResult(ErrorModel errorMessage) : base(errorMessage)
		{
		}

		public AddPackagesToFeedResult(FeedModel feed, PackageAdditionMetadata metadata)
		{
			this.Feed = feed;
			this.Metadata = metadata;
		}

		public AddPackagesToFeedResult(IEnumerable<ErrorModel> errors) : base(errors)
		{
		}

		public AddPackagesToFeedResult(IEnumerable<ErrorModel> errors, FeedModel feed, PackageAdditionMetadata metadata,
			bool completedPartially) : base(errors, completedPartially)
		{
			Feed = feed;
			Metadata = metadata;
		}
	}
}
