using System;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Specifies support for duplicating a package reference
    /// </summary>
    internal interface IPackageReferenceDuplicateSupport
    {
        /// <summary>
        /// Gets whether the package reference selected supports converting the reference to an editable copy
        /// </summary>
        Task<bool> SupportsConvertPackageReferenceToEditableCopyAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Gets the number of digital contents in the package reference (e.g. VIs)
        /// </summary>
        Int32 CalculateNumberOfPackageContents();

        /// <summary>
        /// Duplicates the package reference, returning whether the duplication succeeded
        /// </summary>
        /// <param name="cancellationToken">For cancelling an in-progress duplicate</param>
        Task<bool> DuplicatePackageReferenceAsync(CancellationToken cancellationToken, Action onFileDuplicated);
    }
}
