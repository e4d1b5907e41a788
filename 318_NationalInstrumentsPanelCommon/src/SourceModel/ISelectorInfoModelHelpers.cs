using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
  /// <summary>
  /// Provides helper methods that control user to customize duplicate names of items.
  /// </summary>
  public static class ISelectorInfoModelHelpers
  {
    private static string MakeDictionaryKeyName(Element element)
    {
      // The element must be a selector info owned by a selector model, otherwise these casts
      // throw.
      ISelectorInfoModel selectorInfo = (ISelectorInfoModel)element;
      // The key is the item's index in its owner's list, so duplicate item names still get
      // distinct keys; moving an item changes its key.
      return ((ISelectorModel)element.Owner).SelectorInfos.IndexOf(selectorInfo).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Default localization services for ISelectorInfoModels (includes enum local names with a custom name when they have duplicates).
    /// </summary>
    public static readonly ILocalizableContentService ISelectorInfoModelLocalizableContentService =
      new ElementLocalizableContentService(MakeDictionaryKeyName);
  }
}
