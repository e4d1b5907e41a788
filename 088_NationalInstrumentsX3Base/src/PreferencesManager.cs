using System.ComponentModel;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.Base
{
    /// <summary>
    /// Provides composition access to Studio preferences.
    /// </summary>
    [Export]
    [PartMetadata("ForRootCatalog", null)]
    public class PreferencesManager : INotifyPropertyChanged
    {
        /// <summary>
        /// the property name that can be bound to to see when the value changed
        /// </summary>
        public const string ShowContextHelpPropertyName = "ShowContextHelp";

        /// <summary>
        /// The name of the preference holding the context help positioning info.
        /// </summary>
        private const string ContextHelpPositioningInfoPreferenceName = "ContextHelpPositioningInfo";

        /// <summary>
        /// Gets the name of the token for the language to be used for the application.
        /// </summary>
        /// <value>
        /// The name of the ConfigToken for the language to be used for the application.
        /// </value>
        private const string LanguageToUseAtStartupPreferenceName = "LanguageToUseAtStartup";

        /// <summary>
        /// Gets the ConfigToken for whether the User Chose Mute.
        /// </summary>
        /// <value>The ConfigToken representing whether the lobby sound is muted.</value>
        private const string MuteLobbySoundPreferenceName = "MuteLobbySound";

        /// <summary>
        /// Gets the name of the token for the last visited directory.
        /// </summary>
        /// <value>The name of the token for the last visited directory.</value>
        private const string InitialDirectoryPreferenceName = "InitialDirectory";

        /// <summary>
        /// Represents the name of the config token called EducationVersion
        /// </summary>
        private const string EducationVersionPreferenceName = "EducationVersion";

        /// <summary>
        /// Represents the name of the config token called DataloggingVersion
        /// </summary>
        private const string DataloggingVersionPreferenceName = "DataloggingVersion";

        /// <summary>
        /// Represents the name of the config token called TeacherVersion
        /// </summary>
        private const string TeacherVersionPreferenceName = "TeacherVersion";

        /// <summary>
        /// Represents the name of the config token called AutoUpdate
        /// </summary>
        private const string AutoUpdatePreferenceName = "AutoUpdate";

        /// <summary>
        /// Unlike the constants above, these two are stored under typeof(int) and typeof(bool), not
        /// under PreferencesManager.
        /// </summary>
        private const string WhatsNewUpdateVersionString = "WhatsNewUpdateVersion";
        private const string WhatsNewCheckBoxCheckedString = "WhatsNewCheckBoxChecked";

        /// <summary>
        /// The name of the preference holding the kill switch of the last app config served.
        /// </summary>
        public const string KillSwitchPreferenceName = "KillSwitch";

        /// <summary>
        /// Gets or sets the config tokens, injected in
        /// </summary>
        [Import]
        public ConfigTokens ConfigTokens { get; set; }

        /// <summary>
        /// Control whether the context help should "stick" or track the mouse
        /// </summary>
        public bool ShowContextHelp
        {
            get
            {
                // Defaults to false when no value is stored.
                return PreferencesHelper.GetPreference(GetType(), ShowContextHelpPropertyName, false);
            }

            set
            {
                // no need to push this up for nothing
                if(value == ShowContextHelp)
                    return;

                // Only ShowContextHelp raises PropertyChanged. Bindings to the other properties
                // are not told when their values change.
                PreferencesHelper.SetPreference(GetType(), ShowContextHelpPropertyName, value);
                NotifyPropertyChanged(ShowContextHelpPropertyName);
            }
        }

        /// <summary>
        /// Contextual help sticky positioning info (relative to the LabVIEW window)
        /// </summary>
        public ContextHelpPositioningInfo? ContextHelpPositioningInfo
        {
            // A null result means no positioning has been saved, as opposed to a saved all-zero
            // position.
            get { return PreferencesHelper.GetPreference(GetType(), ContextHelpPositioningInfoPreferenceName, (ContextHelpPositioningInfo?)null); }
            set { PreferencesHelper.SetPreference(GetType(), ContextHelpPositioningInfoPreferenceName, value); }
        }

        /// <summary>
        /// Gets or sets the language to use at startup.
        /// </summary>
        /// <value>The language to use at startup.</value>
        public string LanguageToUseAtStartup
        {
            // Returns an empty string when no language has been stored.
            get { return PreferencesHelper.GetPreference(GetType(), LanguageToUseAtStartupPreferenceName, string.Empty); }
            set { PreferencesHelper.SetPreference(GetType(), LanguageToUseAtStartupPreferenceName, value); }
        }

        /// <summary>
        /// Gets or sets the lobby sound muted.
        /// </summary>
        /// <value>The lobby sound muted.</value>
        public bool MuteLobbySound
        {
            get { return PreferencesHelper.GetPreference(GetType(), MuteLobbySoundPreferenceName, false); }
            set { PreferencesHelper.SetPreference(GetType(), MuteLobbySoundPreferenceName, value); }
        }

        /// <summary>
        /// Gets or sets the name of the token for the last visited directory.
        /// </summary>
        /// <value>The name of the token for the last visited directory.</value>
        public string InitialDirectory
        {
            // Returns an empty string when no directory has been stored.
            get { return PreferencesHelper.GetPreference(GetType(), InitialDirectoryPreferenceName, string.Empty); }
            set { PreferencesHelper.SetPreference(GetType(), InitialDirectoryPreferenceName, value); }
        }


        /// <summary>
        /// Gets or sets the value indicating whether Monkey is running as an education
        /// version of the product.
        /// </summary>
        /// <value>A value indicating whether Monkey is running as an education version
        /// of the product.</value>
        public bool EducationVersion
        {
            // Instance properties are keyed on GetType(), while the statics are keyed on
            // typeof(PreferencesManager). The two keys match only while this class is not
            // subclassed.
            get { return EducationVersionStatic; }
            set { EducationVersionStatic = value; }
        }

        /// <summary>
        /// Gets or sets the value indicating whether Monkey is running as an education
        /// version of the product.
        /// </summary>
        /// <value>A value indicating whether Monkey is running as an education version
        /// of the product.</value>
        public static bool EducationVersionStatic
        {
            // Defaults to true when no value is stored. The same applies to DataloggingVersion and
            // TeacherVersion.
            get { return PreferencesHelper.GetPreference(typeof (PreferencesManager), EducationVersionPreferenceName, true); }
            set { PreferencesHelper.SetPreference(typeof (PreferencesManager), EducationVersionPreferenceName, value); }
        }

        /// <summary>
        /// Gets or sets the DataloggingVersion config token value
        /// </summary>
        public bool DataloggingVersion
        {
            get { return DataloggingVersionStatic; }
            set { DataloggingVersionStatic = value; }
        }

        /// <summary>
        /// Gets or sets the DataloggingVersion config token value
        /// </summary>
        public static bool DataloggingVersionStatic
        {
            get { return PreferencesHelper.GetPreference(typeof(PreferencesManager), DataloggingVersionPreferenceName, true); }
            set { PreferencesHelper.SetPreference(typeof(PreferencesManager), DataloggingVersionPreferenceName, value); }
        }

        /// <summary>
        /// Gets or sets the TeacherVersion config token value
        /// </summary>
        public bool TeacherVersion
        {
            get { return TeacherVersionStatic; }
            set { TeacherVersionStatic = value; }
        }

        /// <summary>
        /// Gets or sets the TeacherVersion config token value
        /// </summary>
        public static bool TeacherVersionStatic
        {
            get { return PreferencesHelper.GetPreference(typeof(PreferencesManager), TeacherVersionPreferenceName, true); }
            set { PreferencesHelper.SetPreference(typeof(PreferencesManager), TeacherVersionPreferenceName, value); }
        }

        /// <summary>
        /// Gets or sets the AutoUpdate config token value
        /// </summary>
        public bool? AutoUpdate
        {
            get { return AutoUpdateStatic; }
            set { AutoUpdateStatic = value; }
        }

        /// <summary>
        /// Gets or sets the AutoUpdate config token value
        /// </summary>
        public static bool? AutoUpdateStatic
        {
            // Null means the value has never been stored, which is kept distinct from an explicit
            // false.
            get { return PreferencesHelper.GetPreference<bool?>(typeof(PreferencesManager), AutoUpdatePreferenceName, null); }
            set { PreferencesHelper.SetPreference(typeof(PreferencesManager), AutoUpdatePreferenceName, value); }
        }

        /// <summary>
        /// This config token is used to store the version of the update that was last viewed in the whats new dialog
        /// </summary>
        public static int WhatsNewUpdateVersion
        {
            // Keyed under typeof(int), so the name must not clash with any other preference stored
            // under that type. Defaults to 0 when unset.
            get { return PreferencesHelper.GetPreference(typeof(int), WhatsNewUpdateVersionString, 0); }
            set { PreferencesHelper.SetPreference(typeof(int), WhatsNewUpdateVersionString, value); }
        }

        /// <summary>
        /// Used for the whats new checkbox so it keeps its value between uses of the dialog
        /// </summary>
        public static bool WhatsNewCheckBoxChecked
        {
            // Keyed under typeof(bool). Defaults to false when unset.
            get { return PreferencesHelper.GetPreference(typeof(bool), WhatsNewCheckBoxCheckedString, false); }
            set { PreferencesHelper.SetPreference(typeof(bool), WhatsNewCheckBoxCheckedString, value); }
        }

        /// <summary>
        /// The kill switch of the last app config served, kept under typeof(string) where SafeLegoAppConfig reads it.
        /// </summary>
        public static string KillSwitchString
        {
            get { return PreferencesHelper.GetPreference(typeof(string), KillSwitchPreferenceName, (string)null); }
            set { PreferencesHelper.SetPreference(typeof(string), KillSwitchPreferenceName, value); }
        }

        /// <summary>
        /// The kill switch text of the last app config served.
        /// </summary>
        public static string KillSwitchLoadError
        {
            get { return PreferencesHelper.GetPreference(typeof(string), "KillSwitchLoadError", (string)null); }
            set { PreferencesHelper.SetPreference(typeof(string), "KillSwitchLoadError", value); }
        }

        /// <summary>
        /// The minimum version of the last app config served.
        /// </summary>
        public static string MinimumAllowedVersion
        {
            get { return PreferencesHelper.GetPreference(typeof(string), "MinimumVersion", (string)null); }
            set { PreferencesHelper.SetPreference(typeof(string), "MinimumVersion", value); }
        }

        /// <summary>
        /// The minimum version text of the last app config served.
        /// </summary>
        public static string MinimumVersionLoadError
        {
            get { return PreferencesHelper.GetPreference(typeof(string), "MinimumVersionLoadError", (string)null); }
            set { PreferencesHelper.SetPreference(typeof(string), "MinimumVersionLoadError", value); }
        }

        /// <summary>
        /// Simple plumbing to make x3 ShowContextHelp toggle to do the right thing.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the given property.
        /// </summary>
        /// <param name="propertyName">The name of the changed property</param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            // The delegate is copied first, so an unsubscribe between the null check and the call
            // cannot leave a null to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
