using System;
using System.Windows;
using System.Windows.Media.Effects;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides methods and properties to set and retrieve hardware accelerated related actions.
    /// </summary>
    // PRQA S 1040 ++
    public static class GraphicsHardwareAcceleration
    {
        /// <summary>
        /// When no stored preference exists, hardware acceleration is on.
        /// </summary>
        private const bool IsEnabledDefault = true;
        private const string IsEnabledName = "IsEnabled";

        /// <summary>
        /// Gets or sets whether to use hardware acceleration when it is available.
        /// The setter modifies the underlying value in the user's settings/preferences file.
        /// </summary>
        public static bool IsEnabled
        {
            get => PreferencesHelper.GetPreference(typeof(GraphicsHardwareAcceleration), IsEnabledName,
                IsEnabledDefault);

            set
            {
                // Writing the same value again does not touch the preferences and does not raise
                // IsEnabledChanged.
                if (value != IsEnabled)
                {
                    PreferencesHelper.SetPreference(typeof(GraphicsHardwareAcceleration), IsEnabledName, value);
                    OnIsEnabledChanged();
                }
            }
        }

        private static void OnIsEnabledChanged()
        {
            // The sender is null because the event belongs to a static class.
            _isEnabledChanged?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>
        /// Occurs when a setting is set
        /// </summary>
        public static event EventHandler IsEnabledChanged
        {
            add => _isEnabledChanged += value;
            remove => _isEnabledChanged -= value;
        }

        // PRQA S 3300,1503 ++
        private static event EventHandler _isEnabledChanged;
        // PRQA S 3300,1503 --
    }
}
// PRQA S 1040 --
