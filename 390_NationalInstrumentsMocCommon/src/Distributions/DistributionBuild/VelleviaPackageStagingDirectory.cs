/*
 * Describes the staging layout of a package: a base directory named after the distribution inside
 * a temporary directory, with control and data subfolders beneath it. The temporary path is
 * generated through the file service only the first time any of these paths is read. Delete
 * removes that temporary directory, after clearing read-only flags, only if the path was
 * generated.
 */
using System;

using NationalInstruments.MocCommon.Distributions.SourceModel;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    internal class VelleviaPackageStagingDirectory : IVelleviaPackageStagingDirectory
    {
        private readonly string _distributionOutputDirectory;
        private readonly string _distributionName;
        private readonly IDistributionBuildFileIOService _fileService;
        /// <summary>
        /// Lazy, so constructing the object alone generates no path.
        /// </summary>
        private readonly Lazy<string> _temporaryBuildDirectory;

        /// <summary>
        /// Example: temporary path T and distribution name Dist give T\Dist, T\Dist\control and
        /// T\Dist\data.
        /// </summary>
        public string BaseDirectory => NationalInstruments.Core.IO.LongPath.Combine(_temporaryBuildDirectory.Value, _distributionName);

        public string ControlDirectory => NationalInstruments.Core.IO.LongPath.Combine(this.BaseDirectory, "control");

        public string PayloadDirectory => NationalInstruments.Core.IO.LongPath.Combine(this.BaseDirectory, "data");

        public VelleviaPackageStagingDirectory(string distributionOutputDirectory, string distributionName, IDistributionBuildFileIOService fileService)
        {
            _distributionOutputDirectory = distributionOutputDirectory;
            _distributionName = distributionName;
            _fileService = fileService;
            _temporaryBuildDirectory = new Lazy<string>(CreateBuildDirectoryPath);
        }

        public void Delete()
        {
            // If no path was ever read there is nothing to delete, and checking IsValueCreated
            // avoids generating one now.
            if (_temporaryBuildDirectory.IsValueCreated)
            {
                // Files are made writable first so that read-only files do not stop the recursive
                // delete.
                MakeAllFilesInDirectoryWritable(_temporaryBuildDirectory.Value);
                _fileService.DeleteDirectory(_temporaryBuildDirectory.Value, true);
            }
        }

        private void MakeAllFilesInDirectoryWritable(string directory)
        {
            foreach (string filepath in _fileService.EnumerateDirectory(directory))
            {
                _fileService.SetFileReadOnly(filepath, false);
            }
        }

        private string CreateBuildDirectoryPath()
        {
            // Only a path is produced here; the directory itself is not created.
            return _fileService.GenerateTemporaryDirectoryPath(_distributionOutputDirectory);
        }
    }
}
