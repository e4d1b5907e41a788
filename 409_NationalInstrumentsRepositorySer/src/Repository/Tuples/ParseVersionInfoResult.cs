/*
 * Result of parsing version information, holding packages grouped by version in a
 * PackageVersionGrouper or the error that stopped parsing.
 */
using NationalInstruments.RepositoryService.WebApi.Repository.Core;

namespace NationalInstruments.RepositoryService.WebApi.Repository.Tuples
{
	public class ParseVersionInfoResult : RepositoryTuple
	{
		public PackageVersionGrouper PackagesGroupedByVersion { get; private set; }		

		public ParseVersionInfoResult(ErrorModel errorMessage) : base(errorMessage)
		{ }

		public ParseVersionInfoResult(PackageVersionGrouper packagesGroupedByVersion)
		{
			PackagesGroupedByVersion = packagesGroupedByVersion;			
		}		
	}
}
