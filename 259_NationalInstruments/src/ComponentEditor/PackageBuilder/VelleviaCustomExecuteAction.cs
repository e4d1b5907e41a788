using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core.IO;
using System;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
  /// <summary>
  /// Represents a custom executable action.
  /// </summary>
  public sealed class VelleviaCustomExecuteAction
  {
    /// <summary>
    /// Gets or sets the root location of the file.
    /// </summary>
    public VelleviaRootLocation RootLocation { get; set; }

    /// <summary>
    /// Gets or sets the executable path of the custom action.
    /// </summary>
    public string ExecutablePath { get; set; }

    /// <summary>
    /// Gets or sets the arguments of the custom action.
    /// </summary>
    public string Arguments { get; set; }

    /// <summary>
    /// Gets or sets the <see cref="VelleviaCustomExecuteStep"/> indicating when the executable file is to be launched during package installation or uninstallation.
    /// </summary>
    public VelleviaCustomExecuteStep Step { get; set; }

    /// <summary>
    /// Gets or sets a value indicating when this custom execute action occurs during package install or uninstall.
    /// </summary>
    public VelleviaCustomExecuteSchedule Schedule { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to wait for the executable file to complete execution before continuing with install or uninstall.
    /// </summary>
    public bool WaitForCompletion { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to continue execution even if executable fails.
    /// </summary>
    public bool IgnoreErrors { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to hide the console window of the executable from the user.
    /// </summary>
    public bool HideConsoleWindow { get; set; }

    /// <summary>
    /// Builds an argument with a relative path component.
    /// </summary>
    /// <param name="rootLocation">The root location to use.</param>
    /// <param name="relativePath">The path relative to the root location.</param>
    /// <returns>The argument which can be passed to VELLEVIA.</returns>
    /// <remarks>
    /// This is used for arguments to actions, for example <c>%FileIn%DFDS\My Outputs\Subdir\Foo.exe</c>.
    /// </remarks>
    public static string BuildRelativeArgumentPath(string rootLocation, string relativePath)
    {
      // The result is resolved against the root variable, so a rooted path is rejected with
      // ArgumentException.
      if (LongPath.IsPathRooted(relativePath))
      {
        throw new ArgumentException("Input path must not be rooted", nameof(relativePath));
      }

      // Invariant formatting keeps the %name% token independent of the current culture. The token
      // is the form VELLEVIA expands to the root location.
      return LongPath.Combine(FormattableString.Invariant($"%{rootLocation}%"), relativePath);
    }
  }
}
