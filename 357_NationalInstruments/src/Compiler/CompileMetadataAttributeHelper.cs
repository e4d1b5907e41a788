using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using System.Collections.Generic;

namespace NationalInstruments.Compiler
{

  /// <summary>
  /// If you need to work with a <see cref="CompileMetadata"/>, please use these extensions
  /// rather than directly working with the underlying attributes.
  /// </summary>
  public static class CompileMetadataAttributeHelper
  {
    private const string CompileMetadataAttributeName = "NI.Compiler.CompileMetadata";

    /// <summary>
    /// One fixed attribute name means every root keeps at most one metadata value under it.
    /// </summary>
    private static readonly AttributeDescriptor _compileMetadataAttribute = new AttributeDescriptor(CompileMetadataAttributeName, true);

    /// <summary>
    /// Sets <see cref="CompileMetadata"/> on this <see cref="DfirRoot"/>; should only be called by compile once, on the root returned by CompileDefinition.
    /// </summary>
    internal static void SetCompileMetadata(this DfirRoot root, IEnumerable<KeyValuePair<string, object>> metadata)
    {
      var token = root.GetOrCreateNamedAttributeToken<CompileMetadata>(_compileMetadataAttribute);
      // A repeated call replaces any earlier metadata on the root.
      root.SetAttribute(token, new CompileMetadata(metadata));
    }

    /// <summary>
    /// Gets <see cref="CompileMetadata"/> on this <see cref="DfirRoot"/>.
    /// </summary>
    /// <returns>The <see cref="CompileMetadata"/>, or <see cref="CompileMetadata.Empty"/> if none has been set.</returns>
    public static CompileMetadata GetCompileMetadata(this DfirRoot root)
    {
      // A root that never had metadata set returns Empty rather than null.
      return root.HasNamedBaseAttributeToken(_compileMetadataAttribute) ?
        root.GetNamedAttributeToken<CompileMetadata>(_compileMetadataAttribute).GetAttribute(root) :
        CompileMetadata.Empty;
    }
  }
}
