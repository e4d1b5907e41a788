/*
 * Resolves the configuration and selection-context dialog managers from a composition host as
 * shared exported values, with one extension method per interface.
 */
using NationalInstruments.Composition;


namespace NationalInstruments.CBSCommon.Controls
{
	public static class ConfigurationDialogExtensions
    {
        public static IConfigurationDialogManager ConfigurationDialogManager(this ICompositionHost host)
        {
            return host.GetSharedExportedValue<IConfigurationDialogManager>();
        }

        public static ISelectionContextDialogManager SelectionContextDialogManager(this ICompositionHost host)
        {
            return host.GetSharedExportedValue<ISelectionContextDialogManager>();
        }

        /// <summary>
        /// Returns the internal manager interface, reachable only from code inside this assembly.
        /// </summary>
        internal static ISelectionContextDialogManagerInternal InternalSelectionContextDialogManager(this ICompositionHost host)
        {
            return host.GetSharedExportedValue<ISelectionContextDialogManagerInternal>();
        }
    }
}
