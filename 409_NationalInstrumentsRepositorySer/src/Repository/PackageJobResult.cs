/*
 * Job outcome for a single package: success sets Package, while the error constructor leaves it
 * null, which its nullable type allows.
 */
using NationalInstruments.RepositoryService.WebApi.Repository.Messages;

namespace NationalInstruments.RepositoryService.WebApi.Repository;

public class PackageJobResult : JobResult
{
    public PackageEntry? Package { get; private set; }

    public PackageJobResult(string jobId, PackageEntry package) : base(jobId) {
        Package = package;
    }

    public PackageJobResult(string jobId, ErrorModel errorMessage) : base(jobId, errorMessage) {}
}
