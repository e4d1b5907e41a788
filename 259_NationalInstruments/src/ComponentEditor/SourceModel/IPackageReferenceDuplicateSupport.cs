using System;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Support for converting a package reference into an editable copy.
    /// </summary>
    internal interface IPackageReferenceDuplicateSupport
    {
        /// <summary>
        /// Determines whether the package reference can be converted to an editable copy.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>True if supported.</returns>
        Task<bool> SupportsConvertPackageReferenceToEditableCopyAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Calculates the number of package contents.
        /// </summary>
        /// <returns>The number of package contents.</returns>
        int CalculateNumberOfPackageContents();

        /// <summary>
        /// Duplicates the package reference.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="onFileDuplicated">Called when a file has been duplicated.</param>
        /// <returns>True if the duplicate succeeded.</returns>
        Task<bool> DuplicatePackageReferenceAsync(CancellationToken cancellationToken, Action onFileDuplicated);
    }
}
