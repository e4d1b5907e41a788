namespace NationalInstruments.DAQmx.Internal
{
    using System;

    // The name-query filters; Module1.ToDisplayFilter maps each bit to the driver's DisplayFilter. Public: the query
    // lists (QueryList) take them, and the parameter assistant's providers pick their lists with them.

    [Flags]
    public enum VirtualChannelFilters
    {
        None = 0,
        AI = 1,
        AO = 2,
        DI = 4,
        DO = 8,
        CI = 16,
        CO = 32
    }

    /// <summary>
    /// The public PhysicalChannelTypes and PhysicalChannelAccess are cast to this enum, so their bits are these.
    /// </summary>
    [Flags]
    public enum PhysicalChannelFilters
    {
        None = 0,
        AI = 1,
        AO = 2,
        DILine = 4,
        DIPort = 8,
        DOLine = 16,
        DOPort = 32,
        CI = 64,
        CO = 128,
        Switch = 256,
        ExtCommon = 8192,
        IntCommon = 16384,
        IntBizarre = 32768,
        All = AI | AO | DILine | DIPort | DOLine | DOPort | CI | CO | Switch | ExtCommon | IntCommon | IntBizarre
    }

    /// <summary>
    /// The public TerminalTypes is cast to this enum, so their bits are these.
    /// </summary>
    [Flags]
    public enum TerminalFilters
    {
        None = 0,
        Basic = 1,
        Advanced = 2,
        Private = 4
    }

    /// <summary>
    /// The filters of a trigger query list; the driver's name query lists no triggers, so none narrows it.
    /// </summary>
    [Flags]
    public enum TriggerFilters
    {
        None = 0
    }

    [Flags]
    public enum SwitchFilters
    {
        None = 0,
        Channel = 1,
        Relay = 2,
        Topology = 4
    }
}
