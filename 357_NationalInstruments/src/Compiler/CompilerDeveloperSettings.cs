using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Compiler
{
  /// <summary>
  /// Settings specific to the compiler.  These are primarily intended for use in unit testing scenarios.
  /// </summary>
  [ExportAttribute(typeof(IProvideSettings))]
  [PartMetadata("RootContainer", null)] // all root SEFs import from root container
  public sealed class CompilerDeveloperSettings : IProvideSettings
  {
    /// <summary>
    /// The private constructor leaves MEF as the only creator, and the setting itself is static, so
    /// all instances see one value.
    /// </summary>
    private CompilerDeveloperSettings()
    {
    }

    /// <summary>
    /// Marks if compile should be skipped.
    /// </summary>
    public static bool SkipCompile { get; private set; }
  }
}
