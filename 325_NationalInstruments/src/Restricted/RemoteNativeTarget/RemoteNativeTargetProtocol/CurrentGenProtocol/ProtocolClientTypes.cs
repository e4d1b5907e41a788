/*
 * Describes the local client and its connection settings for the remote target protocol.
 * ClientProperties is an immutable bundle of version and timing values, and CreateDefault fills in
 * fixed timings around a LabVIEW version supplied by the caller. LocalDeviceInfo works out the
 * processor, operating system and UI language from the running process each time a property is
 * read, and it logs an error when the CPU or platform is not Intel on Windows. GlobalScopeIdentity
 * is the empty-name key that the message dispatcher uses to tell global channels from scoped ones.
 */
using System;

using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.RemoteNativeTarget.DataTypes;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.Resources;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    public static class ScopedChannelResolveHandlerHelper
    {
        /// <summary>
        /// It is built from QualifiedName.Empty and an empty string. ProtocolMessageDispatcher keys
        /// its global channel table with it and treats any other identity as scoped, so a scoped
        /// identity equal to it would be handled as global.
        /// </summary>
        public static readonly CompilableDefinitionName GlobalScopeIdentity = new CompilableDefinitionName(QualifiedName.Empty, string.Empty);
    }

    /// <summary>
    /// Helper structure for persisting Client Properties
    /// </summary>
    struct ClientProperties
    {
        /// <summary>
        /// All five fields are readonly and set only by the constructor, so a value never changes
        /// after creation; default(ClientProperties) leaves each one at zero.
        /// </summary>
        private readonly uint _labviewVersion;
        private readonly uint _protocolVersion;
        private readonly uint _pingIntervalMilliseconds;
        private readonly uint _pingTimeoutMilliseconds;
        private readonly uint _disconnectTimeoutMilliseconds;

        /// <summary>
        /// Fixes the ping interval at 5000 ms and the disconnect timeout at 10000 ms, takes the
        /// ping timeout from ProtocolClient.DefaultPingTimeoutMilliseconds and passes 122 as the
        /// protocol version; only the LabVIEW version varies.
        /// </summary>
        public static ClientProperties CreateDefault(uint labviewVersion)
        {
            return new ClientProperties(labviewVersion,
                    122u,
                    5000u,
                    ProtocolClient.DefaultPingTimeoutMilliseconds,
                    10000u);
        }

        /// <summary>
        /// Stores the values as given with no range check, so zero or any other uint is kept
        /// unchanged.
        /// </summary>
        public ClientProperties(uint labviewVersion, uint protocolVersion, uint pingIntervalMilliseconds, uint pingTimeoutMilliseconds, uint disconnectTimeoutMilliseconds)
        {
            _labviewVersion = labviewVersion;
            _protocolVersion = protocolVersion;
            _pingIntervalMilliseconds = pingIntervalMilliseconds;
            _pingTimeoutMilliseconds = pingTimeoutMilliseconds;
            _disconnectTimeoutMilliseconds = disconnectTimeoutMilliseconds;
        }

        public uint LvVersion { get { return _labviewVersion; } }
        public uint ProtocolVersion { get { return _protocolVersion; } }
        public uint PingIntervalMilliseconds { get { return _pingIntervalMilliseconds; } }
        public uint PingTimeoutMilliseconds { get { return _pingTimeoutMilliseconds; } }
        public uint DisconnectTimeoutMilliseconds { get { return _disconnectTimeoutMilliseconds; } }
    }

    static class LocalDeviceInfo
    {
        #region Processor

        public static TargetProcessor LocalTargetProcessor
        {
            get { return GetCurrentProcessCpuArchitecture(); }
        }

        /// <summary>
        /// The answer follows process bitness, not OS bitness. A 32-bit process on 64-bit Windows
        /// reports X86.
        /// </summary>
        private static TargetProcessor GetCurrentProcessCpuArchitecture()
        {
            AssertCpuIsIntel();

            if (Environment.Is64BitProcess)
            {
                return TargetProcessor.X64;
            }

            return TargetProcessor.X86;
        }

        private static void AssertCpuIsIntel()
        {
            // The comparison is exact and case-sensitive, so any other value is reported, and so
            // is a missing variable, which comes back as null.
            string currentCpu = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
            if (currentCpu != "AMD64" && currentCpu != "x86")
            {
                Log.ReportError(2349714787u, "We do not support non-intel CPUs at the moment.  Expected \"AMD64\"or \"x86\", but got " + currentCpu);
            }
        }

        #endregion Processor

        #region Operating System

        public static TargetOperatingSystem LocalOperatingSystem
        {
            get 
            {
                AssertOSIsCompatibleWindows();

                // This uses OS bitness, unlike LocalTargetProcessor, so a 32-bit process on 64-bit
                // Windows reports an X86 processor together with a Win64 operating system.
                if (Environment.Is64BitOperatingSystem)
                {
                    return TargetOperatingSystem.Win64;
                }

                return TargetOperatingSystem.Win32;
            }
        }

        private static void AssertOSIsCompatibleWindows()
        {
            // Win32NT passes silently. Win32Windows is logged as an internal error and then
            // treated like Win32NT, and every other platform is reported as an error.
            switch (Environment.OSVersion.Platform)
            {
                case PlatformID.Win32Windows:
                    Log.ReportErrorInternal(3940377039u, ".NET framework says we are Win 95 or Win 98, but that is not a supported OS. Assuming Win32NT.");
                    break;
                
                case PlatformID.Win32NT:
                    break;

                default:
                    Log.ReportError(1570663785u, string.Format(System.Globalization.CultureInfo.InvariantCulture, "Expected to be on a compatible Win32 platform, but detected OS is {0}", Environment.OSVersion.Platform));
                    break;
            }
        }

        #endregion Operating System

        #region Language

        public static LvLanguage LocalLanguageId
        {
            get
            {
                // Picks the closest culture among those that LocalizedStrings has resources for;
                // when no match comes back (null), English is used.
                var lvUICultureInfo = FindClosestAvailableLocalizedCulture(System.Globalization.CultureInfo.CurrentUICulture);
                return lvUICultureInfo == null ? LvLanguage.English : lvUICultureInfo.ToLvLanguage();
            }
        }

        private static System.Globalization.CultureInfo FindClosestAvailableLocalizedCulture(System.Globalization.CultureInfo culture)
        {
            var availableCultures = LocalizationHelpers.GetAvailableCultures(typeof(LocalizedStrings));
            return LocalizationHelpers.FindClosestMatchingCultureInfo(availableCultures, culture);
        }

        #endregion Language

        public static ByteOrder CalculateByteOrderForDevice(TargetProcessor cpu, TargetOperatingSystem os)
        {
            ByteOrder byteOrder = ByteOrder.LittleEndian;
            // Only PowerPc together with VxWorks is big-endian; any other combination, including
            // PowerPc on another OS, is little-endian.
            if (cpu == TargetProcessor.PowerPc && os == TargetOperatingSystem.VxWorks)
            {
                byteOrder = ByteOrder.BigEndian;
            }
            return byteOrder;
        }
    }
}
