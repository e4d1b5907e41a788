using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;


namespace NationalInstruments.VI.Design
{
  /// <summary>
  /// Provides useful functions for many enums.
  /// </summary>
  public static class EnumHelper
  {
    /// <summary>
    /// Gets the description for the enum value.
    /// </summary>
    /// <returns>If no description exists then enumValue.ToString() otherwise return the Description attribute.</returns>
    public static string Description(this System.Enum enumValue)
    {
      // The value must be a single named member, because for any other value GetField returns null
      // and this line throws.
      var attributes = enumValue.GetType().GetField(enumValue.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
      return attributes.Any() ? (attributes.First() as DescriptionAttribute).Description : enumValue.ToString();
    }

    /// <summary>
    /// Converts the enum to pairs of 'Key' and 'Description'.
    /// </summary>
    /// <typeparam name="TEnum">Must be a enum with Description attributes for each value if you want to see the description; otherwise the enum name value is used.</typeparam>
    /// <returns>A enumerable collection of each enum value.</returns>
    public static IEnumerable<KeyValuePair<string, string>> GetAllValuesAndDescriptions<TEnum>()
        where TEnum : struct, IConvertible, IComparable, IFormattable
    {
      // The generic constraints also admit non-enum structs, so the enum check happens at run
      // time.
      if (!typeof(TEnum).IsEnum) { throw new ArgumentException("TEnum must be an Enumeration type"); }
      // Each key is the member name, and each value is its Description attribute or, lacking one,
      // the name.
      return Enum.GetValues(typeof(TEnum)).Cast<Enum>().Select((e) => new KeyValuePair<string, string>(e.ToString(), e.Description()));
    }
  }
}
