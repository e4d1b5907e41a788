/*
 * Exports this namespace's Lv message conversions to MEF composition as an ILvConversion; its
 * Conversions property returns the shared static list below directly.
 */
namespace NationalInstruments.Skyline.SkylineMessageLibrary.HttpMessages.LvConversion
{
  using System.Collections.Generic;
  using System.ComponentModel.Composition;
  using MessageBus.Interfaces;

  /// <summary>
  /// Lv conversion for message library messages (auto-generated)
  /// </summary>
  [Export(typeof(ILvConversion))]
  public class SkylineMessageLibraryLvConversion : ILvConversion
  {
    /// <inheritdoc/>
    public IEnumerable<KeyValuePair<string, MessageBus.MessageConversion>> Conversions => ConversionList;

    /// <summary>
    /// The list is empty, so this exporter adds no name-to-conversion entries for any consumer that
    /// enumerates Conversions.
    /// </summary>
    private static readonly List<KeyValuePair<string, MessageBus.MessageConversion>> ConversionList = new List<KeyValuePair<string, MessageBus.MessageConversion>>
    { };
  }
}
