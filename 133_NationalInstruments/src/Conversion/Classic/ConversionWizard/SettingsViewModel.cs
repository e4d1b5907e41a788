/*
 * Backs the wizard's settings dialog with bindable properties that mirror the persisted conversion
 * settings, plus a converter that lets a pair of radio buttons drive one bool. The constructor
 * wires the commands and, when the feature set lists languages, builds the two culture drop-down
 * lists. LoadedCommand copies the stored settings into the properties. OkCommand writes them back
 * and saves before closing, while CancelCommand closes without writing. Both drop-downs share an
 * index rule: entry 0 is a special choice ("automatic" or "none"), and the remaining entries line
 * up with a culture list shifted by one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Conversion;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework.Resources;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    //Viewmodel for the settings UI. 
    internal class SettingsViewModel : ViewModelBase
    {
        /// <summary>
        /// Owner of this dialog; used to close the settings view and to open help.
        /// </summary>
        private readonly ApplicationViewModel _applicationViewModel;

        private bool _removeDefaultValueStrings;
        private bool _copyNonNiFiles;
        private bool _use5335;
        private bool _convertLabVIEWFiles;
        private bool _tryToConvertLicensedFiles;
        private bool _doNotCopySharedLibraries;
        private bool _promptForPasswords;
        private string _passwordFilePath;
        private bool _passwordFilePathEnabled;
        private CollectionView _uiCulturesSupported;
        private string _uiCultureSelected;
        private string _currentCulture;
        private CollectionView _inputFileCulturesSupported;
        private string _inputFileCultureSelected;
        /// <summary>
        /// Kept index-aligned with UICulturesSupported: element 0 is the automatic culture inserted
        /// by InitializeCulturesSupported, and element i is the culture behind display entry i.
        /// </summary>
        private List<CultureInfo> _availableCultures;

        /// <summary>
        /// These names are passed to NotifyPropertyChanged, so each must match its property's name
        /// exactly or bindings will not refresh.
        /// </summary>
        internal const string PromptForPasswordsPropertyName = "PromptForPasswords";
        internal const string PasswordFilePathPropertyName = "PasswordFilePath";
        internal const string PasswordFilePathEnabledPropertyName = "PasswordFilePathEnabled";
       
        internal const string RemoveDefaultValueStringsPropertyName = "RemoveDefaultValueStrings";
        internal const string Use5335PropertyName = "Use5335";
        internal const string ConvertLabVIEWFilesPropertyName = "ConvertLabVIEWFiles";
        internal const string TryToConvertLicensedFilesPropertyName = "TryToConvertLicensedFiles";
        internal const string CopyNonNIFilesPropertyName = "CopyNonNIFiles";
        internal const string CleanUpDiagramPropertyName = "CleanUpDiagram";
        internal const string ControlPlacementPropertyName = "ControlPlacement";
        internal const string ConvertDependenciesPropertyName = "ConvertDependencies";
        internal const string OutputStructurePropertyName = "OutputStructure";
        internal const string DoNotCopySharedLibrariesPropertyName = "DoNotCopySharedLibraries";
        internal const string CultureSupportedPropertyName = "UICulturesSupported";
        internal const string CultureSelectedPropertyName = "UICultureSelected";
        internal const string CurrentCulturePropertyName = "CurrentCulture";
        internal const string InputFileCultureSupportedPropertyName = "InputFileCulturesSupported";
        internal const string InputFileCultureSelectedPropertyName = "InputFileCultureSelected";

        /// <summary>
        /// Like every notifying property below, the setter returns early on an unchanged value, so
        /// no change notification is raised for a repeated assignment.
        /// </summary>
        public bool PromptForPasswords
        {
            get
            {
                return _promptForPasswords;
            }
            set
            {
                if (value == _promptForPasswords)
                    return;
                _promptForPasswords = value;
                NotifyPropertyChanged(PromptForPasswordsPropertyName);
            }
        }

        public string PasswordFilePath
        {
            get
            {
                return _passwordFilePath;
            }
            set
            {
                if (value == _passwordFilePath)
                    return;
                _passwordFilePath = value;
                NotifyPropertyChanged(PasswordFilePathPropertyName);
            }
        }

        /// <summary>
        /// Neither CopySettingsIntoProperties nor SaveSettings touches this value, so it lives only
        /// as long as this view model and the view bound to it.
        /// </summary>
        public bool PasswordFilePathEnabled
        {
            get
            {
                return _passwordFilePathEnabled;
            }
            set
            {
                if (value == _passwordFilePathEnabled)
                    return;
                _passwordFilePathEnabled = value;
                NotifyPropertyChanged(PasswordFilePathEnabledPropertyName);
            }
        }

        public bool RemoveDefaultValueStrings
        {
            get
            {
                return _removeDefaultValueStrings;
            }
            set
            {
                if (value == _removeDefaultValueStrings)
                    return;
                _removeDefaultValueStrings = value;
                NotifyPropertyChanged(RemoveDefaultValueStringsPropertyName);
            }
        }

        public bool Use5335
        {
            get
            {
                return _use5335;
            }
            set
            {
                if (value == _use5335)
                    return;
                _use5335 = value;
                NotifyPropertyChanged(Use5335PropertyName);
            }
        }

        public bool ConvertLabVIEWFiles
        {
            get
            {
                return _convertLabVIEWFiles;
            }
            set
            {
                if (value == _convertLabVIEWFiles)
                    return;
                _convertLabVIEWFiles = value;
                NotifyPropertyChanged(ConvertLabVIEWFilesPropertyName);
            }
        }

        public bool TryToConvertLicensedFiles
        {
            get
            {
                return _tryToConvertLicensedFiles;
            }
            set
            {
                if (value == _tryToConvertLicensedFiles)
                    return;
                _tryToConvertLicensedFiles = value;
                NotifyPropertyChanged(TryToConvertLicensedFilesPropertyName);
            }
        }

        public bool CopyNonNIFiles
        {
            get
            {
                return _copyNonNiFiles;
            }
            set
            {
                if (value == _copyNonNiFiles)
                    return;
                _copyNonNiFiles = value;
                NotifyPropertyChanged(CopyNonNIFilesPropertyName);
            }
        }

        public bool DoNotCopySharedLibraries
        {
            get
            {
                return _doNotCopySharedLibraries;
            }
            set
            {
                if (value == _doNotCopySharedLibraries)
                    return;
                _doNotCopySharedLibraries = value;
                NotifyPropertyChanged(DoNotCopySharedLibrariesPropertyName);
            }
        }

        /// <summary>
        /// Display strings only; the culture behind entry i is _availableCultures[i].
        /// </summary>
        public CollectionView UICulturesSupported
        {
            get
            {
                return _uiCulturesSupported;
            }
            set
            {
                if (value == _uiCulturesSupported)
                    return;
                _uiCulturesSupported = value;
                NotifyPropertyChanged(CultureSupportedPropertyName);
            }
        }

        /// <summary>
        /// Holds the selected display string, not a culture name; CommitLanguageChanges maps it
        /// back to a culture by its position in UICulturesSupported.
        /// </summary>
        public string UICultureSelected
        {
            get
            {
                return _uiCultureSelected;
            }
            set
            {
                if (value == _uiCultureSelected)
                    return;
                _uiCultureSelected = value;
                NotifyPropertyChanged(CultureSelectedPropertyName);
            }
        }

        /// <summary>
        /// A formatted native-plus-English display name of the language in effect, built by
        /// UpdateCurrentCulture.
        /// </summary>
        public string CurrentCulture
        {
            get
            {
                return _currentCulture;
            }
            set
            {
                if (value == _currentCulture)
                    return;
                _currentCulture = value;
                NotifyPropertyChanged(CurrentCulturePropertyName);
            }
        }

        /// <summary>
        /// Entry 0 is the "none" choice, and entry k (k ≥ 1) stands for element k-1 of
        /// ConvertSettings.SupportedInputLocalizationCultures.
        /// </summary>
        public CollectionView InputFileCulturesSupported
        {
            get
            {
                return _inputFileCulturesSupported;
            }
            set
            {
                if (value == _inputFileCulturesSupported)
                    return;
                _inputFileCulturesSupported = value;
                NotifyPropertyChanged(InputFileCultureSupportedPropertyName);
            }
        }

        public string InputFileCultureSelected
        {
            get
            {
                return _inputFileCultureSelected;
            }
            set
            {
                if (value == _inputFileCultureSelected)
                    return;
                _inputFileCultureSelected = value;
                NotifyPropertyChanged(InputFileCultureSelectedPropertyName);
            }
        }

        public string LocalizationCulture { get; set; }

        public ICommand CancelCommand { get; protected set; }

        public ICommand OkCommand { get; protected set; }

        public ICommand HelpCommand { get; protected set; }

        public ICommand BrowsePasswordPathCommand { get; protected set; }

        public ICommand LoadedCommand { get; protected set; }

        public ApplicationViewModel ApplicationViewModel
        {
            get { return _applicationViewModel; }
        }

        public ConversionInfo ConversionData { get; set; }

        /// <summary>
        /// Name: UserInterfaceSettings 
        /// Type: ConversionUISettings
        /// Purpose: UserInterfaceSettings contains data and methods for load and saving UI settings used by the wizard.
        /// </summary>
        internal ConversionUISettings UserInterfaceSettings { get; set; }

        /// <summary>
        /// The properties keep their default values until LoadedCommand runs
        /// CopySettingsIntoProperties; the constructor only builds the culture lists.
        /// </summary>
        public SettingsViewModel(ConversionInfo conversionInfo, ApplicationViewModel applicationViewModel)
        {
            ConversionData = conversionInfo;
            // Edits are written into this same settings object taken from conversionInfo, so the
            // conversion sees them once SaveSettings runs.
            UserInterfaceSettings = conversionInfo.UserInterfaceSettings;
            _applicationViewModel = applicationViewModel;

            LoadedCommand = new RelayCommand(LoadedCommandHandler);
            CancelCommand = new RelayCommand(CancelCommandHandler);
            HelpCommand = new RelayCommand(HelpCommandHandler);
            OkCommand = new RelayCommand(OkCommandHandler);
            BrowsePasswordPathCommand = new RelayCommand(BrowsePasswordPathCommandHandler);

            // Must run before the Loaded command, because CopySettingsIntoProperties and
            // UpdateCurrentCulture read the collection views and _availableCultures built here.
            InitializeCulturesSupported();
        }

        private void LoadedCommandHandler(object obj)
        {
            CopySettingsIntoProperties();
        }

        private void BrowsePasswordPathCommandHandler(object obj)
        {
            string passwordFilePath = ConversionWizardHelpers.GetTextFilePathFromBrowseDialog();
            // A cancelled or empty browse result leaves the current path in place.
            if (!string.IsNullOrEmpty(passwordFilePath))
            {
                PasswordFilePath = passwordFilePath;
            }
        }

        private void OkCommandHandler(object obj)
        {
            // Settings are written and saved before the dialog is closed, so the owner sees the
            // new values when it handles the close.
            SaveSettings();
            _applicationViewModel.CloseSettings();
        }

        private void CancelCommandHandler(object obj)
        {
            // Closes without calling SaveSettings, so property edits are never written to
            // UserInterfaceSettings.
            _applicationViewModel.CloseSettings();
        }

        private void HelpCommandHandler(object obj)
        {
            _applicationViewModel.OpenHelp();
        }

        /// <summary>
        /// The language choice is committed first, then each option is stored with a cross-session
        /// lifetime, then the input file culture, and the settings object is saved once at the end.
        /// </summary>
        private void SaveSettings()
        {
            CommitLanguageChanges();

            // Place settings in instance of class holding persistent settings
            UserInterfaceSettings.SetUpdateAccessorNames(RemoveDefaultValueStrings, SettingsLifetime.PersistAcrossSessions);
            // The RemoveDefaultValueStrings property is stored as UpdateAccessorNames above;
            // CopySettingsIntoProperties reads it back from the same setting.
            UserInterfaceSettings.SetCopyNonNIFiles(CopyNonNIFiles, SettingsLifetime.PersistAcrossSessions);
            UserInterfaceSettings.SetPromptForPasswords(PromptForPasswords, SettingsLifetime.PersistAcrossSessions);
            UserInterfaceSettings.SetPasswordFilePath(PasswordFilePath, SettingsLifetime.PersistAcrossSessions);
            UserInterfaceSettings.SetUse5335(Use5335, SettingsLifetime.PersistAcrossSessions);
            UserInterfaceSettings.SetConvertLabVIEWFiles(ConvertLabVIEWFiles, SettingsLifetime.PersistAcrossSessions);
            UserInterfaceSettings.SetTryToConvertLicensedFiles(TryToConvertLicensedFiles, SettingsLifetime.PersistAcrossSessions);

            // Maps the display entry back to a culture by position. For example, index 0 ("none")
            // stores a null culture, and index 2 stores element 1 of
            // SupportedInputLocalizationCultures.
            int inputFileCultureSelected = InputFileCulturesSupported.IndexOf(InputFileCultureSelected);
            if (inputFileCultureSelected == 0)
            {
                UserInterfaceSettings.SetLocalizedCulture(null, SettingsLifetime.PersistAcrossSessions);
            }
            else
            {
                UserInterfaceSettings.SetLocalizedCulture(ConvertSettings.SupportedInputLocalizationCultures.ElementAt(inputFileCultureSelected - 1),
                                              SettingsLifetime.PersistAcrossSessions);
            }

            // Persists all values set above in one save.
            UserInterfaceSettings.SaveSettings();
        }

        /// <summary>
        /// Reverses SaveSettings: it reads each stored value back into its bindable property so the
        /// dialog opens showing the saved state.
        /// </summary>
        private void CopySettingsIntoProperties()
        {
            //Populate the current Culture Info
            UpdateCurrentCulture();
           
            //Update Input file culture control
            if (UserInterfaceSettings.LocalizedCulture == null)
            {
                // A null stored culture selects entry 0, the "none" choice.
                InputFileCultureSelected = (string)InputFileCulturesSupported.GetItemAt(0);
            }
            else
            {
                // The +1 skips the leading "none" entry. For example, a stored culture at position
                // 0 of SupportedInputLocalizationCultures selects display entry 1.
                InputFileCultureSelected = (string)InputFileCulturesSupported.GetItemAt(ConvertSettings.SupportedInputLocalizationCultures.IndexOf(UserInterfaceSettings.LocalizedCulture) + 1);
            }

            RemoveDefaultValueStrings = UserInterfaceSettings.UpdateAccessorNames;
            CopyNonNIFiles = UserInterfaceSettings.CopyNonNIFiles;
            PromptForPasswords = UserInterfaceSettings.PromptForPasswords;
            PasswordFilePath = UserInterfaceSettings.PasswordFilePath;
            Use5335 = UserInterfaceSettings.Use5335;
            ConvertLabVIEWFiles = UserInterfaceSettings.ConvertLabVIEWFiles;
            TryToConvertLicensedFiles = UserInterfaceSettings.TryToConvertLicensedFiles;
        }

        /// <summary>
        /// Works by index because the display text is culture-specific and cannot be turned back
        /// into a culture name. Choosing entry 0 (automatic) clears the application language
        /// preference to an empty string. The active language preference still records the
        /// automatic culture's name.
        /// </summary>
        private void CommitLanguageChanges()
        {
            // We can't use the native names for the selection, since they are culture-specific
            int i = UICulturesSupported.IndexOf(UICultureSelected);

            string cultureName = _availableCultures[i].Name;
            LocalizationSettings.SetApplicationLanguagePreference(i == 0 ? string.Empty : cultureName);
            UserInterfaceSettings.SetActiveLanguagePreference(cultureName, SettingsLifetime.PersistAcrossSessions);
            // The UI language is stored as the closest UI culture the feature set supports, which
            // can differ from the chosen name.
            UserInterfaceSettings.SetUserInterfaceLanguage(ConversionWizardHelpers.FeatureSet.FindClosestMatchingUICultureNameOrDefault(cultureName), SettingsLifetime.PersistAcrossSessions);
            // Re-initialises localisation with the chosen culture name after the preferences are
            // stored.
            LocalizationSettings.Initialize(cultureName);
        }

        /// <summary>
        /// Builds both drop-down lists. Native and English names are paired by position with Zip
        /// and formatted through LanguageSelectionDisplay_Format, so each entry shows both names.
        /// When the feature set reports no languages, nothing is built.
        /// </summary>
        public void InitializeCulturesSupported()
        {
            ConversionApplicationFeatureSet featureSet = ConversionWizardHelpers.FeatureSet;
            IEnumerable<string> cultures = featureSet.AvailableLanguages;

            if (cultures != null)
            {
                // One CultureInfo per language name, in the order the feature set lists them; this
                // order fixes the display order.
                _availableCultures = new List<CultureInfo>(cultures.Select<string, CultureInfo>(n => new CultureInfo(n)));

                IEnumerable<string> cultureNamesEnglish = _availableCultures.GetCultureEnglishDisplayNames();
                IEnumerable<string> cultureNamesNative = _availableCultures.GetCultureNativeNames();

                var cultureDisplayList = cultureNamesNative.Zip(cultureNamesEnglish, (n, e) => new { n = n, e = e });

                var stringList = new List<string>();
                foreach (var i in cultureDisplayList)
                {
                    stringList.Add(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.LanguageSelectionDisplay_Format, i.n, i.e));
                }

                // The automatic choice resolves to the supported culture closest to the default UI
                // culture. It is inserted at position 0 in both the culture list and the display
                // list, so their indices stay aligned.
                CultureInfo autoCulture = new CultureInfo(featureSet.FindClosestMatchingUICultureNameOrDefault(LocalizationHelpers.DefaultUICulture.Name));
                _availableCultures.Insert(0, autoCulture);
                stringList.Insert(0, LocalizedStrings.LanguageSelectionDisplay_AutomaticallySelect);

                _uiCulturesSupported = new CollectionView(stringList);

                // Unlike the UI list, no culture is inserted into
                // SupportedInputLocalizationCultures for the "none" entry. This is why
                // SaveSettings and CopySettingsIntoProperties shift by one.
                IEnumerable<CultureInfo> cultureList = ConvertSettings.SupportedInputLocalizationCultures;
                cultureNamesEnglish = cultureList.GetCultureEnglishDisplayNames();
                cultureNamesNative = cultureList.GetCultureNativeNames();

                cultureDisplayList = cultureNamesNative.Zip(cultureNamesEnglish, (n, e) => new { n = n, e = e });

                stringList = new List<string>();
                foreach (var i in cultureDisplayList)
                {
                    stringList.Add(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.LanguageSelectionDisplay_Format, i.n, i.e));
                }

                stringList.Insert(0, LocalizedStrings.LanguageSelectionDisplay_None);
                _inputFileCulturesSupported = new CollectionView(stringList);
                // The field is set directly, so no change notification fires; "none" is only the
                // initial selection before the stored settings are copied in.
                _inputFileCultureSelected = stringList[0];
            }
        }

        /// <summary>
        /// Chooses which UI language entry is selected and builds the text describing the language
        /// in effect.
        /// </summary>
        public void UpdateCurrentCulture()
        {
            ConversionApplicationFeatureSet featureSet = ConversionWizardHelpers.FeatureSet;
            CultureInfo defaultCulture = new CultureInfo(featureSet.FindClosestMatchingUICultureNameOrDefault(LocalizationHelpers.DefaultUICulture.Name));
            // The language shown as current is the stored UI language when there is one, otherwise
            // the automatic default.
            CultureInfo closestCulture = UserInterfaceSettings.UserInterfaceLanguage != null ?
                new CultureInfo(UserInterfaceSettings.UserInterfaceLanguage) :
                defaultCulture;

            int languageIndex = 0;

            CultureInfo finalCulture = null;
            try
            {
                // An empty preference is treated as "en-US". A name that CultureInfo rejects
                // leaves finalCulture null, because the exception is swallowed.
                finalCulture = new CultureInfo(string.IsNullOrEmpty(featureSet.LanguagePreference) ? "en-US" : featureSet.LanguagePreference);
            }
            catch (CultureNotFoundException)
            {
            }

            // With no stored preference, languageIndex stays 0 and the automatic entry is
            // selected. Otherwise the automatic culture is removed for the search, so the match is
            // found among the listed languages only. Adding 1 turns that position into a drop-down
            // index, and the culture is then reinserted at 0 to restore alignment.
            if (!string.IsNullOrEmpty(featureSet.LanguagePreference))
            {
                _availableCultures.Remove(defaultCulture);
                languageIndex = _availableCultures.FindClosestMatchingCulture(finalCulture) + 1;
                _availableCultures.Insert(0, defaultCulture);
            }

            UICultureSelected = (string)UICulturesSupported.GetItemAt(languageIndex);
            // The "automatic" wording is used when no active language preference is stored, which
            // matches how an entry 0 choice is described.
            string format = string.IsNullOrEmpty(UserInterfaceSettings.ActiveLanguagePreference) ? LocalizedStrings.LanguageSelectionDisplay_AutomaticFormat : LocalizedStrings.LanguageSelectionDisplay_Format;
            string currentCultureDisplay = string.Format(CultureInfo.CurrentCulture, format, closestCulture.NativeName, closestCulture.EnglishName);
            CurrentCulture = currentCultureDisplay;
        }
    }
    /// <summary>
    /// Class to convert radio button bullets to true/false selector
    /// </summary>
    public class SettingsViewRadioButtonBooleanConverter : IValueConverter
    {
        /// <summary>
        /// Returns true when the bound bool equals the bool named by the parameter. For example,
        /// with value false and parameter "False" the result is true, so the "False" button shows
        /// as checked. A null value or parameter shows the button unchecked. The parameter must
        /// parse as "True" or "False".
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // value is whether or not the radio box is checked
            // parameter is whether it represents true or false selection
            if (value == null || parameter == null)
                return false;
            bool select = bool.Parse(parameter.ToString());
            return (bool) value == select;
        }

        /// <summary>
        /// Uses the same comparison in reverse. Checking the "True" button (true, "True") yields
        /// true. When that check unchecks the "False" button, (false, "False") also yields true, so
        /// both buttons write the same value.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // value is whether or not the radio box is checked
            // parameter is whether it represents true or false selection
            bool select = bool.Parse(parameter.ToString());
            return (bool)value == select;
        }
    }
}
