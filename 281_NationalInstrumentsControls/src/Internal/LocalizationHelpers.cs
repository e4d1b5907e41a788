/*
 * Both extension methods return their string argument unchanged, null included, so calls can tag
 * literals as not localized without changing what callers receive.
 */
using System.Runtime.CompilerServices;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Extension methods to support localization.
    /// </summary>
    internal static class LocalizationHelpers
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static string NotLocalized(this string literal)
        {
            return literal;
        }

        /// <summary>
        /// Behaves exactly like NotLocalized; only the method name differs.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static string NotLocalizedControls(this string literal)
        {
            return literal;
        }
    }
}
