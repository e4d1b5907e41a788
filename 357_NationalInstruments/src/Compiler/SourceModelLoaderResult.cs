using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
  /// <summary>
  /// The SourceFile and Envoy that is returned by the SourceFileLoader
  /// </summary>
  public class SourceModelLoaderResult
  {
    public Envoy Envoy { get; }

    public ILockedSourceFile SourceFile { get; }

    /// <summary>
    /// The constructor is internal, so results are created only inside this assembly.
    /// </summary>
    internal SourceModelLoaderResult(ILockedSourceFile sourceFile, Envoy envoy)
    {
      SourceFile = sourceFile;
      Envoy = envoy;
    }
  }
}
