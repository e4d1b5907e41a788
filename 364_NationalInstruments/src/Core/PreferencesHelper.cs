using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using NationalInstruments.Core.IO;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.Core
{
    /// <summary>
    /// The user's preferences, kept in a file of <see cref="ApplicationSettingsDirectory"/>. A preference is named by
    /// its option name, qualified by the full name of a type where one is given. The storage is that of
    /// <see cref="X3PreferencesHelper"/>.
    /// </summary>
    public sealed class PreferencesHelper : IPreferencesManager
    {
        private static readonly PreferencesHelper _instance = new PreferencesHelper();
        private static readonly object _storageLock = new object();
        private static bool _storageInitialized;

        private PreferencesHelper()
        {
        }

        /// <summary>
        /// Gets the preferences of the application.
        /// </summary>
        public static IPreferencesManager Instance => _instance;

        /// <summary>
        /// Gets or sets whether preferences are kept in memory only, never read from or written to the file.
        /// </summary>
        public static bool InMemoryOnly
        {
            get { return X3PreferencesHelper.InMemoryOnly; }
            set { X3PreferencesHelper.InMemoryOnly = value; }
        }

        /// <summary>
        /// Gets the folder of the application's settings, logs and preferences.
        /// </summary>
        public static string ApplicationSettingsDirectory =>
            LongPath.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "National Instruments",
                Assembly.GetEntryAssembly()?.GetName().Name ?? Process.GetCurrentProcess().ProcessName);

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the preference <paramref name="optionName"/> qualified by <paramref name="qualifier"/>, or
        /// <paramref name="defaultValue"/> when it is not set.
        /// </summary>
        public static T GetPreference<T>(Type qualifier, string optionName, T defaultValue)
        {
            EnsureStorage();
            return X3PreferencesHelper.GetPreference(qualifier, optionName, defaultValue);
        }

        /// <summary>
        /// Sets the preference <paramref name="optionName"/> qualified by <paramref name="qualifier"/>.
        /// </summary>
        public static void SetPreference<T>(Type qualifier, string optionName, T value)
        {
            EnsureStorage();
            X3PreferencesHelper.SetPreference(qualifier, optionName, value);
            _instance.PropertyChanged?.Invoke(_instance, new PropertyChangedEventArgs(qualifier?.FullName + optionName));
        }

        /// <summary>
        /// Removes the stored value of a preference (<see cref="GetPreference{T}(Type, string, T)"/> gives its default again);
        /// false when none was stored.
        /// </summary>
        public static bool ClearPreference(Type qualifier, string optionName)
        {
            EnsureStorage();
            bool cleared = X3PreferencesHelper.ClearPreference(qualifier, optionName);
            _instance.PropertyChanged?.Invoke(_instance, new PropertyChangedEventArgs(qualifier?.FullName + optionName));
            return cleared;
        }

        /// <summary>
        /// Sets <paramref name="property"/> of <paramref name="target"/> from the preference, and writes each later
        /// change of the property back to the preference.
        /// </summary>
        public static void BindToPreference<T>(DependencyObject target, DependencyProperty property, Type qualifier, string optionName, T defaultValue)
        {
            target.SetValue(property, GetPreference(qualifier, optionName, defaultValue));
            DependencyPropertyDescriptor.FromProperty(property, target.GetType())
                .AddValueChanged(target, (sender, e) => SetPreference(qualifier, optionName, (T)target.GetValue(property)));
        }

        /// <inheritdoc />
        public T GetPreference<T>(string name, T defaultValue) => GetPreference(null, name, defaultValue);

        /// <inheritdoc />
        public void SetPreference<T>(string name, T value) => SetPreference(null, name, value);

        /// <inheritdoc />
        public bool ClearPreference(string name)
        {
            EnsureStorage();
            bool cleared = X3PreferencesHelper.ClearPreference(null, name);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            return cleared;
        }

        /// <inheritdoc />
        public bool IsSet(string name) => GetPreference<object>(null, name, null) != null;

        /// <inheritdoc />
        public bool IsIncompleteFeatureEnabled(string featureName) => IsIncompleteFeatureEnabled(featureName, false);

        /// <summary>
        /// Gets whether the incomplete feature <paramref name="featureName"/> is turned on, or
        /// <paramref name="defaultValue"/> when its preference is not set.
        /// </summary>
        public bool IsIncompleteFeatureEnabled(string featureName, bool defaultValue) => GetPreference(featureName, defaultValue);

        private static void EnsureStorage()
        {
            lock (_storageLock)
            {
                if (!_storageInitialized)
                {
                    X3PreferencesHelper.InitializeIsolatedStoragePathWithoutExtension(LongPath.Combine(ApplicationSettingsDirectory, "Preferences"));
                    _storageInitialized = true;
                }
            }
        }
    }

    /// <summary>
    /// The preferences of a composition host (written new: the command-line host's start calls it).
    /// </summary>
    public static class PreferencesHostExtensions
    {
        /// <summary>Gets the preferences manager of the host's application: the process's preferences.</summary>
        public static IPreferencesManager InitializePreferencesManager(this NationalInstruments.Composition.ICompositionHost host)
        {
            return PreferencesHelper.Instance;
        }
    }
}
