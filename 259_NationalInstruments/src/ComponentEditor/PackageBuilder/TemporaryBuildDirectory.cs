namespace NationalInstruments.ComponentEditor.PackageBuilder
{
  using System.IO;
  using NationalInstruments.Core;
  using Core.IO;

  /// <summary>
  /// Represents a populated distribution directory in a temporary location
  /// </summary>
  public sealed class TemporaryBuildDirectory : Disposable
  {
    /// <summary>
    /// Kept so that disposal can read the retain flag and use the builder's file operations.
    /// </summary>
    private readonly DistributionBuilder _distributionBuilder;

    /// <summary>
    /// Constructs a new TemporaryBuildDirectory and creates it within the output directory specified in the supplied active distribution
    /// </summary>
    /// <param name="distributionBuilder">An active distribution to use as the basis for creating the temporary output directory</param>
    /// <param name="baseDirectory">The base directory to create the temporary build directory within</param>
    internal TemporaryBuildDirectory(DistributionBuilder distributionBuilder, string baseDirectory)
    {
      _distributionBuilder = distributionBuilder;

      string directory;
      // Random names are generated until one is found that does not already exist on disk.
      do
      {
        directory = LongPath.Combine(baseDirectory, LongPath.GetRandomFileName());
      }
      while (LongPathDirectory.Exists(directory));  // If we happen to tempt providence and generate a directory name that already exists, try again

      // A failed create does not throw. DirectoryPath is then empty, which callers must check for,
      // and disposal skips deletion.
      bool success = distributionBuilder.CreateDirectory(directory);
      DirectoryPath = success ? directory : string.Empty;
    }

    /// <summary>
    /// Gets the directory path to this intermediary output
    /// </summary>
    public string DirectoryPath { get; private set; }

    /// <inheritdoc/>
    protected override void DisposeUnmanagedResources()
    {
      // Check if this build should keep its intermediary directory.
      // In the case of tests, this provides a simple way to do some post-build validation on its contents
      // In the case of actual usage... PLEASE DO NOT USE THIS FLAG FOR REAL BUILDS.  This is a debugging tool
      // used to determine if our build output matches the content of our intermediary directory.  It doesn't
      // necessarily give you a distribution that is installable.  We don't close any components when you build,
      // which can lead to a working intermediary directory, but mangled component files if you have them open
      // and then close Workbench after the distribution is built.
      if (!string.IsNullOrEmpty(DirectoryPath) && !_distributionBuilder.DistributionDefinition.RetainIntermediaryOutputDirectory && LongPathDirectory.Exists(DirectoryPath))
      {
        try
        {
          // MSDN (http://msdn.microsoft.com/en-us/library/system.io.directory.delete.aspx) implies that
          // when a directory is set to read-only, the read-only attribute is recursively applied, and
          // directory.delete won't work without recursive=true
          foreach (string file in LongPathDirectory.GetFiles(DirectoryPath, "*", System.IO.SearchOption.AllDirectories))
          {
            // Read-only flags are cleared on every file first, since the recursive delete can fail
            // on read-only files.
            _distributionBuilder.SetFileReadOnly(file, false);
          }

          // An IOException here is swallowed and the directory is left behind. Other exception
          // types propagate.
          _distributionBuilder.DeleteDirectory(DirectoryPath, true);
        }
        catch (IOException)
        {
          // we tried
        }
      }

      // Cleared whether or not deletion ran, so the path no longer reads as a live directory after
      // disposal.
      DirectoryPath = string.Empty;

      base.DisposeUnmanagedResources();
    }
  }
}
