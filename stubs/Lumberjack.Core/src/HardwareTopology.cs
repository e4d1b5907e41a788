// Stand-in for the data-logging program's core (D21): the hardware topology (what the system knows of a device, module or
// chassis, the models of that hardware in the system document, and how they are shown) as the DAQmx provider (371) calls
// it, written from its calls only.
using System;
using System.Collections.Generic;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Core.HardwareTopology
{
    /// <summary>
    /// The family a piece of hardware belongs to (the values the providers name).
    /// </summary>
    public enum DeviceFamily
    {
        Unknown,
        CompactDAQ,
        Cdaq = CompactDAQ,
        CdaqChassis,
        LegacyCdaq,
        FieldDAQ,
        XSeries,
        MSeries,
        FSeries,
        R,
        SCExpress,
        Digital,
        DSA,
        AnalogOut,
        LowCostDaqUsb,
        CompactRio,
        Pxie,
        PxieDevice,
        PxiModularInstrument,
        PxieModularInstrument,
        FieldPoint
    }

    /// <summary>
    /// The bus a piece of hardware is reached through (the values the providers name).
    /// </summary>
    public enum BusType
    {
        Unknown,
        Pxi,
        Pxie,
        Usb,
        Ethernet
    }

    /// <summary>
    /// Answers a named property of a piece of hardware (the names the core asks for: "IsChassis", "IpAddresses", ...).
    /// </summary>
    public interface IHardwareInformationProvider
    {
        bool TryGetProperty(ISystemModelContent hardware, string propertyName, out object propertyValue);
    }

    /// <summary>
    /// What the system knows of one piece of hardware (a device, module or chassis): a holder the host fills.
    /// </summary>
    public class HardwareInformation
    {
        private IReadOnlyList<string> _ipAddresses = Array.Empty<string>();

        public HardwareInformation(ISystemModelContent hardware)
        {
            Hardware = hardware;
        }

        /// <summary>
        /// Information for <paramref name="hardware"/> that starts as a copy of <paramref name="other"/>.
        /// </summary>
        public HardwareInformation(ISystemModelContent hardware, HardwareInformation other)
            : this(hardware)
        {
            UserAlias = other.UserAlias;
            SerialNumber = other.SerialNumber;
            AncestorUserAlias = other.AncestorUserAlias;
            AncestorSerialNumber = other.AncestorSerialNumber;
            IsChassis = other.IsChassis;
            IsModule = other.IsModule;
            IsStandaloneUsbDevice = other.IsStandaloneUsbDevice;
            HasLegacyCounters = other.HasLegacyCounters;
            DeviceFamily = other.DeviceFamily;
            BusType = other.BusType;
            IpAddresses = other.IpAddresses;
        }

        public ISystemModelContent Hardware { get; }

        public string UserAlias { get; set; }

        public string SerialNumber { get; set; }

        public string AncestorUserAlias { get; set; }

        public string AncestorSerialNumber { get; set; }

        public bool IsChassis { get; set; }

        public bool IsModule { get; set; }

        public bool IsStandaloneUsbDevice { get; set; }

        public bool HasLegacyCounters { get; set; }

        public DeviceFamily DeviceFamily { get; set; }

        public BusType BusType { get; set; }

        public IReadOnlyList<string> IpAddresses
        {
            get { return _ipAddresses; }
            set { _ipAddresses = value ?? Array.Empty<string>(); }
        }
    }

    /// <summary>
    /// Shows a piece of hardware in the system's views.
    /// </summary>
    public interface IHardwareDisplayStrategy
    {
        string DisplayName { get; }

        string ShortDisplayName { get; }

        string DisplayDescription { get; }
    }

    /// <summary>
    /// Makes the display strategy for the hardware it supports (exported by the providers).
    /// </summary>
    public interface IHardwareDisplayStrategyProvider
    {
        string UniqueId { get; }

        bool IsSupported(HardwareInformation hardwareInformation);

        IHardwareDisplayStrategy CreateDisplayStrategy(HardwareModel hardware);
    }

    /// <summary>
    /// The display of hardware that no provider supports: no name and no description known.
    /// </summary>
    public class UnknownHardwareDisplayStrategy : IHardwareDisplayStrategy
    {
        protected UnknownHardwareDisplayStrategy()
        {
        }

        public virtual string DisplayName => string.Empty;

        public virtual string ShortDisplayName => string.Empty;

        public virtual string DisplayDescription => string.Empty;
    }

    /// <summary>
    /// An element with a group path in the system's tables: the path is cached by the element and rebuilt after
    /// <see cref="InvalidatePath"/>; the named properties change its path name.
    /// </summary>
    public interface IPathProvider
    {
        GroupPathData Path { get; }

        IReadOnlyCollection<string> PropertiesCausingPathNameChange { get; }

        void InvalidatePath();
    }

    /// <summary>
    /// The model of a piece of hardware in the system document: its names, serial number and whether it is simulated.
    /// </summary>
    public abstract class HardwareModel : UIModel, IPathProvider
    {
        public static readonly PropertySymbol DeviceNameSymbol = ExposePropertySymbol<HardwareModel>(nameof(DeviceName), string.Empty);

        public static readonly PropertySymbol DeviceLabelSymbol = ExposePropertySymbol<HardwareModel>(nameof(DeviceLabel), string.Empty);

        public static readonly PropertySymbol ProductNameSymbol = ExposePropertySymbol<HardwareModel>(nameof(ProductName), string.Empty);

        public static readonly PropertySymbol SerialNumberSymbol = ExposePropertySymbol<HardwareModel>(nameof(SerialNumber), string.Empty);

        public static readonly PropertySymbol IsSimulatedSymbol = ExposePropertySymbol<HardwareModel>(nameof(IsSimulated), false);

        public string DeviceName
        {
            get { return ImmediateValueOrDefault<string>(DeviceNameSymbol); }
            set { SetOrReplaceImmediateValue(DeviceNameSymbol, value); }
        }

        public string DeviceLabel
        {
            get { return ImmediateValueOrDefault<string>(DeviceLabelSymbol); }
            set { SetOrReplaceImmediateValue(DeviceLabelSymbol, value); }
        }

        public string ProductName
        {
            get { return ImmediateValueOrDefault<string>(ProductNameSymbol); }
            set { SetOrReplaceImmediateValue(ProductNameSymbol, value); }
        }

        public string SerialNumber
        {
            get { return ImmediateValueOrDefault<string>(SerialNumberSymbol); }
            set { SetOrReplaceImmediateValue(SerialNumberSymbol, value); }
        }

        public bool IsSimulated
        {
            get { return ImmediateValueOrDefault<bool>(IsSimulatedSymbol); }
            set { SetOrReplaceImmediateValue(IsSimulatedSymbol, value); }
        }

        public abstract GroupPathData Path { get; }

        public virtual IReadOnlyCollection<string> PropertiesCausingPathNameChange => Array.Empty<string>();

        public abstract void InvalidatePath();
    }

    /// <summary>
    /// The model of a chassis: the hardware that holds modules in its slots, reached by host name or address.
    /// </summary>
    public abstract class ChassisModel : HardwareModel
    {
        public static readonly PropertySymbol HostnameSymbol = ExposePropertySymbol<ChassisModel>(nameof(Hostname), string.Empty);

        public static readonly PropertySymbol NumberOfSlotsSymbol = ExposePropertySymbol<ChassisModel>(nameof(NumberOfSlots), 0u);

        public static readonly PropertySymbol IsLocalSystemSymbol = ExposePropertySymbol<ChassisModel>(nameof(IsLocalSystem), false);

        private IReadOnlyList<string> _ipAddresses = Array.Empty<string>();

        public string Hostname
        {
            get { return ImmediateValueOrDefault<string>(HostnameSymbol); }
            set { SetOrReplaceImmediateValue(HostnameSymbol, value); }
        }

        public uint NumberOfSlots
        {
            get { return ImmediateValueOrDefault<uint>(NumberOfSlotsSymbol); }
            set { SetOrReplaceImmediateValue(NumberOfSlotsSymbol, value); }
        }

        public bool IsLocalSystem
        {
            get { return ImmediateValueOrDefault<bool>(IsLocalSystemSymbol); }
            set { SetOrReplaceImmediateValue(IsLocalSystemSymbol, value); }
        }

        public IReadOnlyList<string> IpAddresses
        {
            get { return _ipAddresses; }
            set { _ipAddresses = value ?? Array.Empty<string>(); }
        }
    }
}
