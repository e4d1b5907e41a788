using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core.IO;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
  /// <summary>
  /// Represents instructions that will be included in a package payload.
  /// </summary>
  public sealed class VelleviaPackageInstructions
  {
    /// <summary>
    /// Guards _customExecutes, which can be added to and read from different threads.
    /// </summary>
    private readonly object _lock = new object();
    /// <summary>
    /// Stays null until the first step is added, and readers treat null as no steps.
    /// </summary>
    private List<VelleviaCustomExecuteAction> _customExecutes;

    /// <summary>
    /// Initializes a new instance of the <see cref="VelleviaPackageInstructions"/> class.
    /// </summary>
    /// <param name="payloadDirectory">The payload path to use as the root directory when writing relative paths in instructions.</param>
    public VelleviaPackageInstructions(string payloadDirectory)
    {
      Verifier.VerifyArgumentIsNotNullOrEmpty(payloadDirectory, nameof(payloadDirectory));
      PayloadDirectory = payloadDirectory;
    }

    /// <summary>
    /// Gets the path to the payload which this <see cref="VelleviaPackageInstructions"/> will be written into.
    /// </summary>
    public string PayloadDirectory { get; }

    /// <summary>
    /// Gets a value indicating whether any actions have been specified.
    /// </summary>
    public bool AnyElements
    {
      get
      {
        lock (_lock)
        {
          // A null list means no step was ever added, so this reports false.
          return _customExecutes?.Any() ?? false;
        }
      }
    }

    /// <summary>
    /// Gets an array of custom executes.
    /// </summary>
    public IEnumerable<VelleviaCustomExecuteAction> CustomExecutes
    {
      get
      {
        lock (_lock)
        {
          // Returns a copy taken under the lock, so callers can enumerate while other threads keep
          // adding steps.
          return _customExecutes.ToSafeEnumerable().ToArray();
        }
      }
    }

    /// <summary>
    /// Adds a custom executable step.
    /// </summary>
    /// <param name="step">The <see cref="VelleviaCustomExecuteAction"/> representing the step.</param>
    public void AddCustomExecuteStep(VelleviaCustomExecuteAction step)
    {
      // Checked before the lock is taken. A null step throws NullReferenceException here rather
      // than ArgumentException.
      if (string.IsNullOrEmpty(step.ExecutablePath))
      {
        throw new ArgumentException($"{nameof(VelleviaCustomExecuteAction.ExecutablePath)} must be specified.", nameof(step));
      }

      lock (_lock)
      {
        if (_customExecutes == null)
        {
          _customExecutes = new List<VelleviaCustomExecuteAction>();
        }

        _customExecutes.Add(step);
      }
    }

    /// <summary>
    /// Splits an absolute path into a variable used by VELLEVIA describing which location to expand, and the relative path to expand.
    /// </summary>
    /// <param name="absolutePath">The absolute path within the payload directory to split.</param>
    /// <param name="rootLocation">The VELLEVIA root location (for example, system drive) to use.</param>
    /// <param name="relativePath">The path relative to the VELLEVIA root location.</param>
    /// <remarks>
    /// For example, if the payload directory is <c>C:\Temp\Payload</c>, and the absolute path is <c>C:\Temp\Payload\FileIn\DFDS\My Outputs\Subdir\Foo.exe</c>,
    /// the root location will be <c>FileIn</c>, and the relative path will be <c>DFDS\My Outputs\Subdir\Foo.exe</c>.
    /// </remarks>
    public void SplitPayloadPath(string absolutePath, out string rootLocation, out string relativePath)
    {
      // The path must be absolute and lie inside PayloadDirectory, or ArgumentException is thrown.
      if (!LongPath.IsPathRooted(absolutePath) || !LongPath.IsPathInDirectory(absolutePath, PayloadDirectory))
      {
        ThrowInvalidPayloadPath(absolutePath, nameof(absolutePath));
      }

      var payloadPathComponents = SplitPath(PayloadDirectory);
      var absolutePathComponents = SplitPath(absolutePath);

      // At least two components are needed past the payload root: one for the root location and at
      // least one for the relative path. For example, C:\Temp\Payload has 3 components and
      // C:\Temp\Payload\FileIn has 4, a difference of 1, so it throws.
      if (absolutePathComponents.Length - payloadPathComponents.Length < 2)
      {
        // The root location counts as the first component
        ThrowInvalidPayloadPath(absolutePath, nameof(absolutePath));
      }

      // The payload path's component count is the index of the first component under it. With a
      // 3-component payload, index 3 of C:\Temp\Payload\FileIn\DFDS\Foo.exe is FileIn, and the
      // remaining 2 components form DFDS\Foo.exe.
      rootLocation = absolutePathComponents[payloadPathComponents.Length];
      var relativeComponentsLength = absolutePathComponents.Length - payloadPathComponents.Length - 1;
      var relativeComponents = new string[relativeComponentsLength];
      Array.Copy(absolutePathComponents, payloadPathComponents.Length + 1, relativeComponents, 0, relativeComponentsLength);
      relativePath = LongPath.Combine(relativeComponents);
    }

    private void ThrowInvalidPayloadPath(string path, string parameterName)
    {
      throw new ArgumentException($"Invalid payload path: {path}", parameterName);
    }

    private string[] SplitPath(string path)
    {
      // Both paths pass through the same conversion, so their leading components line up. Dropping
      // empty entries keeps doubled or trailing separators from shifting the indexes.
      return LongPath.EnsureLongPathCompatible(path).Split(new[] { LongPath.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
    }
  }
}
