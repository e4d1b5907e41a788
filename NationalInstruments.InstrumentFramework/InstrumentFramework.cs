// Written for the tree: the instrument framework's shared types that the capability parts call and no part holds.
using System;
using System.Collections.Generic;
using System.IO;

namespace NationalInstruments.InstrumentFramework
{
    /// <summary>Names one source (a device channel) and the product it belongs to.</summary>
    public sealed class SourceIdentificationInformation
    {
        public SourceIdentificationInformation(string source, ulong productIdentifier)
        {
            Source = source;
            ProductIdentifier = productIdentifier;
        }

        /// <summary>Gets the source name, "device/channel".</summary>
        public string Source { get; }

        public ulong ProductIdentifier { get; }
    }

    /// <summary>Names a device and its product.</summary>
    public sealed class DeviceIdentificationInformation
    {
        public DeviceIdentificationInformation(string deviceName, ulong productIdentifier)
        {
            DeviceName = deviceName;
            ProductIdentifier = productIdentifier;
        }

        public string DeviceName { get; }

        public ulong ProductIdentifier { get; }
    }

    /// <summary>
    /// The kinds of driver session a plug-in keeps per source. Hardware and Simulated are the stored kinds; the others
    /// name sets of them: a debug session is a hardware session, and standalone and active sessions are either kind,
    /// as are the session a task uses by default and those it acquires, configures and triggers with.
    /// HighPriority and Exclusive are the stored kinds of a driver's own session priorities; a monitorable session is
    /// either of them. The DMM plug-in's names: a hardware (debug, debug-controller) session, a simulated (RCM,
    /// controller) session, and any (standalone) session, which is either.
    /// </summary>
    [Flags]
    public enum SessionType
    {
        Hardware = 1,
        Simulated = 2,
        Debug = Hardware,
        Standalone = Hardware | Simulated,
        Active = Hardware | Simulated,
        HighPriority = 4,
        Exclusive = 8,
        Monitorable = HighPriority | Exclusive,
        Default = Active,
        Acquisition = Active,
        ConfigureTriggerInternal = Active,
        Configuration = Active,
        HardwareSession = Hardware,
        DebugSession = Hardware,
        DebugController = Hardware,
        SimulatedSession = Simulated,
        RcmSession = Simulated,
        Controller = Simulated,
        AnySession = Active,
        StandAloneSession = Active,
    }

    public static class SessionTypeExtensions
    {
        /// <summary>True when the session type asks for real hardware only, not a simulated session.</summary>
        public static bool IsHardwareOnly(this SessionType sessionType)
        {
            return sessionType == SessionType.Hardware;
        }
    }

    /// <summary>Source names are "device/channel"; a bare device name addresses the whole device.</summary>
    public static class StringExtensions
    {
        public const char SourceSeparator = '/';

        public static string GetSourceNameForDeviceNameAndChannelName(this string deviceName, string channelName)
        {
            return deviceName + SourceSeparator + channelName;
        }

        public static string GetDeviceNameFromChannelSource(this string source)
        {
            int separator = source.LastIndexOf(SourceSeparator);
            return separator < 0 ? source : source.Substring(0, separator);
        }

        public static string GetChannelNameFromChannelSource(this string source)
        {
            int separator = source.LastIndexOf(SourceSeparator);
            return separator < 0 ? string.Empty : source.Substring(separator + 1);
        }
    }

    public static class FileUtilities
    {
        /// <summary>Returns the path itself when no file is there, else the first free "name (n).ext" beside it.</summary>
        public static string GetUniqueFilePath(string path)
        {
            string directory = Path.GetDirectoryName(path) ?? string.Empty;
            string name = Path.GetFileNameWithoutExtension(path);
            string extension = Path.GetExtension(path);
            string candidate = path;
            for (int index = 1; File.Exists(candidate); index++)
            {
                candidate = Path.Combine(directory, string.Format("{0} ({1}){2}", name, index, extension));
            }
            return candidate;
        }
    }

