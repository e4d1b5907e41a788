using System.IO;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
  /// <summary>
  /// Contains static utility methods useful in working with the compiled code cache.
  /// </summary>
  public static class CompiledCodeCacheUtilities
  {
    /// <summary>
    /// Gets the compiled code cache file location from a project path
    /// </summary>
    /// <param name="projectPath">Project path</param>
    /// <returns>File path of the persistent cache file</returns>
    public static string GetDatabasePathFromProjectPath(string projectPath)
    {
      // Because we need to manipulate the extension without triggering parsing routines, don't directly use the Project.Filename : INamedResource so that this function can be called on a non-UI thread
      // Use project path instead.

      if (string.IsNullOrEmpty(projectPath))
      {
        // Could be memory only
        return projectPath;
      }

      // Example: a project at C:\work\Demo.proj with a cache extension of X gives
      // C:\work\.cache\DemoX, one cache file per project name inside a hidden-style .cache folder.
      string directory = LongPath.GetDirectoryName(projectPath);
      string fileNameWithoutExtension = LongPath.GetFileNameWithoutExtension(projectPath);
      string cacheFileName = fileNameWithoutExtension + CompiledCodeCacheService.FileExtension;
      return LongPath.Combine(directory, ".cache", cacheFileName);
    }
  }
}
