using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Selects the symbols that should be copied for the specified content.
    /// </summary>
    internal delegate ISet<DynamicPropertySymbol> SymbolCopySelector(ISystemModelContent content);
}
