using System;

namespace NationalInstruments.Internal
{
    internal class MStudioAssemblyInfo
    {
        internal static readonly System.DateTime StartDate = new System.DateTime(2012, 7, 1);
        internal static readonly System.DateTime ExpireDate = new System.DateTime(2013, 5, 1);
        public const string Version = "13.0.40.167";

        public static bool IsBetaExpired()
        {
            System.DateTime date = System.DateTime.Now;

            return (date >= ExpireDate || date < StartDate);
        }
    }
}

namespace NationalInstruments.VisaNS
{
    [System.Flags]
    public enum AccessModes
    {
        NoLock = 0,
        ExclusiveLock = 1,
        SharedLock = 2,
        LoadConfig = 4
    }
    public enum AccessPrivilege : short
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
    public enum AddressState : short
    {
        Unaddressed = 0,
        Talker = 1,
        Listener = 2
    }
    public enum AtnMode : short
    {
        Deassert = 0,
        Assert = 1,
        DeassertHandshake = 2,
        AssertImmediate = 3,
    }
    [System.Flags]
    public enum BufferTypes : short
    {
        InBuffer = 0x10,
        OutBuffer = 0x20
    }
    public enum ByteOrder
    {
        BigEndian = 0,
        LittleEndian = 1
    }
    public enum DataWidth : short
    {
        D08 = 1,
        D16 = 2,
        D32 = 4,
    }
    public enum EventMechanism : short
    {
        Queue = 1,
        Handler = 2
    }
    public delegate void GpibInterfaceControllerInChargeEventHandler(object sender, GpibInterfaceControllerInChargeEventArgs e);
    public enum FastDataChannelMode : short
    {
        Normal = 1,
        Stream = 2
    }
    [System.Flags]
    public enum FlowControlTypes : short
    {
        None = 0,
        XOnXOff = 1,
        RtsCts = 2,
        DtrDsr = 4
    }
    public delegate void GpibInterfaceEventHandler(object sender, GpibInterfaceEventArgs e);
    public enum GpibInterfaceEventType
    {
        Trigger = -1073799158,
        Custom = -1,
        ServiceRequest = 1073684491,
        Clear = 1073684493,
        ControllerInCharge = 1073684498,
        Talk = 1073684499,
        Listen = 1073684500,
        AllEnabledEvents = 1073709055
    }
    public delegate void GpibInterfaceTriggerEventHandler(object sender, GpibInterfaceTriggerEventArgs e);
    public enum HardwareInterfaceType : short
    {
        Gpib = 1,
        Vxi = 2,
        GpibVxi = 3,
        Serial = 4,
        Pxi = 5,
        Tcpip = 6,
        Usb = 7,
        Firewire = 9
    }
    public interface IMessageBasedSession : System.IServiceProvider
    {
        bool ReadToFileAppends { get; set; }
        int DefaultBufferSize { get; set; }
        IOProtocol IOProtocol { get; set; }
        bool SendEndEnabled { get; set; }
        byte TerminationCharacter { get; set; }
        bool TerminationCharacterEnabled { get; set; }
        void Clear();
        StatusByteFlags ReadStatusByte();
        System.IAsyncResult BeginRead(int count);
        System.IAsyncResult BeginRead(int count, System.AsyncCallback callback, object state);
        string EndReadString(System.IAsyncResult asyncResult);
        byte[] EndReadByteArray(System.IAsyncResult asyncResult);
        void Terminate();
        void Terminate(System.IAsyncResult asyncResult);
        System.IAsyncResult BeginWrite(string buffer);
        System.IAsyncResult BeginWrite(string buffer, System.AsyncCallback callback, object state);
        System.IAsyncResult BeginWrite(byte[] buffer, int offset, int count);
        System.IAsyncResult BeginWrite(byte[] buffer, int offset, int count, System.AsyncCallback callback, object state);
        void EndWrite(System.IAsyncResult asyncResult);
        void AssertTrigger();
        string ReadString();
        string ReadString(int countToRead);
        byte[] ReadByteArray();
        byte[] ReadByteArray(int countToRead);
        void ReadToFile(string fileName);
        void ReadToFile(string fileName, int countToRead);
        void Write(string data);
        void Write(byte[] data);
        void WriteFromFile(string fileName);
        void WriteFromFile(string fileName, int countToWrite);
        string Query(string dataToWrite);
        string Query(string dataToWrite, int countToRead);
        byte[] Query(byte[] dataToWrite);
        byte[] Query(byte[] dataToWrite, int countToRead);
        void EnableEvent(MessageBasedSessionEventType eventToEnable, EventMechanism mechanism);
        void DisableEvent(MessageBasedSessionEventType eventToDisable, EventMechanism mechanism);
        void DiscardEvent(MessageBasedSessionEventType eventToDiscard);
        MessageBasedSessionEventArgs WaitOnEvent(MessageBasedSessionEventType eventToWaitOn);
        MessageBasedSessionEventArgs WaitOnEvent(MessageBasedSessionEventType eventToWaitOn, int timeout);
        event MessageBasedSessionEventHandler ServiceRequest;
    }
    public enum IOProtocol : short
    {
        Normal = 1,
        Fdc = 2,
        HS488 = 3,
        Protocol4882 = 4,
        UsbTmcVendor = 5
    }
    public interface IRegisterBasedSession
    {
        int DestinationIncrement { get; set; }
        int SourceIncrement { get; set; }
        bool AllowDma { get; set; }
        byte In8(AddressSpace addressSpace, int offset);
        byte In8(AddressSpace addressSpace, long offset);
        short In16(AddressSpace addressSpace, int offset);
        short In16(AddressSpace addressSpace, long offset);
        int In32(AddressSpace addressSpace, int offset);
        int In32(AddressSpace addressSpace, long offset);
        long In64(AddressSpace addressSpace, int offset);
        long In64(AddressSpace addressSpace, long offset);
        byte[] MoveIn8(AddressSpace addressSpace, int offset, int length);
        byte[] MoveIn8(AddressSpace addressSpace, long offset, int length);
        short[] MoveIn16(AddressSpace addressSpace, int offset, int length);
        short[] MoveIn16(AddressSpace addressSpace, long offset, int length);
        int[] MoveIn32(AddressSpace addressSpace, int offset, int length);
        int[] MoveIn32(AddressSpace addressSpace, long offset, int length);
        long[] MoveIn64(AddressSpace addressSpace, int offset, int length);
        long[] MoveIn64(AddressSpace addressSpace, long offset, int length);
        void MoveOut8(AddressSpace addressSpace, int offset, int length, byte[] dataToMove);
        void MoveOut8(AddressSpace addressSpace, long offset, int length, byte[] dataToMove);
        void MoveOut16(AddressSpace addressSpace, int offset, int length, short[] dataToMove);
        void MoveOut16(AddressSpace addressSpace, long offset, int length, short[] dataToMove);
        void MoveOut32(AddressSpace addressSpace, int offset, int length, int[] dataToMove);
        void MoveOut32(AddressSpace addressSpace, long offset, int length, int[] dataToMove);
        void MoveOut64(AddressSpace addressSpace, int offset, int length, long[] dataToMove);
        void MoveOut64(AddressSpace addressSpace, long offset, int length, long[] dataToMove);
        void Out8(AddressSpace addressSpace, int offset, byte data);
        void Out8(AddressSpace addressSpace, long offset, byte data);
        void Out16(AddressSpace addressSpace, int offset, short data);
        void Out16(AddressSpace addressSpace, long offset, short data);
        void Out32(AddressSpace addressSpace, int offset, int data);
        void Out32(AddressSpace addressSpace, long offset, int data);
        void Out64(AddressSpace addressSpace, int offset, long data);
        void Out64(AddressSpace addressSpace, long offset, long data);
    }
    public enum LineState : short
    {
        Unknown = -1,
        Unasserted = 0,
        Asserted = 1
    }
    public delegate void MessageBasedSessionEventHandler(object sender, MessageBasedSessionEventArgs e);
    public enum MessageBasedSessionEventType
    {
        Custom = -1,
        ServiceRequest = 1073684491,
        AllEnabledEvents = 1073709055
    }
    public enum Parity : short
    {
        None = 0,
        Odd = 1,
        Even = 2,
        Mark = 3,
        Space = 4
    }
    public enum PxiBarMemoryType : short
    {
        None = 0,
        Memory = 1,
        IO = 2,
        Configuration = 3
    }
    public delegate void PxiSessionEventHandler(object sender, PxiSessionEventArgs e);
    public enum PxiSessionEventType
    {
        Custom = -1,
        PxiInterrupt = 1073684514,
        AllEnabledEvents = 1073709055
    }
    public enum RenMode : short
    {
        Deassert = 0,
        Assert = 1,
        DeassertAfterGtl = 2,
        AssertAndAddress = 3,
        AssertLlo = 4,
        AssertAddressLlo = 5,
        AddressAndGtl = 6
    }
    public delegate void SerialSessionEventHandler(object sender, SerialSessionEventArgs e);
    public enum SerialSessionEventType
    {
        Custom = -1,
        Break = 1073684515,
        TerminationCharacterReceived = 1073684516,
        ClearToSend = 1073684521,
        DataSetReady = 1073684522,
        DataCarrierDetect = 1073684524,
        RingIndicator = 1073684526,
        AnyCharacterReceived = 1073684533,
        AllEnabledEvents = 1073709055
    }
    public enum SerialTerminationMethod : short
    {
        None = 0,
        LastBit = 1,
        TerminationCharacter = 2,
        Break = 3
    }
    [System.Flags]
    public enum StatusByteFlags : short
    {
        RequestingService = 64,
        EventStatusRegister = 32,
        MessageAvailable = 16
    }
    public enum StopBitType : short
    {
        One = 10,
        OneAndOneHalf = 15,
        Two = 20
    }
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
        PanelOut = 28,
    }
    [System.Flags]
    public enum TriggerLineFlags 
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
        PanelOut = 268435456,
    }
    public enum TriggerProtocol : short
    {
        Default = 0,
        On = 1,
        Off = 2,
        Sync = 5
    }
    public enum UsbPipeState : short
    {
        Unknown = -1,
        Ready = 0,
        Stalled = 1
    }
    public delegate void UsbRawEventHandler(object sender, UsbRawEventArgs e);
    public enum UsbRawEventType
    {
        Custom = -1,
        UsbInterrupt = 1073684535,
        AllEnabledEvents = 1073709055
    }
    public delegate void UsbRawInterruptEventHandler(object sender, UsbRawInterruptEventArgs e);
    public delegate void UsbSessionEventHandler(object sender, UsbSessionEventArgs e);
    public enum UsbSessionEventType
    {
        Custom = -1,
        ServiceRequest = 1073684491,
        UsbInterrupt = 1073684535,
        AllEnabledEvents = 1073709055
    }
    public delegate void UsbSessionInterruptEventHandler(object sender, UsbSessionInterruptEventArgs e);
    public enum UsbTerminationMethod
    {
        None = 0,
        Short = 4,
        ShortOrCount = 5
    }
    public delegate void VisaEventHandler(object sender, VisaEventArgs e);
    public delegate void VxiBackplaneEventHandler(object sender, VxiBackplaneEventArgs e);
    public enum VxiBackplaneEventType
    {
        Trigger = -1073799158,
        Custom = -1,
        VxiVmeSystemFail = 1073684509,
        VxiVmeSystemReset = 1073684510,
        AllEnabledEvents = 1073709055
    }
    public delegate void VxiBackplaneTriggerEventHandler(object sender, VxiBackplaneTriggerEventArgs e);
    public enum VxiCommandMode : short
    {
        Response16Bit = 2,
        Response32Bit = 4,
        Command16Bit = 512,
        CommandResponse16Bit = 514,
        Command32Bit = 1024,
        Command32BitResponse16Bit = 1026,
        CommandResponse32Bit = 1028
    }
    public enum VxiDeviceClass : short
    {
        Memory = 0,
        Extended = 1,
        Message = 2,
        Register = 3,
        Other = 4
    }
    public enum VxiInterrupt : short
    {
        Signal = -1,
        UseAssigned = 0,
        Irq1 = 1,
        Irq2 = 2,
        Irq3 = 3,
        Irq4 = 4,
        Irq5 = 5,
        Irq6 = 6,
        Irq7 = 7
    }
    public delegate void VxiSessionEventHandler(object sender, VxiSessionEventArgs e);
    public enum VxiSessionEventType
    {
        Trigger = -1073799158,
        VxiVmeInterrupt = -1073799135,
        Custom = -1,
        ServiceRequest = 1073684491,
        SignalProcessor = 1073684512,
        AllEnabledEvents = 1073709055
    }
    public delegate void VxiSessionSignalProcessorEventHandler(object sender, VxiSessionSignalProcessorEventArgs e);
    public delegate void VxiSessionTriggerEventHandler(object sender, VxiSessionTriggerEventArgs e);
    public delegate void VxiSessionVxiVmeInterruptEventHandler(object sender, VxiSessionVxiVmeInterruptEventArgs e);
    public enum VxiUtilitySignal : short
    {
        SystemReset = 1,
        AssertSystemFailure = 2,
        DeassertSystemFailure = 3
    }
    public enum WireMode : short
    {
        Unknown = -1,
        Wire4 = 0,
        Wire2DtrEcho = 1,
        Wire2DtrControl = 2,
        Wire2Auto= 3,
        Wire232Dte= 128,
        Wire232Dce = 129,
        Wire232Auto = 130,
    }
}