    /// <summary>Maps framework values to driver values and back, one to one.</summary>
    public interface IDriverValueConverter<TFrameworkValue, TDriverValue>
    {
        TDriverValue ConvertValueToDriver(TFrameworkValue value);

        TFrameworkValue ConvertValueFromDriver(TDriverValue value);

        bool ContainsModelValue(TFrameworkValue value);

        bool ContainsDriverValue(TDriverValue value);
    }

    public static class DriverValueConverterFactory
    {
        public static IDriverValueConverter<TFrameworkValue, TDriverValue> Create<TFrameworkValue, TDriverValue>(IDictionary<TFrameworkValue, TDriverValue> map)
        {
            return new DictionaryValueConverter<TFrameworkValue, TDriverValue>(map);
        }

        private sealed class DictionaryValueConverter<TFrameworkValue, TDriverValue> : IDriverValueConverter<TFrameworkValue, TDriverValue>
        {
            private readonly Dictionary<TFrameworkValue, TDriverValue> toDriver;
            private readonly Dictionary<TDriverValue, TFrameworkValue> fromDriver = new Dictionary<TDriverValue, TFrameworkValue>();

            public DictionaryValueConverter(IDictionary<TFrameworkValue, TDriverValue> map)
            {
                toDriver = new Dictionary<TFrameworkValue, TDriverValue>(map);
                foreach (KeyValuePair<TFrameworkValue, TDriverValue> pair in map)
                {
                    // A driver value named twice reads back as the first framework value that names it.
                    if (!fromDriver.ContainsKey(pair.Value))
                    {
                        fromDriver.Add(pair.Value, pair.Key);
                    }
                }
            }

            public TDriverValue ConvertValueToDriver(TFrameworkValue value)
            {
                TDriverValue driverValue;
                if (!toDriver.TryGetValue(value, out driverValue))
                {
                    throw new ArgumentOutOfRangeException(nameof(value), value, "The value has no driver counterpart.");
                }
                return driverValue;
            }

            public TFrameworkValue ConvertValueFromDriver(TDriverValue value)
            {
                TFrameworkValue frameworkValue;
                if (!fromDriver.TryGetValue(value, out frameworkValue))
                {
                    throw new ArgumentOutOfRangeException(nameof(value), value, "The driver value has no framework counterpart.");
                }
                return frameworkValue;
            }

            public bool ContainsModelValue(TFrameworkValue value)
            {
                return toDriver.ContainsKey(value);
            }

            public bool ContainsDriverValue(TDriverValue value)
            {
                return fromDriver.ContainsKey(value);
            }
        }
    }

    /// <summary>What a notification is about; the host picks its handling from it.</summary>
    public enum NotificationIdentifier
    {
        Unknown,
        InstrumentFramework,
        InstrumentError,
        InitializationFailure,
        InvalidatedSession,
        SequencingOperationError,
        DriverWarning,
    }

    public sealed class InstrumentNotification
    {
        public InstrumentNotification(string title, string message, NotificationIdentifier identifier)
        {
            Title = title;
            Message = message;
            Identifier = identifier;
        }

        public string Title { get; }

        public string Message { get; }

        public NotificationIdentifier Identifier { get; }
    }

    /// <summary>The notifications an instrument panel shows; the host hands it to the driver factory.</summary>
    public interface IInstrumentNotificationCollection
    {
        void Add(InstrumentNotification notification);
    }

    public static class NotificationFactory
    {
        /// <summary>Makes a warning notification for the collection it will be announced in.</summary>
        public static InstrumentNotification AnnounceFromWarning(string title, string message, IInstrumentNotificationCollection notificationCollection, NotificationIdentifier identifier)
        {
            if (notificationCollection == null)
            {
                throw new ArgumentNullException(nameof(notificationCollection));
            }
            return new InstrumentNotification(title, message, identifier);
        }
    }

    /// <summary>A driver error the plug-in hands to the host as the framework's own, with the driver's message.</summary>
    public class InstrumentFrameworkException : Exception
    {
        public InstrumentFrameworkException(string message)
            : base(message)
        {
        }
    }

