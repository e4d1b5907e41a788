using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Search.Plugins.SearchSettings
{
    /// <summary>
    /// Usage event recorded when a user imports or exports QuickDrop shortcuts.
    /// </summary>
    public static class QuickDropShortcutImportExportUsageEvent
    {
        /// <summary>
        /// Usage events are grouped under this key, so renaming it separates new import and export
        /// records from earlier ones.
        /// </summary>
        internal const string EventKey = "NG_QUICKDROP_IMPORT_EXPORT";

        private const string UniqueIdentifier = "]N[dPMZK\\^WS\\WYa[OgWYa[";
        
        /// <summary>
        /// Member names become the property keys of each recorded event.
        /// </summary>
        private enum Property
        {
            Operation,
            ShortcutCount,
        }

        /// <summary>
        /// Logs a QuickDrop shortcut import or export event.
        /// </summary>
        /// <param name="operation">The operation type.</param>
        /// <param name="shortcutCount">The number of shortcuts imported or exported.</param>
        public static void Log(string operation, int shortcutCount)
        {
            // The count is formatted with the invariant culture so every locale records the same
            // digits.
            var properties = new Dictionary<Property, string>
            {
                { Property.Operation, operation },
                { Property.ShortcutCount, shortcutCount.ToString(CultureInfo.InvariantCulture) }
            };
            CoreEventSource.Log.LogUsage(EventKey, properties, UniqueIdentifier);
        }
    }
}
