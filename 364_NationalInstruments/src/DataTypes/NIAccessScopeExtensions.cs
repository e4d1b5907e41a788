using System;
using NationalInstruments.Core;
using NationalInstruments.Core.Resources;

namespace NationalInstruments.DataTypes
{
    /// <summary> Extension methods that provide property accessors for the NIAccessScope enum.</summary>
    public static class NIAccessScopeExtensions
    {
        /// <summary>Indicates whether the NIAccessScope is Public or not.</summary>
        /// <param name="scope">The scope to test.</param>
        /// <returns>True if the NIAccessScope is Public, else false.</returns>
        public static bool IsPublic(this NIAccessScope scope)
        {
            return scope == NIAccessScope.Public;
        }

        /// <summary>Indicates whether the NIAccessScope is Community or not.</summary>
        /// <param name="scope">The scope to test.</param>
        /// <returns>True if the NIAccessScope is Community, else false.</returns>
        public static bool IsCommunity(this NIAccessScope scope)
        {
            return scope == NIAccessScope.Community;
        }

        /// <summary>Indicates whether the NIAccessScope is Protected or not.</summary>
        /// <param name="scope">The scope to test.</param>
        /// <returns>True if the NIAccessScope is Protected, else false.</returns>
        public static bool IsProtected(this NIAccessScope scope)
        {
            return scope == NIAccessScope.Protected;
        }

        /// <summary>Indicates whether the NIAccessScope is Private or not.</summary>
        /// <param name="scope">The scope to test.</param>
        /// <returns>True if the NIAccessScope is Private, else false.</returns>
        public static bool IsPrivate(this NIAccessScope scope)
        {
            return scope == NIAccessScope.Private;
        }

        /// <summary>Indicates whether the NIAccessScope is Internal or not.</summary>
        /// <param name="scope">The scope to test.</param>
        /// <returns>True if the NIAccessScope is Internal, else false.</returns>
        public static bool IsInternal(this NIAccessScope scope)
        {
            return scope == NIAccessScope.Internal;
        }

        /// <summary>
        /// returns string that can be used in presentation logic- may be null if no nice string is desired
        /// </summary>
        public static string GetLocalizedString(this NIAccessScope scope)
        {
            switch (scope)
            {
                case NIAccessScope.Public:
                    return LocalizedStrings.NationalInstruments_DataTypes_NIAccessScope_Public;
                case NIAccessScope.Community:
                    return LocalizedStrings.NationalInstruments_DataTypes_NIAccessScope_Community;
                case NIAccessScope.Protected:
                    return LocalizedStrings.NationalInstruments_DataTypes_NIAccessScope_Protected;
                case NIAccessScope.Private:
                    return LocalizedStrings.NationalInstruments_DataTypes_NIAccessScope_Private;
                case NIAccessScope.Internal:
                    return LocalizedStrings.NationalInstruments_DataTypes_NIAccessScope_Internal;
                default:
                    // A value outside the five known scopes throws instead of returning null, even
                    // though the summary allows null.
                    throw new ArgumentOutOfRangeException("scope", scope, LocalizationHelpers.NotLocalized("Invalid access scope."));
            }
        }

        /// <summary>
        /// Gets the scope whose presentation string (<see cref="GetLocalizedString"/>) is <paramref name="localizedString"/>
        /// (a member list's access scope cell edited to one of its choices), or null when no scope has that string.
        /// </summary>
        public static NIAccessScope? TryGetAccessScopeFromLocalizedString(this string localizedString)
        {
            foreach (var scope in new[] { NIAccessScope.Public, NIAccessScope.Community, NIAccessScope.Protected, NIAccessScope.Private, NIAccessScope.Internal })
            {
                if (string.Equals(scope.GetLocalizedString(), localizedString, StringComparison.CurrentCulture))
                {
                    return scope;
                }
            }

            return null;
        }
    }
}
