using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
  /// <summary>
  /// Exposes <see cref="DynamicPropertySymbol"/>s.  
  /// </summary>
  [StableApi]
  public abstract class SymbolsExport
  {
    /// <summary>
    /// Prevent Code Analysis from suggesting that all classes derived from <see cref="SymbolsExport"/> should be marked as static 
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
    private void PreventCodeAnalysisFromSuggestingAllDerivedClassesShouldBeStatic()
    {
      // this method exists just as a way to suppress warnings - never call this method!
    }
  }
}
