using System;
using System.Windows;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Binds the size of a window to stored preferences.
    /// </summary>
    public static class ResizableWindowPreferenceBehavior
    {
        private const string WindowWidthName = "WidthProperty";
        private const string WindowHeightName = "HeightProperty";

        /// <summary>
        /// Applies the preferences for size of the window to the specified window.
        /// </summary>
        /// <param name="visual">The visual to get the preference settings for.</param>
        /// <param name="type">The client type.</param>
        /// <param name="defaultWidth">Default width of the window.</param>
        /// <param name="defaultHeight">Default height of the window.</param>
        public static void BindToWindowSizePreference(Window visual, Type type, double defaultWidth, double defaultHeight)
        {
            // Both properties are bound before the stored values are read back, so the explicit
            // assignments below set the size even if the binding has not pushed a value yet.
            PreferencesHelper.BindToPreference<double>(visual, FrameworkElement.WidthProperty, type, WindowWidthName, defaultWidth);
            PreferencesHelper.BindToPreference<double>(visual, FrameworkElement.HeightProperty, type, WindowHeightName, defaultHeight);

            visual.Width = PreferencesHelper.GetPreference<double>(type, WindowWidthName, defaultWidth);
            visual.Height = PreferencesHelper.GetPreference<double>(type, WindowHeightName, defaultHeight);

            // Every resize writes both dimensions back, so the stored width and height always come
            // from the same moment. The handler keeps the window alive for as long as the
            // preference store holds it.
            visual.SizeChanged += (a, b) =>
            {
                PreferencesHelper.SetPreference(type, WindowWidthName, visual.Width);
                PreferencesHelper.SetPreference(type, WindowHeightName, visual.Height);
            };
        }
    }
}
