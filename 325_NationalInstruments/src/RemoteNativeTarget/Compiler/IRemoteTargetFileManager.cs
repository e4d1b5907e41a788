using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;

namespace NationalInstruments.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Supports manipulating files on the target.
    /// </summary>
    public interface IRemoteTargetFileManager
    {
        /// <summary>
        /// Copies a host file to the given path on the target; the operation can be stopped through
        /// the cancellation token.
        /// </summary>
        Task CopyFileToTargetAsync(string sourcePath, string destinationPathOnTarget, CompileCancellationToken cancellationToken);

        /// <summary>
        /// Copies a file from the target. The file is saved to the installers directory rather than a user-specified location.
        /// </summary>
        /// <param name="targetSourcePath">The file path on the target.</param>
        /// <param name="destinationPathOnHost">Destination file path on the host. This path should be some temporary location.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        Task CopyFileFromTargetAsync(string targetSourcePath, string destinationPathOnHost, CompileCancellationToken cancellationToken);

        /// <summary>
        /// Gets the file path of the process based on the specified process ID.
        /// </summary>
        /// <param name="processId">The target process ID.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        Task<string> GetProcessPathAsync(int processId, CompileCancellationToken cancellationToken);

        /// <summary>
        /// Gets the list of directories in one level below a parent directory. This is a one level lookup only.
        /// </summary>
        /// <param name="pathOnTarget">Path to the parent directory being queried.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>List of directories in one level below from the parent directory. If path does not exist, returns empty enumeration.</returns>
        Task<IEnumerable<string>> GetSubdirectoriesAsync(string pathOnTarget, CompileCancellationToken cancellationToken);
    }
}
