using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
  /// <summary>
  /// Implementation for exposing <see cref="SymbolsExport"/> metadata for dependent content.
  /// </summary>
  internal sealed class SymbolsExportMetadataImplementation : MetadataViewBase, ISymbolsExportMetadata
  {
    public SymbolsExportMetadataImplementation(IDictionary<string, object> metadataValues)
      : base(metadataValues)
    {

    }

    /// <inheritdoc />
    public string NamespaceName { get; private set; }
  }
}
