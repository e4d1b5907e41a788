using System;
using System.Collections.Generic;

namespace NationalInstruments.X3.Shared
{
    /// <summary>
    /// Wrapper class that instantiates an X3PreferencesHelper so user preferences can be saved.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Although it seems counter-intuitive, in Silverlight user preferences store a value as a
    /// string of the type set on the preferences helper.  In order to retrieve that string, the
    /// preference must be set in the same way.  This makes it impossible to set an instance of
    /// a subclass of IEV3SerializableUserSetting.
    /// </para>
    /// </remarks>
    public static class X3PreferencesHelper
    {
        /// <summary>
        /// Normally the suffix supplied to the _isolatedStorageManager.InitializeStoragePathWithoutExtension
        /// call is enough to make the preferences unique...except on Mac.  So we need to define it ourself.
        /// </summary>
        public static void SetInstallationSpecificSuffix(string suffix)
        {
            // The whole reason to name it that is I don't want it written out to the Mac in the user preferences
            // file because then you wouldn't be able to have two installations of MINDSTORMS EV3 on the same computer,
            // eg, an Academic Edition one for your kids and a full version for you.
            UniquifyingSuffix = "{2AC2756B-DBF2-4E5C-AF87-CDD3D93C1CD0}" + suffix;
        }

        /// <summary>
        /// Empty until set, so keys made before any suffix is set have no suffix.
        /// </summary>
        private static string _uniquifyingSuffix = string.Empty;
        private static bool _tooLateToSetUniquifyingSuffix = false;
        /// <summary>
        /// Write-once: the first read or write freezes the value, so every preference key uses the
        /// same suffix for the whole process.
        /// </summary>
        private static string UniquifyingSuffix
        {
            get
            {
                // Cannot be set after somebody has accessed it
                _tooLateToSetUniquifyingSuffix = true;
                return _uniquifyingSuffix;
            }
            set
            {
                // Can only be set the first time it is accessed
                if (!_tooLateToSetUniquifyingSuffix)
                {
                    _tooLateToSetUniquifyingSuffix = true;
                    _uniquifyingSuffix = value;
                }
            }
        }

        private static IIsolatedStorageManager _isolatedStorageManager = new IsolatedStorageDataContractSerializer();

        /// <summary>
        /// Initialize the isolated storage path.
        /// </summary>
        /// <param name="path">The path of the persistent storage.</param>
        public static void InitializeIsolatedStoragePathWithoutExtension(string path)
        {
            _isolatedStorageManager.InitializeStoragePathWithoutExtension(path);
        }

        /// <summary>
        /// Gets or sets a value indicating whether to skip setting/getting persistent preferences.
        /// </summary>
        public static bool InMemoryOnly { get; set; }
        
        /// <summary>
        /// A place to store user preferences for UnitTests without messing each others settings up.
        /// </summary>
        private static Dictionary<string, object> _inMemoryPreferences = new Dictionary<string, object>();

        /// <summary>
        /// Clear out the in memory dictionary of preferences.
        /// </summary>
        public static void ClearInMemoryPreferences()
        {
            _inMemoryPreferences.Clear();
        }

        /// <summary>
        /// Sets user preferences based on the given optionID of a given qualifier.
        /// </summary>
        /// <param name="optionName">The unique option name of a given parameter value.</param>
        /// <param name="serializableParameter">A serializable parameter.</param>
        /// <param name="qualifier">A class type that the optionID can be "unique" amongst. (use null for no qualifier)</param>
        public static void SetPreference(Type qualifier, string optionName, object serializableParameter)
        {
            if (string.IsNullOrEmpty(optionName))
            {
                // Empty names throw too, as ArgumentNullException, not ArgumentException.
                throw new ArgumentNullException("optionName");
            }

            if (serializableParameter == null)
            {
                throw new ArgumentNullException("serializableParameter");
            }

            string key = string.Empty;
            if (qualifier != null)
            {
                // UGH Mac has a big problem with GenericOptionControl all being defined within
                // General-X3.Common -- it gets pulled in to setup Persistent Preferences during
                // setting/getting for, say, preferences in Sound.X3.UI -- but then it goes and
                // writes over the preferences set to the same key by somebody like the Color Manager
                // that lives in Drivers.X3.UI.
                key = qualifier.FullName;
            }

            // Key is full type name + option name + suffix; a null qualifier gives just option
            // name + suffix, which two unrelated callers can share.
            key = key + optionName + UniquifyingSuffix;

            if (InMemoryOnly)
            {
                // Test mode never touches persistent storage, so tests do not change real user
                // settings.
                _inMemoryPreferences[key] = serializableParameter;
                return;
            }

            _isolatedStorageManager.Settings[key] = serializableParameter;
            // Every set saves the whole settings store at once, not in batches.
            _isolatedStorageManager.Save();
        }

        /// <summary>
        /// Clear the preference specified by the given option name, which is
        /// implicitly uniquified with the qualifier.
        /// </summary>
        /// <param name="qualifier">A class type to uniquify amongst.</param>
        /// <param name="optionName">The name of the option in preferences to clear.</param>
        /// <returns>True if preference found and cleared, false otherwise.</returns>
        public static bool ClearPreference(Type qualifier, string optionName)
        {
            if (string.IsNullOrEmpty(optionName))
            {
                throw new ArgumentNullException("optionName");
            }

            string key = string.Empty;
            if (qualifier != null)
            {
                key = qualifier.FullName;
            }

            key = key + optionName + UniquifyingSuffix;

            bool toReturn;
            if (InMemoryOnly)
            {
                toReturn = _inMemoryPreferences.Remove(key);
            }
            else
            {
                toReturn = _isolatedStorageManager.Settings.Remove(key);
                // Saves even when nothing was removed.
                _isolatedStorageManager.Save();
            }

            return toReturn;
        }

        /// <summary>
        /// Retrieves a user preference based on the given optionID of a given qualifier.
        /// </summary>
        /// <typeparam name="T">The type of parameter to retrieve.</typeparam>
        /// <param name="optionName">The unique option name of a given parameter value.</param>
        /// <param name="defaultValue">The value to return if the option is not found.</param>
        /// <param name="qualifier">A class type that the optionID can be "unique" amongst. (use null for no qualifier)</param>
        public static T GetPreference<T>(Type qualifier, string optionName, T defaultValue)
        {
            if (string.IsNullOrEmpty(optionName))
            {
                throw new ArgumentNullException("optionName");
            }

            string key = string.Empty;
            if (qualifier != null)
            {
                key = qualifier.FullName;
            }

            key = key + optionName + UniquifyingSuffix;
            if (InMemoryOnly)
            {
                object toReturn = null;
                if (_inMemoryPreferences.TryGetValue(key, out toReturn))
                {
                    // The cast throws InvalidCastException if the stored value is of another type
                    // than T; the default applies only to missing keys.
                    return (T)toReturn;
                }
            }
            else
            {
                object toReturn = null;
                if (_isolatedStorageManager.Settings.TryGetValue(key, out toReturn) == true)
                {
                    return (T)toReturn;
                }
            }

            // Isolated storage did not have this value
            return defaultValue;
        }
    }
}
