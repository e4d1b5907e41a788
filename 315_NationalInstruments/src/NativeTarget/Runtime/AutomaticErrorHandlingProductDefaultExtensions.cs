namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Helper class that provides access to the registered <see cref="IAutomaticErrorHandlingProductDefault" /> MEF exports.
    /// </summary>
    public static class AutomaticErrorHandlingProductDefaultExtensions
    {
        /// <summary>
        /// Getter for the automatic error handling product default value
        /// </summary>
        /// <param name="host">Gets the value from this composition host</param>
        /// <returns>The product default</returns>
        public static bool GetAutomaticErrorHandlingProductDefault(this NationalInstruments.Composition.ICompositionHost host)
        {
            // With no export registered the product default is taken as false, so callers never
            // see null.
            var exportValue = host.GetSharedExportedValueOrDefault<IAutomaticErrorHandlingProductDefault>();
            if (exportValue == null)
            {
                return false;
            }

            return exportValue.AutomaticErrorHandlingProductDefault;
        }
    }
}
