/*
 * Describes one network DAQ device found during discovery, carrying its GUID, MAC address,
 * hostname, property bag id, reservation flag and registration state alongside the base hardware
 * info. Instances come only from Build, because the constructor is private. Build reads each value
 * from a read-only property bag, falls back to empty strings or Guid.Empty, and returns null when
 * no hardware identifier can be read. Equality is delegated to the base class, so this class does
 * not compare its own added properties.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using System;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    internal sealed class DaqNetworkAvailableHardwareInfo : AvailableHardwareInfo, IEquatable<DaqNetworkAvailableHardwareInfo>
    {
        #region Constructor

        /// <summary>
        /// The base receives string.Empty in its fifth argument and the resolved IP address in its
        /// sixth.
        /// </summary>
        private DaqNetworkAvailableHardwareInfo(NationalInstruments.SystemModel.HardwareIdentifier hardwareIdentifier,
            string serialNumber,
            string displayName,
            string comment,
            string ipAddress,
            string macAddress,
            string tcpPrimaryHostname,
            Guid deviceGuid,
            Guid itemPropertyBagId,
            bool hardwareIsAddedButUnreserved,
            RegistrationState registrationState)
            : base(hardwareIdentifier, serialNumber, displayName, comment, string.Empty, ipAddress)
        {
            DeviceGuid = deviceGuid;
            MacAddress = macAddress;
            TcpPrimaryHostname = tcpPrimaryHostname;
            ItemPropertyBagId = itemPropertyBagId;
            HardwareIsAddedButUnreserved = hardwareIsAddedButUnreserved;
            RegistrationState = registrationState;
        }

        #endregion

        #region Public Properties

        public Guid DeviceGuid { get; }

        public string MacAddress { get; }

        public string TcpPrimaryHostname { get; }

        public Guid ItemPropertyBagId { get; }

        public bool HardwareIsAddedButUnreserved { get; }

        /// <summary>
        /// Overrides the base registration state with the value read from the bag at construction
        /// time.
        /// </summary>
        public override RegistrationState RegistrationState { get; }

        #endregion
        #region Public static Methods

        /// <summary>
        /// Builds a <see cref="AvailableHardwareInfo"/> instance based on the information contained in the specified property bag.
        /// </summary>
        /// <param name="bag">
        /// A <see cref="IReadOnlyPropertyBag"/> that contains the information for creating a <see cref="AvailableHardwareInfo"/> instance.
        /// </param>
        /// <param name="connectionAddress">
        /// (Optional) It is the Ipv4 Address of the Hardware.
        /// If not provided it will be set to <see cref="string.Empty"/>
        /// </param>
        /// <returns>
        /// A <see cref="AvailableHardwareInfo"/> instance; <see langword="null"/> if the instance cannot be created with the information contained in the
        /// specified property bag.
        /// </returns>
        public static DaqNetworkAvailableHardwareInfo Build(IReadOnlyPropertyBag bag, string connectionAddress = "")
        {
            // Rejects a null bag before any lookup is attempted.
            Verifier.VerifyArgumentIsNotNull(bag, nameof(bag));

            var hardwareIdentifier = bag.GetHardwareIdentifier();
            // Without an identifier the bag cannot describe hardware, so callers must handle a
            // null result.
            if (hardwareIdentifier == null)
            {
                return null;
            }

            var serialNumber = bag.GetPropertyOrDefault(AttributeTag.SerialNumber, string.Empty);
            var displayName = bag.GetPropertyOrDefault(AttributeTag.DriverUserAlias0, string.Empty);
            var comment = bag.GetPropertyOrDefault(AttributeTag.SystemUserComment, string.Empty);
            var deviceGuid = Guid.Empty;
            // The key is checked first because GetProperty is used directly here; the cast throws
            // InvalidCastException if the stored value is not a Guid.
            if (bag.ContainsProperty(AttributeTag.DriverUniqueID0))
            {
                deviceGuid = (Guid)bag.GetProperty(AttributeTag.DriverUniqueID0);
            }
            // The bag's IP entry wins over the argument. With neither the entry nor an argument,
            // IpAddress is the empty string.
            var ipAddress = bag.GetPropertyOrDefault(AttributeTag.TcpAddrIP0, connectionAddress);
            var macAddress = bag.GetPropertyOrDefault(AttributeTag.TcpDefaultPrimaryMAC, string.Empty);
            // The hostname is copied from the user alias, so the two are identical on every
            // instance that Build creates.
            var tcpPrimaryHostname = displayName;
            var itemPropertyBagId = HardwareManagerUtilities.GetResourceIdentifier(bag);
            var deviceIsAddedButUnreserved = DaqNetworkPropertyBagHelpers.IsAddedButNotReservedDaqNetworkDeviceBag(bag);
            var registrationState = DaqNetworkPropertyBagHelpers.GetBagRegistrationState(bag);
            return new DaqNetworkAvailableHardwareInfo(hardwareIdentifier, serialNumber, displayName, comment, ipAddress, macAddress, tcpPrimaryHostname,
                deviceGuid, itemPropertyBagId, deviceIsAddedButUnreserved, registrationState);
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Adds no comparison of its own; DeviceGuid, MacAddress and the other properties declared
        /// here are not compared by this method.
        /// </summary>
        public bool Equals(DaqNetworkAvailableHardwareInfo other)
        {
            return base.Equals(other);
        }

        #endregion
    }
}
