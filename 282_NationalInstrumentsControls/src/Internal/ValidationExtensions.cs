// Written new: the graph's configuration, query and interaction arguments and its data collection descriptor validate their
// arguments through these extensions and no part declares them; they hand on to the guards of NationalInstruments.Restricted.
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Validates method arguments.
    /// </summary>
    internal static class ValidationExtensions
    {
        /// <summary>Throws an <see cref="System.ArgumentNullException"/> when the argument is null.</summary>
        public static void ValidateNotNull<T>(this T value, string parameterName)
        {
            DalneLix.GuardParam((object)value, parameterName).NotNull();
        }

        /// <summary>Throws when the argument is not a defined value of its enumeration.</summary>
        public static void ValidateIsDefined<T>(this T value, string parameterName) where T : struct
        {
            DalneLix.GuardParam(value, parameterName).EnumIsDefined();
        }
    }
}
