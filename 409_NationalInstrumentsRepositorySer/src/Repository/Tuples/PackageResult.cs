/*
 * Results for package operations: CreatePackageResult holds a created package, optionally with an
 * import command, or an error, and PackageResult holds a package or an error.
 */
namespace NationalInstruments.RepositoryService.WebApi.Repository.Tuples
{
	public class CreatePackageResult : RepositoryTuple
	{
		public PackageModel Package { get; private set; }
		public AppServices.ImportPackageCommand Command { get; private set; }

		public CreatePackageResult(ErrorModel errorMessage) : base(errorMessage)
		{
		}

		/// <summary>
		/// Keeps the package alongside the error, so callers can still read Package when HasError
		/// is true.
		/// </summary>
		public CreatePackageResult(ErrorModel errorMessage, PackageModel package) : base(errorMessage)
		{
			Package = package;
		}

		public CreatePackageResult(PackageModel package, AppServices.ImportPackageCommand command)
		{
			Package = package;
			Command = command;
		}

		public CreatePackageResult(PackageModel package)
		{
			Package = package;
		}
	}

	public class PackageResult : RepositoryTuple
	{
		public PackageModel Package { get; private set; }

		public PackageResult(PackageModel package)
		{
			Package = package;
		}

		public PackageResult(ErrorModel errorMessage) : base(errorMessage)
		{
		}
	}
}
