using System.IO;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    /// <summary>
    /// A temporary build directory that deletes itself on disposal.
    /// </summary>
    public sealed class TemporaryBuildDirectory : Disposable
    {
        internal TemporaryBuildDirectory(IDistributionBuildFileIOService fileIOService, string baseDirectory)
            : this(fileIOService, baseDirectory, true)
        {
        }

        internal TemporaryBuildDirectory(
            IDistributionBuildFileIOService fileIOService,
            string baseDirectory,
            bool createDirectoryImmediately)
        {
            FileIOService = fileIOService;
            // Only a free path is computed here. The directory may be created later when
            // createDirectoryImmediately is false.
            DirectoryPath = ComputeTemporaryDirectoryPath(baseDirectory);

            if (createDirectoryImmediately)
            {
                FileIOService.CreateDirectory(DirectoryPath);
            }
        }

        private IDistributionBuildFileIOService FileIOService { get; }

        /// <summary>
        /// Gets the directory path of this temporary build directory.
        /// </summary>
        public string DirectoryPath { get; private set; }

        /// <inheritdoc />
        protected override void DisposeUnmanagedResources()
        {
            // Keeps the folder when the service asks to retain temporary directories or when the
            // folder was never created.
            if (!string.IsNullOrEmpty(DirectoryPath)
                && !FileIOService.RetainTemporaryDirectories
                && LongPathDirectory.Exists(DirectoryPath))
            {
                try
                {
                    // Read-only files are made writable first so that the directory can be deleted.
                    foreach (var file in LongPathDirectory.GetFiles(DirectoryPath, "*", SearchOption.AllDirectories))
                    {
                        FileIOService.SetFileReadOnly(file, false);
                    }

                    // IO failures are swallowed, but other exception types still propagate out of
                    // dispose.
                    FileIOService.DeleteDirectory(DirectoryPath, true);
                }
                catch (IOException)
                {
                    // Failing to delete the temporary directory is not fatal to completing the build.
                }
            }

            // Cleared in every case, so a repeated dispose skips deletion.
            DirectoryPath = string.Empty;

            base.DisposeUnmanagedResources();
        }

        private string ComputeTemporaryDirectoryPath(string baseDirectory)
        {
            string result;
            // Draws random names until one does not exist yet. Another process could still create
            // the same name before this one does.
            do
            {
                result = LongPath.Combine(baseDirectory, LongPath.GetRandomFileName());
            }
            while (LongPathDirectory.Exists(result));

            return result;
        }
    }
}
