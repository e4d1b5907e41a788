/*
 * Result holding either the metadata read for one package or the error that stopped reading it.
 */
namespace NationalInstruments.RepositoryService.WebApi.Repository.Tuples
{
	public class GetPackageMetadataResult : RepositoryTuple
	{
		public PackageEntryMetadataModel Metadata { get; private set; }

		public GetPackageMetadataResult(PackageEntryMetadataModel metadata)
		{
			Metadata = metadata;
		}

		public GetPackageMetadataResult(ErrorModel errorMessage) : base(errorMessage)
		{
		}
	}
}
