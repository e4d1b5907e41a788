namespace NationalInstruments.InstrumentFramework.SelbeDor.Internal
{
    internal sealed class TestStandFileDefinition
    {
        /// <summary>
        /// Gets the InstrumentStudio application name.
        /// </summary>
        public const string InstrumentStudioApplicationName = "InstrumentStudio";

        /// <summary>
        /// Gets the configuration file extension.
        /// </summary>
        public const string ConfigurationFileExtension = ".instudioTask";

        /// <summary>
        /// Gets the SelbeDorTestStandPlugin GUID.
        /// </summary>
        public const string PluginIdentifier = "{B6E2A126-04EB-4D58-998D-5C56B28D02F3}";

        /// <summary>
        /// Gets the InstrumentStudio application name key in the task file.
        /// </summary>
        public const string ApplicationNameKey = "ApplicationName";

        /// <summary>
        /// Gets the version information key.
        /// </summary>
        public const string VersionInformationKey = "VersionInformation";

        /// <summary>
        /// Gets the Version key in the task file.
        /// </summary>
        public const string VersionKey = "Version";

        /// <summary>
        /// Gets the oldest compatible version key in the task file.
        /// </summary>
        public const string OldestCompatibleVersionKey = "OldestCompatibleVersion";

        /// <summary>
        /// Gets the Timestamp key in the task file.
        /// </summary>
        public const string TimestampKey = "Timestamp";

        /// <summary>
        /// Gets the Plugin identifier key in the task file.
        /// </summary>
        public const string PluginIdentifierKey = "PluginIdentifier";

        /// <summary>
        /// Gets the file name key in the task file.
        /// </summary>
        public const string FileNameKey = "FileName";

        /// <summary>
        /// Gets the file extension key in the task file.
        /// </summary>
        public const string FileExtensionKey = "FileExtension";

        /// <summary>
        /// Gets the file content key in the task file.
        /// </summary>
        public const string FileContentKey = "File";

        /// <summary>
        /// Gets the potential sessions count key in the task file.
        /// </summary>
        public const string PotentialSessionsCountKey = "PotentialSessionsCount";

        /// <summary>
        /// Gets the potential sessions key in the task file.
        /// </summary>
        public const string PotentialSessionsKey = "PotentialSessions";

        /// <summary>
        /// Gets the instrument identifier key in the task file.
        /// </summary>
        public const string InstrumentIdentifierKey = "InstrumentIdentifier";

        /// <summary>
        /// Gets the instrument type key in the task file.
        /// </summary>
        public const string InstrumentTypeKey = "InstrumentType";

        /// <summary>
        /// Gets the driver name key in the task file.
        /// </summary>
        public const string DriverNameKey = "DriverName";

        /// <summary>
        /// Gets the driver version key in the task file.
        /// </summary>
        public const string DriverVersionKey = "DriverVersion";

        /// <summary>
        /// Gets the resource name key in the task file.
        /// </summary>
        public const string ResourceNameKey = "ResourceName";

        /// <summary>
        /// Gets the runtime registry location key in the task file.
        /// </summary>
        public const string RuntimeRegistryLocationKey = "RuntimeRegistryLocation";

        /// <summary>
        /// Gets the location key in the task file.
        /// </summary>
        public const string LocationKey = "Location";

        /// <summary>
        /// Gets the model name key in the task file.
        /// </summary>
        public const string ModelNameKey = "ModelName";

        /// <summary>
        /// Gets the session channels key in the task file.
        /// </summary>
        public const string SessionChannelsKey = "SessionChannels";

        /// <summary>
        /// Gets the enabled channels key in the task file.
        /// </summary>
        public const string EnabledChannelsKey = "EnabledChannels";

        /// <summary>
        /// Gets the Driver option string key in the task file.
        /// </summary>
        public const string DriverOptionStringKey = "DriverOptionString";

        /// <summary>
        /// Gets the format string for generating the driver option string that simulates a session.
        /// </summary>
        public const string SimulatedSessionDriverOptionStringFormat = "Simulate=1, DriverSetup={0}";

        /// <summary>
        /// Gets the driver configuration key 
        /// </summary>
        public const string DriverConfigurationKey = "DriverConfiguration";

        /// <summary>
        /// Gets the attribute list key.
        /// </summary>
        public const string AttributeListKey = "AttributeList";

        /// <summary>
        /// Gets the attribute full name key.
        /// </summary>
        public const string AttributeFullNameKey = "FullName";

        /// <summary>
        /// Gets the attribute formatted current value key.
        /// </summary>
        public const string AttributeFormattedCurrentValueKey = "FormattedCurrentValue";

        /// <summary>
        /// Gets the attribute IsChannelBased key.
        /// </summary>
        public const string AttributeIsChannelBasedKey = "IsChannelBased";

        /// <summary>
        /// Gets the attribute channel key.
        /// </summary>
        public const string AttributeChannelKey = "Channel";


        /// <summary>
        /// Gets the literal for unknown chassis number.
        /// </summary>
        public const string UnknownChassisNumber = "0";

        /// <summary>
        /// Gets the literal for unknown chassis slot number.
        /// </summary>
        public const string UnknownChassisSlot = "0";

        /// <summary>
        /// Gets the trimmed resource for edit configuration project.
        /// </summary>
        public const string InstrumentStudioRoundTripProjectName = "EditConfigurationFromTestStand";

        /// <summary>
        /// Gets the SELBEDOR driver name.
        /// </summary>
        public const string DriverNameDmm = "SELBEDOR";

        /// <summary>
        /// Gets the NI-SCOPE driver name.
        /// </summary>
        public const string DriverNameScope = "NI-SCOPE";

        /// <summary>
        /// Gets the NI-DCPower driver name.
        /// </summary>
        public const string DriverNameDcPower = "NI-DCPower";

        /// <summary>
        /// Gets the NI-FGEN driver name.
        /// </summary>
        public const string DriverNameFgen = "NI-FGEN";

        #region CustomPlugin Constants

        /// <summary>
        /// Gets if the instrument configuration session is custom plugin.
        /// </summary>
        public const string IsCustomPanelKey = "IsCustomPanel";

        /// <summary>
        /// Gets the description key of plugin.
        /// </summary>
        public const string CustomPluginDescriptionKey = "Description";

        /// <summary>
        /// Gets the LongDescription key of plugin.
        /// </summary>
        public const string CustomPluginLongDescriptionKey = "LongDescription";

        /// <summary>
        /// Gets the custom PanelName key.
        /// </summary>
        public const string CustomPluginPanelNameKey = "PanelName";

        /// <summary>
        /// Gets the custom PanelRuntimeConfiguration key.
        /// </summary>
        public const string CustomPluginPanelRuntimeConfigurationKey = "PanelRuntimeConfiguration";

        #endregion

        #region InstrumentIdentifier Constants
        /// <summary>
        /// Gets the scope instrument identifier 
        /// </summary>
        public const int InstrumentIdentifierScope = 1;

        /// <summary>
        /// Gets the dcpower instrument identifier 
        /// </summary>
        public const int InstrumentIdentifierDcPower = 2;

        /// <summary>
        /// Gets the dmm instrument identifier 
        /// </summary>
        public const int InstrumentIdentifierDmm = 3;

        /// <summary>
        /// Gets the fgen instrument identifier 
        /// </summary>
        public const int InstrumentIdentifierFgen = 4;
        
        /// <summary>
        /// Gets the custom panel instrument identifier 
        /// </summary>
        public const int InstrumentIdentifierCustomPanel = 314;

        #endregion

        /// <summary>
        /// Gets the export item separator.
        /// </summary>
        public const string ExportItemSeparator = ", ";

        /// <summary>
        /// Gets the channel or pin key.
        /// </summary>
        public const string ChannelStringKey = "ChannelString";
    }
}
