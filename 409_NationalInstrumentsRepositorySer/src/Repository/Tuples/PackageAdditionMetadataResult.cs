/*
 * Result holding either metadata describing a package addition or the error that prevented it.
 */
namespace NationalInstruments.RepositoryService.WebApi.Repository.Tuples
{
	public class PackageAdditionMetadataResult : RepositoryTuple
	{
		public PackageAdditionMetadata PackageAdditionMetadata { get; private set; }

		public PackageAdditionMetadataResult(PackageAdditionMetadata packageAdditionMetadata)
		{
			this.PackageAdditionMetadata = packageAdditionMetadata;
		}

		public PackageAdditionMetadataResult(ErrorModel errorMessage) : base(errorMessage)
		{
		}
	}
}
