using System.ComponentModel;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Reads and writes the user's preferences. <see cref="INotifyPropertyChanged.PropertyChanged"/> names
    /// the preference that was set or cleared.
    /// </summary>
    public interface IPreferencesManager : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the preference <paramref name="name"/>, or <paramref name="defaultValue"/> when it is not set.
        /// </summary>
        T GetPreference<T>(string name, T defaultValue);

        /// <summary>
        /// Sets the preference <paramref name="name"/>.
        /// </summary>
        void SetPreference<T>(string name, T value);

        /// <summary>
        /// Removes the preference <paramref name="name"/>; returns whether it was set.
        /// </summary>
        bool ClearPreference(string name);

        /// <summary>
        /// Gets whether the preference <paramref name="name"/> is set.
        /// </summary>
        bool IsSet(string name);

        /// <summary>
        /// Gets whether the incomplete feature <paramref name="featureName"/> is turned on (off unless set).
        /// </summary>
        bool IsIncompleteFeatureEnabled(string featureName);
    }
}
