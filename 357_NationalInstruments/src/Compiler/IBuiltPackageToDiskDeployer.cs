using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Interface for <see cref="IBuiltPackage"/>'s that can be deployed to disk.
    /// </summary>
    public interface IBuiltPackageToDiskDeployer : IBuiltPackage
    {
        /// <summary>
        /// The file to deploy. This can be a file in memory that does not exist on disk.
        /// </summary>
        string TargetFilePath { get; }

        /// <summary>
        /// Writes the deployed file to disk and returns the path to that file.
        /// </summary>
        /// <remarks>
        /// Writes the deployed file (be it ObjFile or something else) to disk and copies its target
        /// file alongside it if it's not the same as TargetFile.
        /// </remarks>
        string WriteTargetFile();
    }
}