    /// <summary>The text a host shows for a translated driver error.</summary>
    public interface IErrorInformation
    {
    }

    public sealed class ErrorInformation : IErrorInformation
    {
        public ErrorInformation(string title, string message, string description)
        {
            Title = title;
            Message = message;
            Description = description;
        }

        public string Title { get; }

        public string Message { get; }

        public string Description { get; }
    }

    /// <summary>Identifies the session a task opens, to tell its own sessions from others'.</summary>
    public interface ISessionParameters
    {
        TValueType GetSessionIdentifier<TValueType>();
    }

    /// <summary>Session queries a driver utility answers from the driver's open-session information.</summary>
    public interface ISessionOperations
    {
        bool IsSessionMonitorable(string sourceName);
    }

    public interface IDeviceInformation
    {
        string Name { get; }

        string ProductName { get; }

        ulong ProductIdentifier { get; }
    }

    /// <summary>The host's device list, handed to a driver factory.</summary>
    public interface IDeviceManager
    {
        IDeviceInformation GetDeviceInformation(DeviceIdentificationInformation deviceIdentificationInformation);

        IDeviceInformation GetDeviceInformation(string deviceName);

        /// <summary>The first device of the type that the predicate accepts.</summary>
        IDeviceInformation GetDeviceInformation(Func<IDeviceInformation, bool> predicate, DeviceType deviceType);

        IDeviceCapabilities GetDeviceCapabilities(DeviceIdentificationInformation deviceIdentificationInformation);

        IDeviceCapabilities GetDeviceCapabilitiesForSource(SourceIdentificationInformation sourceIdentificationInformation);

        void GetModelNamesForSource(SourceIdentificationInformation sourceIdentificationInformation, out string deviceModelName, out string accessoryModelName);
    }

    public enum DevicePresence
    {
        Present,
        NotPresent,
    }

    /// <summary>What the host knows of a device when it asks a driver factory for its capabilities.</summary>
    public interface IDeviceCreationInformation
    {
        string DeviceName { get; }

        ulong ProductIdentifier { get; }

        string ProductName { get; }

        DevicePresence DevicePresence { get; }

        string SerialNumber { get; }

        IHelpSource HelpSource { get; }

        string ChassisOrParentName { get; }

        ulong ChassisNumber { get; }

        ulong ChassisOrParentSlot { get; }
    }

    /// <summary>Help the host shows for a device, such as how to connect its pins.</summary>
    public interface IHelpSource
    {
    }

    /// <summary>A device as the host lists it, with the capabilities its plug-ins gave.</summary>
    public interface IDeviceDescriptor
    {
        string DeviceName { get; }

        IDeviceCapabilities FirstDeviceCapabilities { get; }

        /// <summary>The device's sources that a soft front panel of the given type serves.</summary>
        IEnumerable<string> SourcesForSfpType(string softFrontPanelType);
    }

    public enum BusType
    {
        Pxi,
        Pci,
        Usb,
        Simulated,
        Unspecified,
    }

    public enum DeviceType
    {
        SignalGenerator,
        PXI,
        Dmm,
    }

    /// <summary>The instrument whose error is being translated; the host hands it to a translator.</summary>
    public interface IInstrumentInformation
    {
    }

    public interface IDeviceCapabilities
    {
        ulong ProductIdentifier { get; }
    }

    public interface ISourceCapabilities
    {
        string Source { get; }
    }

    /// <summary>The terminals (routable signals) of the system's devices, by their fully qualified names.</summary>
    public interface ITerminalsInformation
    {
        IReadOnlyCollection<string> GetAvailableTerminals();

        IReadOnlyCollection<string> GetTerminalsForDevices(IEnumerable<string> deviceNames);
    }

    /// <summary>The operations a task runs on its instrument; the host gets it from the driver factory.</summary>
    public interface IDriverOperations
    {
        IDeviceManager DeviceManager { get; }
    }
}
