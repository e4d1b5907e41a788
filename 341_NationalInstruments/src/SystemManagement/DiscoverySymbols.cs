using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Container class for symbols related to discovery.
    /// </summary>
    [StableApi]
    [ExportSymbols(DiscoveryNamespaceSchema.XmlNamespaceString)]
    public sealed class DiscoverySymbols : SymbolsExport
    {
        /// <summary>
        /// Every symbol below is registered under this one namespace, and its local name carries a
        /// "Process." prefix, so the namespace and local name together form the key used to store
        /// and serialize the value. Renaming a symbol's string or moving it to another namespace
        /// means values that were already saved under the old name are no longer found when read
        /// back. Symbols built with _unknownConfigurationPaneName as their default show the
        /// localized not-available text until discovery sets a real value. Callers therefore cannot
        /// use an empty string to tell that a value is missing. Symbols marked AsNonPersistent are
        /// rebuilt from discovery each session and are never written out, so code that reads them
        /// straight after a load sees only their defaults. Symbols that have no default at all,
        /// such as the calibration dates, should be read with TryGetValue rather than GetValue.
        /// </summary>
        private static readonly XNamespace _xmlNamespace = DiscoveryNamespaceSchema.XmlNamespace;

        /// <summary>
        /// The value used as the display value when information about the system controller or device is not available.
        /// </summary>
        private static readonly string _unknownConfigurationPaneName = Restricted.SystemDesigner.Resources.LocalizedStrings.SystemDiagramCommands_NotAvailable;

        /// <summary>
        /// Holds the <see cref="DiscoveryAddress"/> instance to identify and connect to the discovery item.
        /// </summary>
        public static readonly DynamicPropertySymbol<DiscoveryAddress> DiscoveryAddress = DynamicPropertySymbol
            .CreateBuilder<DiscoveryAddress>("Process.DiscoveryAddress", _xmlNamespace)
            .WithSerializer(SystemManagement.DiscoveryAddress.Serializer)
            .AsNonCopyable()
            .ToSymbol();

        /// <summary>
        /// Holds the name of the configuration pane. This corresponds to DeviceDisplayName in <see cref="IdentificationData"/>.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> HardwareAlias = DynamicPropertySymbol
            .CreateBuilder<string>("Process.HardwareAlias", _xmlNamespace)
            .WithDefaultValue(_unknownConfigurationPaneName)
            .WithSerializer(PropertySerializers.StringSerializer)
            .WithAliasNameSynchronizationSupport()
            .ToSymbol();

        /// <summary>
        /// Holds a boolean that indicates whether the <see cref="HardwareAlias"/> is read only or not.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> IsHardwareAliasReadOnly = DynamicPropertySymbol
            .CreateBuilder<bool>("Process.IsHardwareAliasReadOnly", _xmlNamespace)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// Holds the serial number of the device. This corresponds to DeviceSerialNumber in <see cref="IdentificationData"/>.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> SerialNumber = DynamicPropertySymbol
            .CreateBuilder<string>("Process.SerialNumber", _xmlNamespace)
            .WithDefaultValue(_unknownConfigurationPaneName)
            .WithSerializer(PropertySerializers.StringSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Holds the name of the vendor for the device. This corresponds to VendorName in <see cref="IdentificationData"/>.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> VendorName = DynamicPropertySymbol
            .CreateBuilder<string>("Process.VendorName", _xmlNamespace)
            .WithDefaultValue(_unknownConfigurationPaneName)
            .WithSerializer(PropertySerializers.StringSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Holds the version of the driver that is installed on the device. This corresponds to DriverVersion in <see cref="IdentificationData"/>.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> FirmwareVersion = DynamicPropertySymbol
            .CreateBuilder<string>("Process.FirmwareVersion", _xmlNamespace)
            .WithDefaultValue(_unknownConfigurationPaneName)
            .WithSerializer(PropertySerializers.StringSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Holds the assembly part number of the virtual device.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> AssemblyPartNumber = DynamicPropertySymbol
            .CreateBuilder<string>("Process.AssemblyPartNumber", _xmlNamespace)
            .WithDefaultValue(_unknownConfigurationPaneName)
            .WithSerializer(PropertySerializers.StringSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Holds the revision of the virtual device.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> HardwareRevision = DynamicPropertySymbol
            .CreateBuilder<string>("Process.HardwareRevision", _xmlNamespace)
            .WithDefaultValue(_unknownConfigurationPaneName)
            .WithSerializer(PropertySerializers.StringSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Holds a value that indicates whether a device supports device resets and what kind. Corresponds to SupportedResetModes in <see cref="CapabilityData"/>.
        /// </summary>
        /// <remarks>The value is a bit mask of <see cref="SupportedResetModes"/>. Non-zero implies reset is supported.</remarks>
        public static readonly DynamicPropertySymbol<int> SupportedResetModes = DynamicPropertySymbol
            .CreateBuilder<int>("Process.SupportedResetModes", _xmlNamespace)
            .WithDefaultValue(0)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// Holds a value that indicates whether a device supports self-test and what kind.
        /// </summary>
        /// <remarks>The value is a bit mask of supported self-test modes. Non-zero implies that self-test is supported.</remarks>
        public static readonly DynamicPropertySymbol<int> SupportedSelfTestModes = DynamicPropertySymbol
            .CreateBuilder<int>("Process.SupportedSelfTestModes", _xmlNamespace)
            .WithDefaultValue(0)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// Holds whether or not the device is simulated. Corresponds to IsSimulated in <see cref="IdentificationData"/>.
        /// </summary>
        /// <remarks>
        /// This will never be <code>true</code> for serial or TCP/IP devices.
        /// </remarks>
        public static readonly DynamicPropertySymbol<bool> IsSimulated = DynamicPropertySymbol
            .CreateBuilder<bool>("Process.IsSimulated", _xmlNamespace)
            .WithDefaultValue(false)
            .WithSerializer(PropertySerializers.BooleanSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Holds whether RIO hardware has been used with software with which it has not been validated.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> HardwareNotGenuine = DynamicPropertySymbol
            .CreateBuilder<bool>("Process.HardwareNotGenuine", _xmlNamespace)
            .WithDefaultValue(false)
            .AsNonPersistent()
            .WithSynchronization()
            .ToSymbol();

        /// <summary>
        /// Holds whether driver software was not installed properly on the host machine.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> DriverNotInstalled = DynamicPropertySymbol
            .CreateBuilder<bool>("Process.DriverNotInstalled", _xmlNamespace)
            .WithDefaultValue(false)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// Indicates whether the session should supporting deleting items from discovery. This is not supported for serial, indirect, and nonpersistent.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> SupportsItemDelete = DynamicPropertySymbol
            .CreateBuilder<bool>("Process.SupportsItemDelete", _xmlNamespace)
            .WithDefaultValue(false)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// Indicates whether the content is a system controller. Not all discovery items have this information available.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> IsSystemController = DynamicPropertySymbol
            .CreateBuilder<bool>("Process.IsSystemController", _xmlNamespace)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Corresponds to UserComment in <see cref="ConfigurationData"/>.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> SystemUserComment = DynamicPropertySymbol
            .CreateBuilder<string>("Process.SystemUserComment", _xmlNamespace)
            .WithDefaultValue(string.Empty)
            .WithSerializer(PropertySerializers.StringSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// The symbol to hold the device network name.  Corresponds to <see cref="NetworkData.FullDnsName"/>.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> FullDnsName = DynamicPropertySymbol
            .CreateBuilder<string>("Process.FullDnsName", _xmlNamespace)
            .WithDefaultValue(_unknownConfigurationPaneName)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// Holds the last poll of the operational state for the device.
        /// </summary>
        /// <remarks>
        /// This is synchronized so that it propagates to the client model view.
        /// </remarks>
        public static readonly DynamicPropertySymbol<OperationalState> OperationalState = DynamicPropertySymbol
            .CreateBuilder<OperationalState>("Process.OperationalState", _xmlNamespace)
            .WithDefaultValue(SystemManagement.OperationalState.Normal)
            .AsNonPersistent()
            .WithSynchronization()
            .ToSymbol();

        /// <summary>
        /// Holds the reason for a change in the operational state of a device.
        /// </summary>
        /// <remarks>
        /// This is synchronized so that it propagates to the client model view.
        /// </remarks>
        public static readonly DynamicPropertySymbol<MessageDescriptor> OperationalStateMessageDescriptor = DynamicPropertySymbol
            .CreateBuilder<MessageDescriptor>("Process.OperationalStateMessageDescriptor", _xmlNamespace)
            .AsNonSemantic()
            .AsNonPersistent()
            .WithSynchronization()
            .ToSymbol();

        /// <summary>
        /// Holds whether a device supports self-cal. Corresponds to SupportsAutoCalibrateOperation in <see cref="CapabilityData"/>.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> SupportsSelfCalibration = DynamicPropertySymbol
            .CreateBuilder<bool>("Process.SupportsSelfCalibration", _xmlNamespace)
            .WithDefaultValue(false)
            .WithSerializer(PropertySerializers.BooleanSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Holds whether a device supports external calibration. Corresponds to SupportsExternalCalibration in <see cref="CapabilityData"/>.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> SupportsExternalCalibration = DynamicPropertySymbol
            .CreateBuilder<bool>("Process.SupportsExternalCalibration", _xmlNamespace)
            .WithDefaultValue(false)
            .WithSerializer(PropertySerializers.BooleanSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Holds the date of the device's most recent self-cal. Corresponds to LastSelfCalibrationDate in <see cref="CapabilityData"/>.
        /// </summary>
        [Obsolete("2022-07-25: SelfCalibrationDate is obsolete. Please use SelfCalibrationData.", error: false)]
        public static readonly DynamicPropertySymbol<DateTime> SelfCalibrationDate = DynamicPropertySymbol
            .CreateBuilder<DateTime>("Process.SelfCalibrationDate", _xmlNamespace)
            .WithSerializer(CalibrationDateTimeSerializer.DateTimeSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Holds the average temperature recorded during a device's self-cal. Corresponds to LastSelfCalibrationTemperature in <see cref="CapabilityData"/>.
        /// </summary>
        [Obsolete("2022-07-25: SelfCalibrationTemperature is obsolete. Please use SelfCalibrationData", error: false)]
        public static readonly DynamicPropertySymbol<double> SelfCalibrationTemperature = DynamicPropertySymbol
            .CreateBuilder<double>("Process.SelfCalibrationTemperature", _xmlNamespace)
            .WithSerializer(PropertySerializers.DoubleSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Holds the self calibration data for a device.
        /// </summary>
        /// <remarks>
        /// This symbol is only applicable for the cRIO-904x_4 or cRIO-905x_2.
        /// Its value corresponds to LastSelfCalibrationDate and LastSelfCalibrationTemperature in <see cref="CapabilityData" />.
        /// </remarks>
        public static readonly DynamicPropertySymbol<IReadOnlyList<CalibrationData>> SelfCalibrationData = DynamicPropertySymbol
            .CreateBuilder<IReadOnlyList<CalibrationData>>("Process.SelfCalibrationData", _xmlNamespace)
            .WithEqualityComparer(ListEqualityComparer<CalibrationData>.Default)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// Holds the date of the device's most recent external calibration. Corresponds to LastExternalCalibrationDate in <see cref="CapabilityData"/>.
        /// </summary>
        public static readonly DynamicPropertySymbol<DateTime> ExternalCalibrationDate = DynamicPropertySymbol
            .CreateBuilder<DateTime>("Process.ExternalCalibrationDate", _xmlNamespace)
            .WithSerializer(CalibrationDateTimeSerializer.DateTimeSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Holds the due date by when a device must have an external calibration.
        /// </summary>
        /// <remarks>
        /// Not all devices provide a due date, in which case no symbol value is available. This will also be missing if <see cref="ExternalCalibrationDate"/> is missing.
        /// </remarks>
        public static readonly DynamicPropertySymbol<DateTime> ExternalCalibrationDueDate = DynamicPropertySymbol
            .CreateBuilder<DateTime>("Process.ExternalCalibrationDueDateDate", _xmlNamespace)
            .WithSerializer(CalibrationDateTimeSerializer.DateTimeSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Holds the average temperature recorded during a device's external cal. Corresponds to LastExternalCalibrationTemperature in <see cref="CapabilityData"/>.
        /// </summary>
        public static readonly DynamicPropertySymbol<double> ExternalCalibrationTemperature = DynamicPropertySymbol
            .CreateBuilder<double>("Process.ExternalCalibrationTemperature", _xmlNamespace)
            .WithSerializer(PropertySerializers.DoubleSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Allows the Connect command to use an IP Address. Not all discovery items have IP Address information available.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> ConnectionHostname = DynamicPropertySymbol
            .CreateBuilder<string>("Process.ConnectionHostname", _xmlNamespace)
            .WithDefaultValue(_unknownConfigurationPaneName)
            .WithEqualityComparer(StringComparer.OrdinalIgnoreCase)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// Holds the IPV4 addresses of the named resource associated with the discovery item.
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<IPAddress>> ConnectionIPAddress = DynamicPropertySymbol
            .CreateBuilder<IReadOnlyList<IPAddress>>("Process.ConnectionIPAddress", _xmlNamespace)
            .WithDefaultValue(Array.Empty<IPAddress>())
            .WithEqualityComparer(ListEqualityComparer<IPAddress>.Default)
            .AsNonSemantic()
            .AsNonPersistent()
            .AsTransientForDeployment()
            .ToSymbol();

        /// <summary>
        /// Holds a boolean value for whether the device supports export for diagnostic purposes.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> SupportsExport = DynamicPropertySymbol
            .CreateBuilder<bool>("Process.SupportsExport", _xmlNamespace)
            .WithDefaultValue(false)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// Holds a boolean value for whether the device supports firmware updates.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> SupportsFirmwareUpdate = DynamicPropertySymbol
            .CreateBuilder<bool>("Process.SupportsFirmwareUpdate", _xmlNamespace)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// Holds the currently selected firmware update mode.
        /// </summary>
        public static readonly DynamicPropertySymbol<FirmwareUpdateModes> FirmwareUpdateMode = DynamicPropertySymbol
            .CreateBuilder<FirmwareUpdateModes>("Process.FirmwareUpdateMode", _xmlNamespace)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// Holds the firmware update modes the device supports.
        /// </summary>
        public static readonly DynamicPropertySymbol<FirmwareUpdateModes> SupportedFirmwareUpdateModes = DynamicPropertySymbol
            .CreateBuilder<FirmwareUpdateModes>("Process.SupportedFirmwareUpdateModes", _xmlNamespace)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// Holds the search pattern for the firmware update file.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> FirmwareFilePattern = DynamicPropertySymbol
            .CreateBuilder<string>("Process.FirmwareFilePattern", _xmlNamespace)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// Holds the device category.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> FirmwareDeviceCategory = DynamicPropertySymbol
            .CreateBuilder<string>("Process.FirmwareDeviceCategory", _xmlNamespace)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// Holds the list of available firmware versions for the device category.
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<string>> AvailableFirmwareVersions = DynamicPropertySymbol
            .CreateBuilder<IReadOnlyList<string>>("Process.AvailableFirmwareVersions", _xmlNamespace)
            .WithEqualityComparer(ListEqualityComparer<string>.Default)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// Holds the status of the most recent firmware update of the device.
        /// </summary>
        public static readonly DynamicPropertySymbol<FirmwareDeploymentResult> FirmwareStatus = DynamicPropertySymbol
            .CreateBuilder<FirmwareDeploymentResult>("Process.FirmwareStatus", _xmlNamespace)
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// Holds a readiness status of the device based on the host machine environment.
        /// </summary>
        /// <remarks>
        /// When a device is not ready it is for a reason that user can reasonably expect to resolve themselves, such if the host IP changes due to a VPN connection being established.
        /// </remarks>
        public static readonly DynamicPropertySymbol<bool> IsReadyForUse = DynamicPropertySymbol
            .CreateBuilder<bool>("Process.IsReadyForUse", _xmlNamespace)
            .WithDefaultValue(true)
            .AsNonPersistent()
            .WithObserver(new InstalledSoftwarePackagesSymbolObserver())
            .ToSymbol();

        /// <summary>
        /// Holds whether to support route commands (Map to Device, Add/Remove Route) on the device.
        /// </summary>
        /// <remarks>
        /// Currently this is only true for devices with SupportedCommunication.Network is true.
        /// </remarks>
        public static readonly DynamicPropertySymbol<bool> SupportsDeviceRoutes = DynamicPropertySymbol
            .CreateBuilder<bool>("Process.SupportsDeviceRoutes", _xmlNamespace)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// Holds the serial port binding for devices that support <see cref="SupportedMethods.Serial"/>.
        /// </summary>
        /// <remarks>
        /// This is used to support conversion facility and module upgrades. This value is not used in production.
        /// </remarks>
        /// <seealso cref="IDiscoveryProvider.MatchSerialBindingToAssociatedResource"/>
        /// <seealso cref="SystemControllerSymbols.MatchSerialPortOnSoftwareUpdate"/>
        public static readonly DynamicPropertySymbol<string> SerialPortBinding = DynamicPropertySymbol
            .CreateBuilder<string>("Process.SerialPortBinding", _xmlNamespace)
            .AsNonPersistent()
            .ToSymbol();
    }
}
