// Stand-in for Ivi.Visa (IVI Foundation VISA.NET shared components): the enumerations that
// NationalInstruments.Visa uses. Where the library casts a native VISA value straight to the enum,
// the members carry the native codes; the others are translated by its maps.
using System;

namespace Ivi.Visa
{
    [Flags]
    public enum AccessModes
    {
        None = 0,
        ExclusiveLock = 1,
        LoadConfig = 4
    }

    public enum AddressSpace
    {
        A16,
        A24,
        A32,
        A64,
        PxiAllocation,
        PxiConfig,
        PxiBar0,
        PxiBar1,
        PxiBar2,
        PxiBar3,
        PxiBar4,
        PxiBar5
    }

    public enum AtnMode : short
    {
        Deassert = 0,
        Assert = 1,
        DeassertHandshake = 2,
        AssertImmediate = 3
    }

    public enum ByteOrder : short
    {
        BigEndian = 0,
        LittleEndian = 1
    }

    public enum DataWidth
    {
        Bits8,
        Bits16,
        Bits32,
        Bits64
    }

    public enum EventQueueStatus
    {
        Success,
        QueueEmpty,
        QueueNotEmpty
    }

    /// <summary>The native VISA event type codes.</summary>
    public enum EventType
    {
        /// <summary>
        /// This stub's event types have no Clear or Exception member, which Ivi.Visa's EventType
        /// has, so those native codes cast to this enum give unnamed values.
        /// </summary>
        Trigger = unchecked((int)0xBFFF200A),
        VxiVmeInterrupt = unchecked((int)0xBFFF2021),
        IOCompletion = 0x3FFF2009,
        ServiceRequest = 0x3FFF200B,
        SystemFailure = 0x3FFF201D,
        SystemReset = 0x3FFF201E,
        VxiSignalProcessor = 0x3FFF2020,
        PxiInterrupt = 0x3FFF2022,
        UsbInterrupt = 0x3FFF2037
    }

    /// <summary>The native VISA interface type codes.</summary>
    public enum HardwareInterfaceType : short
    {
        /// <summary>
        /// This stub has no GpibVxi member, unlike Ivi.Visa's HardwareInterfaceType, so that native
        /// interface code cast to this enum gives an unnamed value.
        /// </summary>
        Gpib = 1,
        Vxi = 2,
        Serial = 4,
        Pxi = 5,
        Tcp = 6,
        Usb = 7
    }

    [Flags]
    public enum IOBuffers
    {
        Read = 1,
        Write = 2
    }

    public enum IOProtocol
    {
        Normal,
        Fdc,
        HS488,
        Protocol4882Strs,
        UsbTmcVendor
    }

    public enum LineState : short
    {
        Unknown = -1,
        Unasserted = 0,
        Asserted = 1
    }

    public enum PxiMemoryType : short
    {
        None = 0,
        Memory = 1,
        IO = 2,
        Configuration = 3
    }

    public enum ReadStatus
    {
        Unknown,
        EndReceived,
        MaximumCountReached,
        TerminationCharacterEncountered
    }

    public enum GpibInstrumentRemoteLocalMode
    {
        RemoteLocalModeNone,
        ConnectLocalMode,
        ConnectRemoteMode,
        ConnectRemoteModeWithGoToLocal,
        ConnectRemoteWithLocalLockout,
        RemoteWithLocalLockoutAndGoToLocal
    }

    public enum GpibInterfaceRemoteLocalMode
    {
        SendEndOff,
        SendEndOn,
        GpibControl
    }

    public enum RemoteLocalMode
    {
        ConnectLocalMode,
        ConnectRemoteMode,
        LocalLockout,
        LocalLockoutWithGoToLocal
    }

    public enum ResourceLockState
    {
        NoLock,
        ExclusiveLock,
        SharedLock
    }

    public enum ResourceOpenStatus
    {
        Success,
        DeviceNotResponding,
        ConfigurationNotLoaded
    }

    [Flags]
    public enum SerialFlowControlModes : short
    {
        None = 0,
        XOnXOff = 1,
        RtsCts = 2,
        DtrDsr = 4
    }

    public enum SerialParity : short
    {
        None = 0,
        Odd = 1,
        Even = 2,
        Mark = 3,
        Space = 4
    }

    public enum SerialStopBitsMode
    {
        One,
        OneAndOneHalf,
        Two
    }

    public enum SerialTerminationMethod : short
    {
        None = 0,
        LastBit = 1,
        TerminationCharacter = 2,
        Break = 3
    }

    [Flags]
    public enum StatusByteFlags : short
    {
        MessageAvailable = 16,
        EventStatusRegister = 32,
        RequestingService = 64
    }

    /// <summary>The native VISA trigger line codes.</summary>
    public enum TriggerLine : short
    {
        All = -2,
        Software = -1,
        Ttl0 = 0,
        Ttl1 = 1,
        Ttl2 = 2,
        Ttl3 = 3,
        Ttl4 = 4,
        Ttl5 = 5,
        Ttl6 = 6,
        Ttl7 = 7,
        Ecl0 = 8,
        Ecl1 = 9,
        PanelIn = 27,
        PanelOut = 28
    }

    [Flags]
    public enum TriggerLines
    {
        Ttl0 = 1,
        Ttl1 = 2,
        Ttl2 = 4,
        Ttl3 = 8,
        Ttl4 = 16,
        Ttl5 = 32,
        Ttl6 = 64,
        Ttl7 = 128,
        Ecl0 = 256,
        Ecl1 = 512,
        PanelIn = 134217728,
        PanelOut = 268435456
    }

    public enum VxiAccessPrivilege : short
    {
        DataPrivileged = 0,
        DataNonprivileged = 1,
        ProgramPrivileged = 2,
        ProgramNonprivileged = 3,
        BlockPrivileged = 4,
        BlockNonprivileged = 5,
        D64Privileged = 6,
        D64Nonprivileged = 7
    }

    public enum VxiCommandMode
    {
        Command16,
        Command32,
        Command16Response16,
        Command32Response16,
        Command32Response32,
        Response16,
        Response32
    }

    public enum VxiDeviceClass : short
    {
        Memory = 0,
        Extended = 1,
        Message = 2,
        Register = 3,
        Other = 4
    }

    public enum VxiTriggerProtocol
    {
        Default,
        On,
        Off,
        Sync
    }

    public enum VxiUtilitySignal
    {
        SystemReset,
        AssertSystemFail,
        DeassertSystemFail
    }
}
