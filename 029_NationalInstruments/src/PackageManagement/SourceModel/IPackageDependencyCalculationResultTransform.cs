using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// An interface that defines and extension that can asynchronously process a <see cref="PackageDependencyCalculationResult"/>. This interface is used by the <see cref="RefreshPackageDependenciesOperation"/>.
    /// </summary>
    public interface IPackageDependencyCalculationResultTransform
    {
        /// <summary>
        /// Asynchronously process a <see cref="PackageDependencyCalculationResult"/>.  The result of processing is passed as an argument to subsequent <see cref="IPackageDependencyCalculationResultTransform"/>. The transforms are processed in FIFO order, the transform will process the result from the <see cref="IExtension{IElementPackageDependencyDescriptor}"/>. Each subsequent transform must wait for
        /// the previous transform to complete before processing.
        /// </summary>
        /// <param name="packageDependencyCalculationResult">The result of the analsysis operation performed by <see cref="IExtension{IElementPackageDependencyDescriptor}"/> or the transform performed prior to this transform.</param>
        /// <param name="cancellationToken"><see cref="CancellationToken" /> used to request cancellation of the asynchronous operation.</param>
        /// <returns>An asynchronous <see cref="Task"/> that represents this operation.</returns>
        /// <remarks><see langword="await"/> this method to block until the operation has completed.</remarks>
        Task TransformResultAsync(PackageDependencyCalculationResult packageDependencyCalculationResult, CancellationToken cancellationToken);
    }
}
