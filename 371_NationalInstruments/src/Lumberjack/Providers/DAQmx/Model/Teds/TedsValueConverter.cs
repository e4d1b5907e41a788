using System;
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds {
  /// <summary>
  /// Maps TEDS text values to model values. The match ignores white space and case, so "Half", "
  /// half " and "HALF" all map to the same entry.
  /// </summary>
  public class TedsValueConverter<TModelValue> {
    private readonly IReadOnlyDictionary<string, TModelValue> _tedsValueConverterDictionary;

    /// <summary>
    /// This class converts strings to enum values.
    /// </summary>
    /// <param name="tedsValueConverterDictionary">The data we use to convert the data.</param>
    public TedsValueConverter(Dictionary<string, TModelValue> tedsValueConverterDictionary) {
      // The source dictionary is copied with a case-insensitive comparer, so keys that differ only
      // in case must not both appear, or the constructor throws.
      _tedsValueConverterDictionary = new Dictionary<string, TModelValue>(tedsValueConverterDictionary, StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Attemps to convert into the modelValue. 
    /// </summary>
    /// <param name="tedsValue">The string we look for.</param>
    /// <param name="modelValue">The enum value we want to parse since the dictionary is not strictly typed.</param>
    /// <returns>Returns true if we can convert the element, otherwise false.</returns>
    public bool TryConvertValueFromTeds(string tedsValue, out TModelValue modelValue) {
      modelValue = default(TModelValue);

      // A null value returns false with the default model value, so callers must check the result
      // before using the value.
      if (tedsValue == null) {
        return false;
      }

      string tedsValueWithoutSpaces = StringUtilities.RemoveAllWhiteSpace(tedsValue);
      return _tedsValueConverterDictionary.TryGetValue(tedsValueWithoutSpaces, out modelValue);
    }
  }
}
