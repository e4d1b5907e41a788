using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.VI.WebServer;

namespace NationalInstruments.VireoTarget.Compiler
{
  /// <summary>
  /// A IFileBuilder for building the index.html top-level VI file for Web Apps built with Vireo
  /// </summary>
  internal class HtmlFileBuilder : TextFileBuilder
  {
    /// <summary>
    /// Contents and relative path go to the base TextFileBuilder; this builder also records which
    /// top-level VI produced it.
    /// </summary>
    public HtmlFileBuilder(string outputFileContents, string outputRelativeFilePath, ExtendedQualifiedName toplevelVIName) : base(
      outputFileContents, outputRelativeFilePath)
    {
      TopLevelVIName = toplevelVIName;
    }

    /// <summary>
    /// The name of the top-level VI that Analyzed this file builder
    /// </summary>
    public ExtendedQualifiedName TopLevelVIName { get; }
  }
}
