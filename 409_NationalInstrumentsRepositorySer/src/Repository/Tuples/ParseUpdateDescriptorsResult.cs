/*
 * Result of parsing update descriptors, holding three sequences (local package ids, remote package
 * URIs and package URIs) or else the error that stopped parsing.
 */
using System.Collections.Generic;

namespace NationalInstruments.RepositoryService.WebApi.Repository.Tuples
{
	public class ParseUpdateDescriptorsResult : RepositoryTuple
	{
		public IEnumerable<string> LocalPackageIds { get; private set; }

		public IEnumerable<string> RemotePackageUris { get; private set; }

		public IEnumerable<string> PackageUris { get; private set; }

		public ParseUpdateDescriptorsResult(IEnumerable<string> localPackageIds,
			IEnumerable<string> remotePackageUris,
			IEnumerable<string> packageUris)
		{
			LocalPackageIds = localPackageIds;
			RemotePackageUris = remotePackageUris;
			PackageUris = packageUris;
		}

		public ParseUpdateDescriptorsResult(ErrorModel errorMessage) : base(errorMessage)
		{
		}
	}
}
