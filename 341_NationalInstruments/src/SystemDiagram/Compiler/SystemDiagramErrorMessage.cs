using System;
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.Compiler.Resources;

namespace NationalInstruments.SystemDiagram.Compiler
{
    /// <summary>
    /// Exported through MEF so the message system can find the localized text for every descriptor
    /// whose dictionary name matches ResourceDictionaryName.
    /// </summary>
    [Export(typeof(NationalInstruments.CommonModel.IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", ResourceDictionaryName)]
    public class SystemDiagramErrorMessage : NationalInstruments.CommonModel.IStringResourceProvider
    {
        /// <summary>
        /// This name ties each descriptor to this provider; changing it breaks the lookup of all
        /// the messages below.
        /// </summary>
        private const string ResourceDictionaryName = "SystemDiagramSourceModelErrors";

        /// <summary>
        /// The message key must match a resource name in the compiler error strings. Most
        /// descriptors pass their own field name, but some pass an explicit key that differs from
        /// the field name, so renaming one of those fields leaves its text unchanged.
        /// </summary>
        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }

        /// Identifier for resource missing target errors, arg1 is requested target name
        public static readonly MessageDescriptor ResourceMissingTarget = CreateMessageDescriptor(nameof(ResourceMissingTarget));

        /// Identifier for an error while loading source files
        public static readonly MessageDescriptor ErrorLoadingSourceFile = CreateMessageDescriptor(nameof(ErrorLoadingSourceFile));

        /// Identifier for an source file that is referenced but missing from the project item
        public static readonly MessageDescriptor SourceFileNotInProject = CreateMessageDescriptor(nameof(SourceFileNotInProject));

        /// Identifier for error indicating that the capacity of a DRAM bank has been exceeded
        public static readonly MessageDescriptor DramBankCapacityExceeded = CreateMessageDescriptor(nameof(DramBankCapacityExceeded));

        /// Identifier for error indicating that a required connector is not connected
        public static readonly MessageDescriptor RequiredConnectorNotConnected = CreateMessageDescriptor(nameof(RequiredConnectorNotConnected));

        /// Identifier for error indicating that a connected device has no connected connectors
        public static readonly MessageDescriptor NoConnectedCommunicationsConnectors = CreateMessageDescriptor(nameof(NoConnectedCommunicationsConnectors));

        /// Identifier for error indicating that the interfaces of two connected connectors are not compatible.
        public static readonly MessageDescriptor InterfacesDidNotMatch = CreateMessageDescriptor(nameof(InterfacesDidNotMatch));

        /// Identifier for error indicating that the configuration of the interface is not a valid upstream-downstream configuration.
        public static readonly MessageDescriptor InvalidCableUpstreamDownstreamConfiguration = CreateMessageDescriptor(nameof(InvalidCableUpstreamDownstreamConfiguration));

        /// Indicates that content is in an unknown mode
        public static readonly MessageDescriptor UnknownContent = CreateMessageDescriptor(nameof(UnknownContent));

        #region Operational State Errors and Warnings

        /// Identifier for a configuration warning on hardware where the configuration itself should not be changed
        public static readonly MessageDescriptor OperationalStateConfigurationWarning = CreateMessageDescriptor("OperationalState_ConfigWarning");

        /// Identifier for a degraded platform state warning on hardware
        public static readonly MessageDescriptor OperationalStateDegraded = CreateMessageDescriptor("OperationalState_Degraded");

        /// Identifier for a non recoverable error on hardware
        public static readonly MessageDescriptor OperationalStateNonRecoverableError = CreateMessageDescriptor("OperationalState_NonRecoverableError");

        /// Identifier for a predictive failure state warning on hardware
        public static readonly MessageDescriptor OperationalStatePredictiveFailure = CreateMessageDescriptor("OperationalState_PredictiveFailure");

        /// Identifier for a recoverable error from a programmatic perspective on hardware
        public static readonly MessageDescriptor OperationalStateRecoverableErrorProgrammatic = CreateMessageDescriptor("OperationalState_RecoverableErrorProgrammatic");

        /// Identifier for a recoverable error on hardware
        public static readonly MessageDescriptor OperationalStateRecoverableErrorUserAction = CreateMessageDescriptor("OperationalState_RecoverableErrorUserAction");

        /// Identifier for a unknown error on hardware
        public static readonly MessageDescriptor OperationalStateUnknownError = CreateMessageDescriptor("OperationalState_UnknownError");

        /// Identifier for a unknown warning on hardware
        public static readonly MessageDescriptor OperationalStateUnknownWarning = CreateMessageDescriptor("OperationalState_UnknownWarning");

        #endregion Operational State Errors and Warnings

        #region Driver Errors

        /// Identifier for a required driver not installed
        public static readonly MessageDescriptor DriverNotInstalledWarning = CreateMessageDescriptor("DriverNotInstalled");

        /// Identifier for a required driver below the minimum required version
        public static readonly MessageDescriptor DriverNotMinimumRequiredVersion = CreateMessageDescriptor(nameof(DriverNotMinimumRequiredVersion));

        #endregion Driver Errors

        #region Inspection Errors

        /// Identifier for a hardware product being not genuine
        public static readonly MessageDescriptor NonGenuineNIHardware = CreateMessageDescriptor(nameof(NonGenuineNIHardware));

        /// Identifier for a VISA Resource name being ambiguous to the hardware present on the system
        public static readonly MessageDescriptor HardwareMatchIsAmbiguous = CreateMessageDescriptor(nameof(HardwareMatchIsAmbiguous));

        /// Identifier for the PAL service being installed but not running
        public static readonly MessageDescriptor PalInstalledButNotRunning = CreateMessageDescriptor(nameof(PalInstalledButNotRunning));

        #endregion Inspection Errors

        #region Resource Strings Interface

        /// <summary>
        /// The message text comes from the compiler error resource file, so every key used above
        /// needs an entry there.
        /// </summary>
        ResourceManager NationalInstruments.CommonModel.IStringResourceProvider.Descriptions => SystemDiagramCompilerErrors.ResourceManager;

        /// <summary>
        /// This provider supplies no attribute titles and no attribute value translation; both
        /// members return null.
        /// </summary>
        ResourceManager NationalInstruments.CommonModel.IStringResourceProvider.AttributeTitles => null;

        Func<string, object, string> NationalInstruments.CommonModel.IStringResourceProvider.AttributeValuesTranslator => null;

        #endregion Resource Strings Interface
    }
}
