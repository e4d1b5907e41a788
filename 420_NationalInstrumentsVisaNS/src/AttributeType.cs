/*
 * Lists the attribute identifiers that session code passes to the native attribute calls.
 * CommonImpl reads and writes several of them through the session's typed GetAttribute and
 * SetAttribute helpers, and it picks the value type per attribute: a string, Boolean or Int16.
 */
namespace NationalInstruments.VisaNS
{
    /// <summary>
    /// Identifiers of the VISA attributes read and written through viGetAttribute/viSetAttribute (the
    /// VISA specification's values). The last group are attributes of an event context.
    /// </summary>
    internal enum AttributeType
    {
        SendEndEnabled = 0x3FFF0016,
        TerminationCharacter = 0x3FFF0018,
        TimeoutValue = 0x3FFF001A,
        IOProtocol = 0x3FFF001C,
        AllowDma = 0x3FFF001E,
        TerminationCharacterEnabled = 0x3FFF0038,
        DestAccessPrivilege = 0x3FFF0039,
        DestByteOrder = 0x3FFF003A,
        SrcAccessPrivilege = 0x3FFF003C,
        SrcByteOrder = 0x3FFF003D,
        SrcIncrement = 0x3FFF0040,
        DestIncrement = 0x3FFF0041,
        VxiLogicalAddress = 0x3FFF00D5,
        FileAppendEnabled = 0x3FFF0192,
        /// <summary>
        /// 0xBFFF0195 is above int.MaxValue, so the unchecked cast keeps its bit pattern as a
        /// negative int, and without the cast the constant would not compile. The same holds for
        /// every other 0xBFFF member.
        /// </summary>
        TcpipAddress = unchecked((int)0xBFFF0195),
        TcpipHostName = unchecked((int)0xBFFF0196),
        TcpipPort = 0x3FFF0197,
        TcpipDeviceName = unchecked((int)0xBFFF0199),
        TcpipNoDelay = 0x3FFF019A,
        TcpipKeepAlive = 0x3FFF019B,

        JobId = 0x3FFF4006,
        EventType = 0x3FFF4010,
        SignalProcessorStatusId = 0x3FFF4011,
        ReceivedTriggerId = 0x3FFF4012,
        InterruptStatusId = 0x3FFF4023,
        Status = 0x3FFF4025,
        ReturnCount = 0x3FFF4026,
        ReceivedInterruptLevel = 0x3FFF4041,
        UsbReceivedInterruptSize = 0x3FFF41B0,
        UsbReceivedInterruptData = unchecked((int)0xBFFF41B1),
        PxiReceivedInterruptSequence = 0x3FFF4240,
        PxiReceivedInterruptData = 0x3FFF4241
    }
}
