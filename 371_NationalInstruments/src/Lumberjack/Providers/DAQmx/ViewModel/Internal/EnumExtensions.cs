using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Provides methods for creating choices and localized strings from enums.
    /// </summary>
    internal static class EnumExtensions
    {
        /// <summary>
        /// Creates choices for a given enum.
        /// </summary>
        /// <typeparam name="T">Type of enum.</typeparam>
        /// <param name="enumToStringDictionary">Defines custom mapping between enum and a string value.
        /// When enumToStringDictionary is not provided, default localized strings are used. When provided,
        /// it's the client's responsibility to ensure all enum values are available in the dictionary.</param>
        /// <param name="sortAlphabetically">Determines whether or not to sort the returned list of choices inside the dropdown.</param>
        /// <param name="isChoiceInvalid">Values it answers true for are shown disabled.</param>
        /// <returns>Returns a choice parameters for the property.</returns>
        internal static List<ChoiceCommandParameterChoice> CreateChoices<T>(IReadOnlyDictionary<T, string>? enumToStringDictionary = null, bool sortAlphabetically = false, Func<T, bool>? isChoiceInvalid = null) where T : struct, IConvertible
        {
            Log.Assert(1584256411u, typeof(T).IsEnum, "CreateChoiceParameter method must be called on a list of Enums");
            // Enum members are listed in the order EnumUtility returns them; that order is kept
            // unless sortAlphabetically is set.
            T[]? allValues = EnumUtility.GetValues<T>();
            // The full value set is passed as supported and possible, so every enum member appears
            // (enabled unless isChoiceInvalid says otherwise) and hideUnsupported has no effect.
            var enabledValues = isChoiceInvalid is null ? allValues : allValues.Where(value => !isChoiceInvalid(value));
            return CreateEnumChoicesCore(enabledValues, allValues, allValues, false, enumToStringDictionary, sortAlphabetically);
        }

        /// <summary>
        /// Returns a string representation of the enum.
        /// </summary>
        /// <typeparam name="T">Type of the enum.</typeparam>
        /// <param name="enumValue">Value of the enum.</param>
        /// <returns>Returns the localized string for the enum value if one exists.
        /// If not, it will return the enumValue toString value.</returns>
        internal static string GetLocalizedString<T>(this T enumValue) where T : struct, IConvertible
        {
            var defaultValue = enumValue.ToString(CultureInfo.InvariantCulture);
            // The invariant enum name is the resource key, so renaming an enum member breaks its
            // localization unless the resource key is renamed too.
            var localizedString = LocalizedStrings.ResourceManager.GetString(defaultValue, LocalizedStrings.Culture);
            // A missing or empty resource yields the raw member name, so the result is never null
            // or empty.
            if (string.IsNullOrEmpty(localizedString))
            {
                // Fall back to the enum's string value, if localized string is null or empty
                localizedString = defaultValue;
            }
            return localizedString;
        }

        /// <summary>
        /// Creates an enum choice based on a commands supported enum values.
        /// </summary>
        /// <typeparam name="T">The generic enum type parameter for the command.</typeparam>
        /// <param name="supportedValues">The list of enum lists supported by the command.</param>
        /// <param name="hideUnsupported">Hides unsupported choices if true; otherwise, they are disabled.</param>
        /// <param name="possibleEnumValues">A collection of choice objects to create choice values.</param>
        /// <param name="enumToStringDictionary">Defines custom mapping between enum and a string value.
        /// When enumToStringDictionary is not provided, default localized strings are used. When provided,
        /// it's the client's responsibility to ensure all enum values are available in the dictionary.</param>
        /// <param name="sortAlphabetically">Determines whether or not to sort the returned list of choices inside the dropdown.</param>
        /// <returns>A list of choices for a given set of enum values.</returns>
        internal static List<ChoiceCommandParameterChoice> CreateEnumChoices<T>(this IEnumerable<IEnumerable<T>> supportedValues, bool hideUnsupported = true, IEnumerable<T>? possibleEnumValues = null, IReadOnlyDictionary<T, string>? enumToStringDictionary = null, bool sortAlphabetically = false, bool displayNone = false, bool withDescriptionConverter = false) where T : struct, IConvertible
        {
            // displayNone: values no selected model supports are shown disabled, not hidden. withDescriptionConverter: the
            // text is the value's localized description, which is its localized string (the tree holds no other).
            hideUnsupported &= !displayNone;
            Log.Assert(3766897345u, typeof(T).IsEnum, "CreateChoiceParameter method must be called on a list of Enums");

            // An empty sequence is treated like null, so passing no possible values means all enum
            // members rather than an empty drop-down.
            if (possibleEnumValues is null || !possibleEnumValues.Any())
            {
                possibleEnumValues = EnumUtility.GetValues<T>();
            }
            // Values in every inner list become enabled; values in at least one list count as
            // supported, so a value offered by only some sources is hidden or disabled.
            supportedValues.GetIntersectionAndUnion(out var enabledValues, out var supportedEnumValues);
            return CreateEnumChoicesCore(enabledValues, supportedEnumValues, possibleEnumValues, hideUnsupported, enumToStringDictionary, sortAlphabetically);
        }

        private static List<ChoiceCommandParameterChoice> CreateEnumChoicesCore<T>(IEnumerable<T> enabledValues, IEnumerable<T> supportedValues, IEnumerable<T> possibleValues, bool hideUnsupported, IReadOnlyDictionary<T, string>? enumToStringDictionary, bool sortAlphabetically) where T : struct, IConvertible
        {
            // With a dictionary, every value in possibleValues must be a key or the indexer throws
            // KeyNotFoundException; no fallback to localized strings happens per value.
            return IEnumerableExtensions.CreateChoicesCore(enabledValues, supportedValues, possibleValues, hideUnsupported, (choice) => enumToStringDictionary is not null ? enumToStringDictionary[choice] : choice.GetLocalizedString(), (Func<T, object>?)null, sortAlphabetically);
        }
    }
}
