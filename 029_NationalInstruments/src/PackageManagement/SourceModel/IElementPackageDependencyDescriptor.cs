using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// Represents an descriptor interface for element dependency calculation provider.
    /// </summary>
    public interface IElementPackageDependencyDescriptor
    {
        /// <summary>
        /// Asynchronously calculates the element's package dependencies.
        /// </summary>
        /// <param name="element">the element from which the package dependency needs to be calculated.</param>
        /// <param name="cancellationToken">the cancellation token for cancelling this operation.</param>
        /// <returns>returns the result of the package caculation operation.</returns>
        Task<PackageDependencyCalculationResult> GetPackageDependenciesOfElementAsync(Element element, CancellationToken cancellationToken);
    }
}
