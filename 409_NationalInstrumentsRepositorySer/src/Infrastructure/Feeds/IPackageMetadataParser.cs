using System.Collections.Generic;
using System.IO;

namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    /// <summary>
    /// One stream may yield several packages, hence the enumerable result.
    /// </summary>
    public interface IPackageMetadataParser
    {
        /// <summary>
        /// Parse package from the given stream.
        ///
        /// Important! You are responsible for closing the Stream.
        /// </summary>
        /// <param name="input">Stream from which to read the package.</param>
        /// <exception cref="PackageMetadataParserException">Package metadata parse failed.</exception>
        IEnumerable<Package> Parse(Stream input);
    }
}
