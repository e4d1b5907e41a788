using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Target
{
  /// <summary>
  /// Description for BuiltPackageIdentity.
  /// </summary>
  public class BuiltPackageIdentity : IBuiltPackageIdentity
  {
    /// <summary>
    /// Constructor for BuiltPackageIdentity.
    /// </summary>
    /// <param name="executableName">The name of the executable.</param>
    public BuiltPackageIdentity(string executableName)
    {
      Name = executableName;
    }

    /// <summary>
    /// Name of the built package.
    /// </summary>
    public string Name { get; set; }
  }

  /// <summary>
  /// Description for BuiltPackage.
  /// </summary>
  public class BuiltPackage : IBuiltPackage
  {
    /// <summary>
    /// Constructor for BuiltPackage.
    /// </summary>
    /// <param name="contents">The byte stream that makes up the contents of the package.</param>
    /// <param name="executableName">The name of the package.</param>
    /// <param name="topLevelVIName">The name of the top level VI in the package.</param>
    /// <param name="offsetMap">A list of symbols, their offsets and sizes in the package.</param>
    public BuiltPackage(
      byte[] contents,
      string executableName,
      string topLevelVIName,
      Dictionary<string, SymbolInfo> offsetMap)
    {
      // Both file lists start empty so AddFile can append without a null check; FileNames and
      // FileBuffers are parallel lists and stay the same length only while AddFile is the sole way
      // to add to them.
      FileNames = new List<string>();
      FileBuffers = new List<byte[]>();
      // The array is kept as given and GetBinary returns this same reference, so a caller that
      // changes its bytes changes the package.
      _packageContents = contents;
      _identity = new BuiltPackageIdentity(executableName);
      TopViName = topLevelVIName;
      // The symbol map is stored as given; the caller keeps ownership and changes to it show
      // through SymbolOffsets.
      SymbolOffsets = offsetMap;
    }

    /// <summary>
    /// Identity of the package.
    /// </summary>
    public IBuiltPackageIdentity BuiltPackageIdentity => _identity;

    /// <summary>
    /// Additional files, if any, that were part of the build.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
    public List<string> FileNames { get; private set; }

    /// <summary>
    /// Additional buffers, if any, that were part of the build.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
    public List<byte[]> FileBuffers { get; private set; }

    /// <summary>
    /// Name of the top level VI in the build product.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Vi", Justification = "TODO")]
    public string TopViName { get; private set; }

    /// <summary>
    /// Root path indicating the directory for this build
    /// </summary>
    public string RootPath { get; set; }

    /// <summary>
    /// Symbol map indicating the location of each value on the target for debugging purpopses.
    /// </summary>
    public Dictionary<string, SymbolInfo> SymbolOffsets { get; private set; }

    /// <summary>
    /// The identity of the build product.
    /// </summary>
    private BuiltPackageIdentity _identity;

    /// <summary>
    /// The byte stream buffer to which the package content is written.
    /// </summary>
    private byte[] _packageContents;

    /// <summary>
    /// Add named files to be included with the build
    /// </summary>
    /// <param name="name">The name and path of the file</param>
    /// <param name="contents">The contents of the file</param>
    public void AddFile(string name, byte[] contents)
    {
      // The name and buffer are added in one step so index i of FileNames always names the buffer
      // at index i of FileBuffers; duplicate names are accepted and stored twice.
      FileNames.Add(name);
      FileBuffers.Add(contents);
    }

    /// <summary>
    /// Returns the array of byte stream buffers that make up the built package's binary image.
    /// </summary>
    /// <returns>The array of bytes that make up the built product.</returns>
    public byte[] GetBinary()
    {
      return _packageContents;
    }

    /// <summary>
    /// Returns the collection of built package identities that identify build products on which this build product
    /// depends,
    /// </summary>
    /// <returns>The collection of build product identifiers on which this build product depends.</returns>
    public IEnumerable<IBuiltPackageIdentity> GetDependencies()
    {
      // Callers must handle a null result here rather than an empty sequence.
      return null;
    }
  }
}
