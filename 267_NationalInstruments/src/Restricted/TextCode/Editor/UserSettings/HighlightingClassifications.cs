/*
 * Supplies five shared classification types for highlighted lines in the text editor. Each public
 * property builds its ClassificationType on first read through LazyInitializer and caches it in a
 * private static field, so later reads return the same instance. If two threads read a property at
 * once, the factory may run twice, but only one instance is stored and every caller gets that one.
 */
using System.Threading;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.TextCode.Editor.UserSettings
{
    /// <summary>
    /// Text Editor Classification types for highlight lines.
    /// </summary>
    public static class HighlightingClassifications
    {
        /// <summary>
        /// These fields start null, and null is what tells EnsureInitialized to build the instance,
        /// so nothing else should assign them.
        /// </summary>
        private static IClassificationType _breakpointEnabled;
        private static IClassificationType _breakpointDisabled;
        private static IClassificationType _bookmarkEnabled;
        private static IClassificationType _bookmarkDisabled;
        private static IClassificationType _execution;

        public static IClassificationType BreakpointEnabled
        {
            get
            {
                // Returns the cached field when it is non-null; otherwise builds the type from two
                // fixed, non-localized names and stores it in _breakpointEnabled.
                return LazyInitializer.EnsureInitialized(ref _breakpointEnabled, () =>
                    new ClassificationType(LocalizationHelpers.NotLocalized("BreakpointEnabled Highlight"), LocalizationHelpers.NotLocalized("BreakpointEnabled Highlight Color")));
            }
        }

        public static IClassificationType BreakpointDisabled
        {
            get
            {
                return LazyInitializer.EnsureInitialized(ref _breakpointDisabled, () =>
                new ClassificationType(LocalizationHelpers.NotLocalized("BreakpointDisabled Highlight"), LocalizationHelpers.NotLocalized("BreakpointDisabled Highlight Color")));
            }
        }

        public static IClassificationType BookmarkEnabled
        {
            get
            {
                return LazyInitializer.EnsureInitialized(ref _bookmarkEnabled, () =>
                    new ClassificationType(LocalizationHelpers.NotLocalized("BookmarkEnabled Highlight"), LocalizationHelpers.NotLocalized("BookmarkEnabled Highlight Color")));
            }
        }

        public static IClassificationType BookmarkDisabled
        {
            get
            {
                return LazyInitializer.EnsureInitialized(ref _bookmarkDisabled, () =>
                   new ClassificationType(LocalizationHelpers.NotLocalized("BookmarkDisabled Highlight"), LocalizationHelpers.NotLocalized("BookmarkDisabled Highlight Color")));
            }
        }

        public static IClassificationType Execution
        {
            get
            {
                // Follows the same pattern as the other four properties, with its own field, so
                // each property keeps a distinct instance.
                return LazyInitializer.EnsureInitialized(ref _execution, () =>
                   new ClassificationType(LocalizationHelpers.NotLocalized("Execution Highlight"), LocalizationHelpers.NotLocalized("Execution Highlight Color")));
            }
        }
    }
}
