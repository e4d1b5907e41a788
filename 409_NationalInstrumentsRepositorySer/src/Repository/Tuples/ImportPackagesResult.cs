/*
 * Result of importing packages: metadata about what was added, the URIs imported successfully, and
 * any error or errors. The constructors that take both data and errors keep them together and
 * record partial completion, so callers can report what succeeded and what failed from one result.
 */
using System.Collections.Generic;

namespace NationalInstruments.RepositoryService.WebApi.Repository.Tuples
{
	public class ImportPackagesResult : RepositoryTuple
	{
		public PackageAdditionMetadata PackageData { get; private set; }

		public IEnumerable<string> SuccessfullyImportedPackageUris { get; private set; }

		public ImportPackagesResult(ErrorModel errorMessage) : base(errorMessage)
		{
		}

		public ImportPackagesResult(IEnumerable<ErrorModel> errors) : base(errors)
		{
		}

		public ImportPackagesResult(ErrorModel errorMessage,
			PackageAdditionMetadata packageData,
			IEnumerable<string> successfullyImportedPackageUris,
			bool completedPartially)
			: base(errorMessage, completedPartially)
		{
			PackageData = packageData;
			SuccessfullyImportedPackageUris = successfullyImportedPackageUris;
		}

		public ImportPackagesResult(
			IEnumerable<ErrorModel> errors,
			PackageAdditionMetadata packageData,
			IEnumerable<string> successfullyImportedPackageUris,
			bool completedPartially)
			: base(errors, completedPartially)
		{
			PackageData = packageData;
			SuccessfullyImportedPackageUris = successfullyImportedPackageUris;
		}

		/// <summary>
		/// Success case: no error is stored, so HasError is false and CompletedPartially stays
		/// false.
		/// </summary>
		public ImportPackagesResult(PackageAdditionMetadata packageData, IEnumerable<string> successfullyImportedPackageUriUris)
		{
			PackageData = packageData;
			SuccessfullyImportedPackageUris = successfullyImportedPackageUriUris;
		}
	}
}
