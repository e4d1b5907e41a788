// Stand-in for the IVI Foundation's IVI.NET switch class (Ivi.Swtch): its interfaces, with the members the GaldaLor
// driver implements.
using Ivi.Driver;

namespace Ivi.Swtch
{
    /// <summary>A switch session of the IVI Swtch class.</summary>
    public interface IIviSwtch : IIviDriver
    {
        IIviSwtchChannelCollection Channels { get; }

        IIviSwtchPath Path { get; }

        IIviSwtchScan Scan { get; }
    }

    /// <summary>The channels of a switch, by name.</summary>
    public interface IIviSwtchChannelCollection : IIviRepeatedCapabilityCollection<IIviSwtchChannel>
    {
    }

    /// <summary>One channel of a switch.</summary>
    public interface IIviSwtchChannel : IIviRepeatedCapabilityIdentification
    {
        IIviSwtchCharacteristics Characteristics { get; }

        bool IsConfigurationChannel { get; set; }

        bool IsSourceChannel { get; set; }
    }

    /// <summary>The electrical limits of a channel.</summary>
    public interface IIviSwtchCharacteristics
    {
        double ACCurrentCarryMax { get; }

        double ACCurrentSwitchingMax { get; }

        double ACPowerCarryMax { get; }

        double ACPowerSwitchingMax { get; }

        double ACVoltageMax { get; }

        double Bandwidth { get; }

        double DCCurrentCarryMax { get; }

        double DCCurrentSwitchingMax { get; }

        double DCPowerCarryMax { get; }

        double DCPowerSwitchingMax { get; }

        double DCVoltageMax { get; }

        double Impedance { get; }

        PrecisionTimeSpan SettlingTime { get; }

        int WireMode { get; }
    }

    /// <summary>Connects and disconnects paths between channels.</summary>
    public interface IIviSwtchPath
    {
        bool IsDebounced { get; }

        PathCapability CanConnect(string channel1, string channel2);

        void Connect(string channel1, string channel2);

        void Disconnect(string channel1, string channel2);

        void DisconnectAll();

        string[] GetPath(string channel1, string channel2);

        void SetPath(string[] pathList);

        void WaitForDebounce(PrecisionTimeSpan maximumTime);
    }

    /// <summary>Scans through a list of connections, advancing on a trigger.</summary>
    public interface IIviSwtchScan
    {
        bool Continuous { get; set; }

        PrecisionTimeSpan Delay { get; set; }

        string Input { get; set; }

        bool IsScanning { get; }

        string List { get; set; }

        ScanMode Mode { get; set; }

        int NumberOfColumns { get; }

        int NumberOfRows { get; }

        string ScannerAdvancedOutput { get; set; }

        void Abort();

        void ConfigureList(string list, ScanMode mode);

        void ConfigureTrigger(PrecisionTimeSpan scanDelay, string triggerInput, string scannerAdvancedOutput);

        void Initiate();

        void SendSoftwareTrigger();

        void WaitForScanComplete(PrecisionTimeSpan maximumTime);
    }
}
