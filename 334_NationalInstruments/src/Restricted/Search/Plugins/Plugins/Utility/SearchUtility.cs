#nullable disable
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.Search;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Search.Plugins.Plugins.Utility;

internal static class SearchUtility
{
  internal const int MaxItemsNumber = 6;
  /// <summary>
  /// This is int.MaxValue, so the per-query result count is effectively unbounded.
  /// </summary>
  internal const int ResultsNumberPerQuery = 2147483647;

  /// <summary>
  /// A hit is filtered only when settings and Properties exist, a Filter entry is present, and
  /// settings reject that value; otherwise it is kept.
  /// </summary>
  internal static bool HitShouldBeFiltered(this IHit hit, IFindSettings settings)
  {
    object obj;
    return settings is not null && hit.Properties is not null && ((IDictionary<string, object>) hit.Properties).TryGetValue(FieldName.Filter, out obj) && settings.IsContentFiltered((string) obj);
  }

  /// <summary>
  /// Gets the docked palette of the designer of the active editor in the edit site of a composition, or null.
  /// </summary>
  internal static IPaletteViewModel GetDockedPaletteViewModel(ICompositionHost host)
  {
    return DocumentEditSite.GuessEditSite(host)?.ActiveDocumentEditor?.Designer?.ViewModel?.DockedPaletteViewModel;
  }
}
