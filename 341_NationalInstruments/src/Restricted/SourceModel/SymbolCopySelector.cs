using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
  /// <summary>
  /// Selects the symbols of a content that should be copied.
  /// </summary>
  /// <param name="content">The content whose symbols are selected.</param>
  /// <returns>The set of symbols to copy.</returns>
  internal delegate ISet<DynamicPropertySymbol> SymbolCopySelector(ISystemModelContent content);
}
