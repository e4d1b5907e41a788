using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI.TerminalReordering;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Conversion
{
    #region ConversionUISettings properties 

    /// <summary>
    /// Serves as the interface to the user preferences on disk for the conversion utility.
    /// </summary>
    internal sealed class ConversionUISettings
    {
        /// <summary>
        /// Pairs one ConversionUISettings property with its optional ConvertSettings property and
        /// whether it is kept in the preferences store. One bundle exists per public property,
        /// keyed by property name.
        /// </summary>
        private class SettingBundle
        {
            private readonly PropertyInfo _userInterfaceSettingPropertyInfo;
            private readonly PropertyInfo _convertSettingPropertyInfo;
            private readonly bool _isPersisted;

            public SettingBundle(PropertyInfo userInterfaceSettingPropertyInfo, PropertyInfo convertSettingPropertyInfo, bool isPersisted)
            {
                _userInterfaceSettingPropertyInfo = userInterfaceSettingPropertyInfo;
                _convertSettingPropertyInfo = convertSettingPropertyInfo;
                _isPersisted = isPersisted;
            }

            /// <summary>
            /// Does nothing for properties without PersistedSetting, so setters may call this for
            /// any property. A null newValue falls back to the property's current value.
            /// </summary>
            public void PersistSetting(ConversionUISettings userInterfaceSettings, object newValue)
            {
                if (_isPersisted)
                {
                    // A culture is stored by its name, so a null culture becomes an empty string
                    // and LoadSetting can rebuild it with new CultureInfo(name).
                    if (_userInterfaceSettingPropertyInfo.PropertyType == typeof(CultureInfo))
                    {
                        CultureInfo cultureInfo = (CultureInfo)(newValue ?? _userInterfaceSettingPropertyInfo.GetValue(userInterfaceSettings));
                        string cultureName = cultureInfo != null ? cultureInfo.Name : string.Empty;
                        PreferencesHelper.SetPreference(typeof(ConversionUISettings), _userInterfaceSettingPropertyInfo.Name, cultureName);
                    }
                    else
                    { 
                        PreferencesHelper.SetPreference(typeof(ConversionUISettings), _userInterfaceSettingPropertyInfo.Name, newValue ?? _userInterfaceSettingPropertyInfo.GetValue(userInterfaceSettings));
                    }
                }
            }

            public void LoadSetting(ConversionUISettings userInterfaceSettings)
            {
                if (_userInterfaceSettingPropertyInfo != null)
                {
                    // The preference is looked up by property name with the current value as its
                    // default, so a missing preference leaves the field unchanged.
                    if (_userInterfaceSettingPropertyInfo.PropertyType != _userInterfaceSettingPropertyInfo.PropertyType)
                    {
                        throw new InvalidStateException(string.Format(CultureInfo.CurrentCulture, "Type of setting {0} in Settings does not have type {1}", _userInterfaceSettingPropertyInfo.Name, _userInterfaceSettingPropertyInfo.PropertyType));
                    }

                    // This reads every bundle, including properties without PersistedSetting; such
                    // properties only change if a preference of the same name is already stored.
                    object preference = PreferencesHelper.GetPreference<object>(typeof(ConversionUISettings), _userInterfaceSettingPropertyInfo.Name, _userInterfaceSettingPropertyInfo.GetValue(userInterfaceSettings));
                    if(preference != null)
                    {
                        // Turns the stored culture name back into a CultureInfo. An empty name
                        // gives the invariant culture, which is also the property's default.
                        if(_userInterfaceSettingPropertyInfo.PropertyType == typeof(CultureInfo))
                        {
                            preference = new CultureInfo(preference.ToString());
                        }
                        _userInterfaceSettingPropertyInfo.SetValue(userInterfaceSettings, preference);
                    }
                }
            }

            /// <summary>
            /// Properties without ConvertSetting have no target and are skipped.
            /// </summary>
            public void CopyToConvertSettings(ConversionUISettings userInterfaceSettings, ConvertSettings convertSettings)
            {
                if (_convertSettingPropertyInfo != null)
                {
                    // The two property types must match exactly; for example, a string property
                    // mapped to an AbsolutePath property throws here, not in SetValue.
                    if (_convertSettingPropertyInfo.PropertyType != _userInterfaceSettingPropertyInfo.PropertyType)
                    {
                        throw new InvalidStateException(string.Format(CultureInfo.CurrentCulture, "Type of setting {0} in ConvertSettings does not have type {1}", _convertSettingPropertyInfo.Name, _userInterfaceSettingPropertyInfo.PropertyType));
                    }

                    _convertSettingPropertyInfo.SetValue(convertSettings, _userInterfaceSettingPropertyInfo.GetValue(userInterfaceSettings));
                }
            }
        }

        /// <summary>
        /// Marks a property whose value is written to and read from the preferences store.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        private sealed class PersistedSettingAttribute : Attribute
        {
            public PersistedSettingAttribute()
            {
            }
        }

        /// <summary>
        /// Names the ConvertSettings property that receives this value. The constructor checks the
        /// name when the object is built, so a misspelled name throws there.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        private sealed class ConvertSettingAttribute : Attribute
        {
            public string SettingName
            {
                get => _settingName;
            }
            private readonly string _settingName;

            public ConvertSettingAttribute(string settingName)
            {
                _settingName = settingName;
            }
        }

        private const string ApplicationName = "Conversion";

        /// <summary>
        /// Keyed by property name, and PersistSetting looks it up through nameof, so renaming a
        /// property changes its preference key too.
        /// </summary>
        private readonly Dictionary<string, SettingBundle> _settingBundles = new Dictionary<string, SettingBundle>();
        #region Accessors

        /// <summary>
        /// Gets a value indicating if the option to copy non-NI files was selected.
        /// </summary>
        [PersistedSetting]
        [ConvertSetting("CopyNonNIFiles")]
        public bool CopyNonNIFiles { get; private set; } = true;

        /// <summary>
        /// Gets the output directory for conversion.
        /// </summary>
        [PersistedSetting]
        [ConvertSetting("RawOutputDirectory")]
        public string OutputDirectory { get; private set; } = ConversionHelper.ComputeDefaultOutputDirectory().LVPathToString();

        /// <summary>
        /// Gets a value indicating if the user should be prompted for module passwords.
        /// </summary>
        [PersistedSetting]
        [ConvertSetting("PromptForPasswords")]
        public bool PromptForPasswords { get; private set; } = true;

        /// <summary>
        /// Gets the path to the password file.
        /// </summary>
        [PersistedSetting]
        [ConvertSetting("PasswordFilePath")]
        public string PasswordFilePath { get; private set; } = string.Empty;

        /// <summary>
        /// Gets the localized culture.
        /// </summary>
        [PersistedSetting]
        [ConvertSetting("LocalizedCulture")]
        public CultureInfo LocalizedCulture { get; private set; } = new CultureInfo(string.Empty);

        /// <summary>
        /// Gets the user interface language.
        /// </summary>
        [PersistedSetting]
        public string UserInterfaceLanguage { get; private set; } = string.Empty;

        #endregion

        #region Mutators

        /// <summary>
        /// Sets if Update Accessor Nodes with respect to UPP
        /// </summary>
        #region Properties passed to convert settings
        [PersistedSetting]
        [ConvertSetting("UpdateAccessorNames")]
        public bool UpdateAccessorNames { get; private set; }

        /// <summary>
        /// Passed to the converter but never persisted, so it falls back to true in each new
        /// session.
        /// </summary>
        [ConvertSetting("EnableProjectComponentization")]
        public bool EnableProjectComponentization { get; private set; } = true;
        #endregion Properties passed to convert settings

        /// <summary>
        /// Only the PersistAcrossSessions lifetime writes to the preferences store; any other lifetime
        /// changes the value for this instance only.
        /// </summary>
        public void SetUpdateAccessorNames(bool newValue, SettingsLifetime settingsLifetime)
        {
            UpdateAccessorNames = newValue;
            if (settingsLifetime == SettingsLifetime.PersistAcrossSessions)
            {
                PersistSetting(nameof(UpdateAccessorNames), newValue);
            }
        }
        /// <summary>
        /// Changes the value of the field indicating if the utility should copy
        /// unknown files to the output directory.
        /// </summary>
        /// <param name="newValue">The new value of the field.</param>
        public void SetCopyNonNIFiles(bool newValue, SettingsLifetime settingsLifetime)
        {
            CopyNonNIFiles = newValue;

            if (settingsLifetime == SettingsLifetime.PersistAcrossSessions)
            {
                PersistSetting(nameof(CopyNonNIFiles), newValue);
            }
        }

        /// <summary>
        /// Changes the value of the field indicating the default output directory.
        /// </summary>
        /// <param name="newValue">The new value of the field.</param>
        public void SetOutputDirectory(string newValue, SettingsLifetime settingsLifetime)
        {
            OutputDirectory = newValue;

            if (settingsLifetime == SettingsLifetime.PersistAcrossSessions)
            {
                PersistSetting(nameof(OutputDirectory), newValue);
            }
        }

        /// <summary>
        /// Changes the value of the field indicating if the user should be prompted
        /// for module passwords.
        /// </summary>
        /// <param name="newValue">The new value of the field.</param>
        public void SetPromptForPasswords(bool newValue, SettingsLifetime settingsLifetime)
        {
            PromptForPasswords = newValue;

            if (settingsLifetime == SettingsLifetime.PersistAcrossSessions)
            {
                PersistSetting(nameof(PromptForPasswords), newValue);
            }
        }

        /// <summary>
        /// Changes the path for the password file.
        /// </summary>
        /// <param name="newValue">The new value of the field.</param>
        public void SetPasswordFilePath(string newValue, SettingsLifetime settingsLifetime)
        {
            PasswordFilePath = newValue;

            if (settingsLifetime == SettingsLifetime.PersistAcrossSessions)
            {
                PersistSetting(nameof(PasswordFilePath), newValue);
            }
        }

        [PersistedSetting]
        [ConvertSetting("DoNotCopySharedLibraries")]
        public bool DoNotCopySharedLibraries { get; private set; }

        /// <summary>
        /// Changes the value of the field indicating if shared libraries (DLLs)
        /// used by VIs should be copied to the destination directory as well.
        /// </summary>
        /// <param name="newValue">The new value of the field.</param>
        public void SetDoNotCopySharedLibraries(bool newValue, SettingsLifetime settingsLifetime)
        {
            DoNotCopySharedLibraries = newValue;

            if (settingsLifetime == SettingsLifetime.PersistAcrossSessions)
            {
                PersistSetting(nameof(DoNotCopySharedLibraries), newValue);
            }
        }

        [PersistedSetting]
        [ConvertSetting("Use5335")]
        public bool Use5335 { get; private set; }

        /// <summary>
        /// Sets the flag indicating whether the output VIs are targeting LabVIEW 5.0-5.3.1
        /// </summary>
        public void SetUse5335(bool newValue, SettingsLifetime settingsLifetime)
        {
            Use5335 = newValue;

            if (settingsLifetime == SettingsLifetime.PersistAcrossSessions)
            {
                PersistSetting(nameof(Use5335), newValue);
            }
        }

        [PersistedSetting]
        [ConvertSetting("ConvertLabVIEWFiles")]
        public bool ConvertLabVIEWFiles { get; private set; }

        /// <summary>
        /// Sets the flag if LabVIEW files should be converted.
        /// </summary>
        /// <param name="newValue">The new value of the field.</param>
        public void SetConvertLabVIEWFiles(bool newValue, SettingsLifetime settingsLifetime)
        {
            ConvertLabVIEWFiles = newValue;

            if (settingsLifetime == SettingsLifetime.PersistAcrossSessions)
            {
                PersistSetting(nameof(ConvertLabVIEWFiles), newValue);
            }
        }

        [PersistedSetting]
        [ConvertSetting("TryToConvertLicensedFiles")]
        public bool TryToConvertLicensedFiles { get; private set; }

        /// <summary>
        /// Sets the flag that indicates that the converter should attempt to convert licensed files
        /// </summary>
        /// <param name="newValue">True if we should instruct the converter to convert licensed files </param>
        public void SetTryToConvertLicensedFiles(bool newValue, SettingsLifetime settingsLifetime)
        {
            TryToConvertLicensedFiles = newValue;

            if (settingsLifetime == SettingsLifetime.PersistAcrossSessions)
            {
                PersistSetting(nameof(TryToConvertLicensedFiles), newValue);
            }
        }

        /// <summary>
        /// Change the localized culture
        /// </summary>
        public void SetLocalizedCulture(CultureInfo newValue, SettingsLifetime settingsLifetime)
        {
            LocalizedCulture = newValue;

            if (settingsLifetime == SettingsLifetime.PersistAcrossSessions)
            {
                PersistSetting(nameof(LocalizedCulture), newValue);
            }
        }

        /// <summary>
        /// Change the user interface language
        /// </summary>
        public void SetUserInterfaceLanguage(string newValue, SettingsLifetime settingsLifetime)
        {
            UserInterfaceLanguage = newValue;

            if (settingsLifetime == SettingsLifetime.PersistAcrossSessions)
            {
                PersistSetting(nameof(UserInterfaceLanguage), newValue);
            }
        }

        /// <summary>
        /// Sets the flag if conversion should run automatically in command line mode upon success of file checking
        /// </summary>
        public bool AutoRun { get; private set; }
        /// <summary>
        /// Sets the flag if conversion should run automatically in command line mode upon success of file checking
        /// </summary>
        public void SetAutoRun(bool newValue, SettingsLifetime settingsLifetime)
        {
            // The lifetime is ignored here: this value and the ones below have no PersistedSetting
            // and are never written to preferences.
            AutoRun = newValue;
        }

        /// <summary>
        /// The LabVIEW version used to determine language preference in batch and
        /// command-line conversion mode
        /// </summary>
        public string ActiveLanguagePreference { get; private set; }
        /// <summary>
        /// Sets the active LabVIEW version
        /// </summary>
        public void SetActiveLanguagePreference(string newValue, SettingsLifetime settingsLifetime)
        {
            ActiveLanguagePreference = newValue;
        }

        /// <summary>
        /// Indicates whether  not we're converting a product from within that product or not
        /// </summary>
        public bool InProductConversion { get; private set; }
        public void SetInProductConversion(bool newValue, SettingsLifetime settingsLifetime)
        {
            InProductConversion = newValue;
        }

        /// <summary>
        /// Indicates whether or not we should allow prototyping of methods when converting
        /// </summary>
        public bool AllowPrototype { get; private set; }
        public void SetAllowPrototype(bool newValue, SettingsLifetime settingsLifetime)
        {
            AllowPrototype = newValue;
        }

        /// <summary>
        /// Whether or not to allow prototyping of incomplete methods when converting
        /// </summary>
        public bool AllowIncomplete { get; private set; }

        /// <summary>
        /// Sets whether or not we should allow prototyping of imcomplete methods when converting
        /// </summary>
        public void SetAllowIncomplete(bool newValue, SettingsLifetime settingsLifetime)
        {
            AllowIncomplete = newValue;
        }

        #region Properties passed to convert settings
        /// <summary>
        /// The setters in this region only hold values for the current run; CopyToConvertSettings
        /// hands them to the converter.
        /// </summary>
        [ConvertSetting("LVDirectory")]
        public AbsolutePath LabVIEWDirectory { get; private set; }
        public void SetLabVIEWDirectory(AbsolutePath newValue, SettingsLifetime settingsLifetime)
        {
            LabVIEWDirectory = newValue;
        }

        [ConvertSetting("DoNotRecurse")]
        public bool DoNotRecurse { get; private set; }
        public void SetDoNotRecurse(bool newValue, SettingsLifetime settingsLifetime)
        {
            DoNotRecurse = newValue;
        }

        [ConvertSetting("DoNotCleanUpBlockDiagram")]
        public bool DoNotCleanUpBlockDiagram { get; private set; }
        public void SetDoNotCleanUpBlockDiagram(bool newValue, SettingsLifetime settingsLifetime)
        {
            DoNotCleanUpBlockDiagram = newValue;
        }

        [ConvertSetting("TargetOfClassFileToBeMapped")]
        public ReorderingFileTarget TargetOfClassFileToBeMapped { get; private set; }
        public void SetTargetOfClassFileToBeMapped(ReorderingFileTarget newValue, SettingsLifetime settingsLifetime)
        {
            TargetOfClassFileToBeMapped = newValue;
        }

        [ConvertSetting("DoNotCopyDescriptions")]
        public bool DoNotCopyDescriptions { get; private set; }
        public void SetDoNotCopyDescriptions(bool newValue, SettingsLifetime settingsLifetime)
        {
            DoNotCopyDescriptions = newValue;
        }

        [ConvertSetting("DoNotPlaceControl")]
        public bool DoNotPlaceControl { get; private set; }
        public void SetDoNotPlaceControl(bool newValue, SettingsLifetime settingsLifetime)
        {
            DoNotPlaceControl = newValue;
        }

        [ConvertSetting("GenerateReportInCsvFormat")]
        public bool GenerateReportInCsvFormat { get; private set; }
        public void SetGenerateReportInCsvFormat(bool newValue, SettingsLifetime settingsLifetime)
        {
            GenerateReportInCsvFormat = newValue;
        }

        [ConvertSetting("GenerateReportInXmlFormat")]
        public bool GenerateReportInXmlFormat { get; private set; }
        public void SetGenerateReportInXmlFormat(bool newValue, SettingsLifetime settingsLifetime)
        {
            GenerateReportInXmlFormat = newValue;
        }

        [ConvertSetting("GenerateResultsFile")]
        public bool GenerateResultsFile { get; private set; }
        public void SetGenerateResultsFile(bool newValue, SettingsLifetime settingsLifetime)
        {
            GenerateResultsFile = newValue;
        }

        [ConvertSetting("AddPassFailEntriesToJsonReport")]
        public bool AddPassFailEntriesToJsonReport { get; private set; }
        public void SetAddPassFailEntriesToJsonReport(bool newValue, SettingsLifetime settingsLifetime)
        {
            AddPassFailEntriesToJsonReport = newValue;
        }

        [ConvertSetting("VIConversionMode")]
        public VIConversionMode VIConversionMode { get; private set; }
        public void SetVIConversionMode(VIConversionMode newValue, SettingsLifetime settingsLifetime)
        {
            VIConversionMode = newValue;
        }

        [ConvertSetting("Is64Bit")]
        public bool Is64Bit { get; private set; }
        public void SetIs64Bit(bool newValue, SettingsLifetime settingsLifetime)
        {
            Is64Bit = newValue;
        }

        [ConvertSetting("InputMappingFilePath")]
        public AbsolutePath InputMappingFilePath { get; private set; }
        public void SetInputMappingFilePath(AbsolutePath newValue, SettingsLifetime settingsLifetime)
        {
            InputMappingFilePath = newValue;
        }

        [ConvertSetting("ExternalFunctionConversionMode")]
        public ExternalFunctionConversionMode ExternalFunctionConversionMode { get; private set; }
        public void SetExternalFunctionConversionMode(ExternalFunctionConversionMode newValue, SettingsLifetime settingsLifetime)
        {
            ExternalFunctionConversionMode = newValue;
        }

        [ConvertSetting("UpdateErrorTerminalPosition")]
        public bool UpdateErrorTerminalPosition { get; private set; }
        public void SetUpdateErrorTerminalPosition(bool newValue, SettingsLifetime settingsLifetime)
        {
            UpdateErrorTerminalPosition = newValue;
        }

        [ConvertSetting("ConvertBuiltInFiles")]
        public bool ConvertBuiltInFiles { get; private set; }
        public void SetConvertBuiltInFiles(bool newValue, SettingsLifetime settingsLifetime)
        {
            ConvertBuiltInFiles = newValue;
        }

        [ConvertSetting("LogSkippedBuiltInFiles")]
        public bool LogSkippedBuiltInFiles { get; private set; }
        public void SetLogSkippedBuiltInFiles(bool newValue, SettingsLifetime settingsLifetime)
        {
            LogSkippedBuiltInFiles = newValue;
        }

        [ConvertSetting("ConvertBinaryStringsToByteData")]
        public bool ConvertBinaryStringsToByteData { get; private set; }
        public void SetConvertBinaryStringsToByteData(bool newValue, SettingsLifetime settingsLifetime)
        {
            ConvertBinaryStringsToByteData = newValue;
        }

        [ConvertSetting("LayoutAlgorithmName")]
        public string LayoutAlgorithmName { get; private set; }
        public void SetLayoutAlgorithmName(string newValue, SettingsLifetime settingsLifetime)
        {
            LayoutAlgorithmName = newValue;
        }

        [ConvertSetting("IncludeNewTerminalIds")]
        public bool IncludeNewTerminalIds { get; private set; }
        public void SetIncludeNewTerminalIds(bool newValue, SettingsLifetime settingsLifetime)
        {
            IncludeNewTerminalIds = newValue;
        }

        [ConvertSetting("DefaultNamespace")]
        public QualifiedName DefaultNamespace { get; private set; }
        public void SetDefaultNamespace(QualifiedName newValue, SettingsLifetime settingsLifetime)
        {
            DefaultNamespace = newValue;
        }

        public void SetEnableProjectComponentization(bool newValue, SettingsLifetime settingsLifetime)
        {
            EnableProjectComponentization = newValue;
        }

        #endregion
        #endregion

        /// <summary>
        /// Run this after construction; until then every property holds its initializer default.
        /// </summary>
        public void LoadSettings()
        {
            foreach (SettingBundle bundle in _settingBundles.Values)
            {
                bundle.LoadSetting(this);
            }
        }

        /// <summary>
        /// Values written by PersistSetting reach disk only when this is called.
        /// </summary>
        public void SaveSettings()
        {
            PreferencesHelper.Instance.Save();
        }

        /// <summary>
        /// The order bundles are copied in does not matter, because each bundle writes a separate
        /// ConvertSettings property.
        /// </summary>
        public void CopyToConvertSettings(ConvertSettings convertSettings)
        {
            foreach (SettingBundle bundle in _settingBundles.Values)
            {
                bundle.CopyToConvertSettings(this, convertSettings);
            }
        }

        /// <summary>
        /// Names with no bundle are ignored silently.
        /// </summary>
        private void PersistSetting(string settingName, object newValue)
        {
            if (_settingBundles.TryGetValue(settingName, out SettingBundle settingBundle))
            {
                settingBundle.PersistSetting(this, newValue);
            }
        }

        /// <summary>
        /// Initializes the settings from the runner.
        /// </summary>
        public ConversionUISettings()
        {
            // Force the initialization since the service preferences mix assembly and type names
            Verifier.VerifyValueIsNotNull(PreferencesHelper.Initialize(ApplicationName), nameof(PreferencesHelper));

            // GetProperties returns public instance properties only, so every public property gets
            // a bundle, even one with no attributes.
            foreach (PropertyInfo propertyInfo in typeof (ConversionUISettings).GetProperties())
            {
                var persistedSetting = (PersistedSettingAttribute)Attribute.GetCustomAttribute(propertyInfo, typeof(PersistedSettingAttribute));
                PropertyInfo convertSetting = null;
                var convertSettingAttribute = (ConvertSettingAttribute)Attribute.GetCustomAttribute(propertyInfo, typeof(ConvertSettingAttribute));
                if (convertSettingAttribute != null)
                {
                    // An empty SettingName is treated like a property that does not exist and
                    // throws below.
                    convertSetting = !string.IsNullOrEmpty(convertSettingAttribute.SettingName) ? typeof(ConvertSettings).GetProperty(convertSettingAttribute.SettingName) : null;
                    if (convertSetting == null)
                    {
                        throw new InvalidStateException(string.Format(CultureInfo.CurrentCulture, "Setting {0} does not exist on ConvertSettings for field {1}", convertSettingAttribute.SettingName, propertyInfo.Name));
                    }
                }
                // The indexer rather than Add, so a repeated name would replace the earlier bundle
                // and not throw.
                _settingBundles[propertyInfo.Name] = new SettingBundle(propertyInfo, convertSetting, persistedSetting != null);
            }
        }
    }
    #endregion
}
