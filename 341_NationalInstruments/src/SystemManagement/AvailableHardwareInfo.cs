using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SystemModel;
using System;
using System.Globalization;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Represents information about hardware available on the local or remote system.
    /// </summary>
    [StableApi]
    public class AvailableHardwareInfo
    {
        /// <summary>
        /// Construct a hardware info instance that has no resource and is not registered.
        /// </summary>
        public AvailableHardwareInfo(HardwareIdentifier hardwareIdentifier, string serialNumber, string displayName, string comment, string miscellaneousInformation, string networkConnectionAddress)
            : this (hardwareIdentifier, serialNumber, displayName, comment, miscellaneousInformation, networkConnectionAddress, null, RegistrationState.NotRegistered, string.Empty)
        {
        }

        /// <summary>
        /// Construct a hardware info instance from another with the given resource and registration state.
        /// </summary>
        internal AvailableHardwareInfo(AvailableHardwareInfo info, IDiscoveryResource resource, RegistrationState state, string displayNameOverride = null) : this(info.HardwareIdentifier,
                                                                                                                                        info.SerialNumber,
                                                                                                                                        displayNameOverride ?? info.DisplayName,
                                                                                                                                        info.Comment,
                                                                                                                                        info.MiscellaneousInformation,
                                                                                                                                        info.NetworkConnectionAddress,
                                                                                                                                        resource,
                                                                                                                                        state,
                                                                                                                                        info.RegisteredTo)
        {
        }

        /// <summary>
        /// Constructs an hardware info with a some hardware information.
        /// </summary>
        /// <param name="hardwareIdentifier">The hardware identifier of this hardware.</param>
        /// <param name="serialNumber">The serial number of this hardware.</param>
        /// <param name="displayName">The display name of this hardware.</param>
        /// <param name="comment">The user comment for this hardware.</param>
        /// <param name="miscellaneousInformation">Additional information about this hardware.</param>
        /// <param name="networkConnectionAddress">The network address used to connect to this hardware.</param>
        /// <param name="resource">The discovery resource represented by this info.</param>
        /// <param name="registrationState">Whether this resource is registered to this or another system or unregistered.</param>
        /// <param name="registeredTo">The system this resource is registered to, if it is a remote system.</param>
        public AvailableHardwareInfo(HardwareIdentifier hardwareIdentifier, string serialNumber, string displayName, string comment, string miscellaneousInformation, string networkConnectionAddress,
                                    IDiscoveryResource resource, RegistrationState registrationState, string registeredTo)
        {
            // A null identifier is rejected because FormatDisplayName and GetHashCode read it
            // without a null check.
            if (hardwareIdentifier == null)
            {
                throw new ArgumentNullException("hardwareIdentifier");
            }
            HardwareIdentifier = hardwareIdentifier;
            SerialNumber = serialNumber;
            DisplayName = displayName;
            Comment = comment;
            MiscellaneousInformation = miscellaneousInformation;
            NetworkConnectionAddress = networkConnectionAddress;
            Resource = resource;
            RegistrationState = registrationState;
            RegisteredTo = registeredTo;

            // A null or empty display name is replaced by one built from the identifier and serial
            // number.
            if (String.IsNullOrEmpty(DisplayName))
            {
                DisplayName = FormatDisplayName();
            }
        }

        private string FormatDisplayName()
        {
            var hasVendorName = !String.IsNullOrEmpty(HardwareIdentifier.VendorName);
            // A missing vendor name falls back to the localized unknown text, so the generated
            // name never starts with an empty part.
            var vendorName = hasVendorName ? HardwareIdentifier.VendorName : LocalizedStrings.SystemDiagramConstants_UnknownDefaultValueDisplayName;

            var hasModelName = !String.IsNullOrEmpty(HardwareIdentifier.ModelName);
            var hasProductId = HardwareIdentifier.ProductId != 0;
            var productIdString = hasProductId ? FormatBusTypeAndProductId() : LocalizedStrings.SystemDiagramConstants_UnknownDefaultValueDisplayName;

            string listSeparatorWithSpace = LocalizationHelpers.GetListSeparatorWithSpace(CultureInfo.CurrentCulture);

            // When there is no vendor, model or product id, the name is just the unknown text,
            // plus the serial number if one exists.
            var displayName = vendorName;
            if (hasVendorName || hasModelName || hasProductId)
            {
                // The model name is preferred over the product id. When neither is present but a
                // vendor is, the unknown text is appended in their place.
                displayName += hasModelName ? listSeparatorWithSpace + HardwareIdentifier.ModelName : listSeparatorWithSpace + productIdString;
            }
            if (!String.IsNullOrEmpty(SerialNumber))
            {
                displayName += listSeparatorWithSpace + SerialNumber;
            }
            return displayName;
        }

        private string FormatBusTypeAndProductId()
        {
            var returnString = GetPIDFormatString(HardwareIdentifier.BusType);
            // The product id is formatted into a pattern chosen by bus type. Bus type 1 uses the
            // PCI/PXI pattern, 2 uses the USB pattern, and any other value uses the plain pattern.
            return String.Format(CultureInfo.CurrentCulture, returnString, HardwareIdentifier.ProductId);
        }

        internal static string GetPIDFormatString(int busType)
        {
            switch (busType)
            {
                case 1:
                    return LocalizedStrings.AvailableHardwareInfo_PciPxiPID;
                case 2:
                    return LocalizedStrings.AvailableHardwareInfo_UsbPID;
                default:
                    return LocalizedStrings.AvailableHardwareInfo_PID;
            }
        }

        /// <summary>
        /// Gets the hardware identifier of the piece of hardware represented by this info.
        /// </summary>
        public HardwareIdentifier HardwareIdentifier { get; }

        /// <summary>
        /// Gets the serial number of the piece of hardware represented by this info.
        /// </summary>
        public string SerialNumber { get; }

        /// <summary>
        /// Gets the display name of the piece of hardware represented by this info.
        /// </summary>
        /// <remarks>
        /// The display name is usually a human-readable string based on the hardware
        /// identifier and serial number.
        /// </remarks>
        public string DisplayName { get; }

        /// <summary>
        /// Gets the comment associated with the piece of hardware represented by this
        /// info.
        /// </summary>
        public string Comment { get; }

        /// <summary>
        /// Gets the additional information, if any, associated with the piece of
        /// hardware represented by this info.
        /// </summary>
        public string MiscellaneousInformation { get; }

        /// <summary>
        /// Gets the network connection address of the piece of hardware represented by
        /// this info.
        /// </summary>
        public string NetworkConnectionAddress { get; }

        /// <summary>
        /// Gets the discovery resource represented by this info.
        /// </summary>
        public IDiscoveryResource Resource { get; }

        /// <summary>
        /// Gets the registration state of the hardware represented by this info.
        /// </summary>
        /// <remarks>
        /// This property always returns <see cref="RegistrationState.NotRegistered"/>
        /// for non-remote systems.
        /// </remarks>
        public virtual RegistrationState RegistrationState { get; }

        /// <summary>
        /// Gets the name of the system, if any, to which the hardware represented by
        /// this info is registered.
        /// </summary>
        /// <remarks>
        /// This property always returns an empty string for non-remote systems.
        /// </remarks>
        public virtual string RegisteredTo { get; }

        /// <inheritdoc/>
        public virtual bool Equals(AvailableHardwareInfo other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other is null)
            {
                return false;
            }

            // Resource, registration state and registered-to are left out, so infos differing only
            // in those compare equal. The hash uses only the identifier and serial number, which
            // is consistent with this.
            return Equals(HardwareIdentifier, other.HardwareIdentifier) &&
                Equals(SerialNumber, other.SerialNumber) &&
                Equals(DisplayName, other.DisplayName) &&
                Equals(Comment, other.Comment) &&
                Equals(MiscellaneousInformation, other.MiscellaneousInformation) &&
                Equals(NetworkConnectionAddress, other.NetworkConnectionAddress);
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return Equals(obj as AvailableHardwareInfo);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // A null serial number hashes as 0.
            return HashCodeHelper.CombineHashCodes(HardwareIdentifier.GetHashCode(), SerialNumber?.GetHashCode() ?? 0);
        }
    }
}
