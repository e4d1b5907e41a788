using NationalInstruments.Composition;

namespace NationalInstruments.MocCommon.Execution
{
    /// <summary>
    /// Extension methods for <see cref="ICompositionHost"/> for <see cref="IAutomaticErrorHandlingProductDefault"/>.
    /// </summary>
    public static class AutomaticErrorHandlingProductDefaultExtensions
    {
        /// <summary>
        /// Returns the product default value of Automatic Error Handling for the current product via the <see cref="ICompositionHost"/>.
        /// </summary>
        public static bool GetAutomaticErrorHandlingProductDefault(this ICompositionHost host)
        {
            // When no product exports this value, the shared lookup yields null and the default
            // falls back to false, so hosts without the export get automatic error handling turned
            // off.
            var value = host.GetSharedExportedValueOrDefault<IAutomaticErrorHandlingProductDefault>();
            if (value == null)
            {
                return false;
            }
            return value.AutomaticErrorHandlingProductDefault;
        }
    }
}
