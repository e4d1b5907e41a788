/*
 * Names the commands of the Lego virtual machine, each bound to an explicit int code. The codes
 * run without gaps from Add at 0 to Absolute at 0x37, giving 56 members. Because every value is
 * written out, moving a member within the list leaves its code unchanged, but a new member needs
 * its own explicit value so it does not collide with an existing one. The values are discrete
 * codes rather than flags: Subtract | Multiply is 1 | 3 = 3, which is simply Multiply.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe
{
    /// <summary>
    /// Supported Lego virtual machine commands.
    /// </summary>
    /// <threadsafety static="true"/>
    [SuppressMessage("Microsoft.Design", "CA1027", Justification = "These are discrete values, not flags")]
    public enum RxeOpCode
    {
        Add = 0,

        Subtract = 1,

        Negate = 2,

        Multiply = 3,

        Divide = 4,

        Modulo = 5,

        And = 6,

        Or = 7,

        Xor = 8,

        Not = 9,

        /// <summary>
        /// From here the codes are written in hex, and Cmt at 0x0a follows Not at 9 with no gap.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Cmt", Justification = "TODO")]
        Cmt = 0x0a,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Lsl", Justification = "TODO")]
        Lsl = 0x0b,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Lsr", Justification = "TODO")]
        Lsr = 0x0c,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Asl", Justification = "TODO")]
        Asl = 0x0d,

        Asr = 0x0e,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Rotl", Justification = "TODO")]
        Rotl = 0x0f,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Rotr", Justification = "TODO")]
        Rotr = 0x10,

        /// <summary>
        /// RxeConditionCode gives the comparison kinds for RXE compare and branch commands, from
        /// LessThan at 0 to NotEqualTo at 5.
        /// </summary>
        Compare = 0x11,

        Test = 0x12,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Cmp", Justification = "TODO")]
        CmpSet = 0x13,

        TestSet = 0x14,

        Index = 0x15,

        Replace = 0x16,

        ArraySize = 0x17,

        ArrayBuild = 0x18,

        ArraySubset = 0x19,

        ArrayInit = 0x1a,

        Move = 0x1b,

        Set = 0x1c,

        Flatten = 0x1d,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Unflatten", Justification = "TODO")]
        Unflatten = 0x1e,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Num", Justification = "TODO")]
        NumToString = 0x1f,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Num", Justification = "TODO")]
        StringToNum = 0x20,

        StringCat = 0x21,

        StringSubset = 0x22,

        StringToByteArray = 0x23,

        ByteArrayToString = 0x24,

        Jump = 0x25,

        BranchCompare = 0x26,

        BranchTest = 0x27,

        SystemCall = 0x28,

        Stop = 0x29,

        FinishClump = 0x2a,

        FinishClumpImmediate = 0x2b,

        Acquire = 0x2c,

        Release = 0x2d,

        SubroutineCall = 0x2e,

        SubroutineReturn = 0x2f,

        SetIn = 0x30,

        SetOut = 0x31,

        GetIn = 0x32,

        GetOut = 0x33,

        Wait = 0x34,

        GetTickCount = 0x35,

        SquareRoot = 0x36,

        /// <summary>
        /// Absolute at 0x37 is the highest code, so a new opcode would need 0x38 to keep the run
        /// free of gaps.
        /// </summary>
        Absolute = 0x37,
    }
}
