namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe
{
    /// <summary>
    /// Enumeration of RxE Op Codes
    /// </summary>
    public enum RxeOpCode
    {
        /// <summary>
        /// Opcode numbers are part of the program format, so adding or reordering values breaks
        /// programs that are already built.
        /// </summary>
        Add = 0x00,
        Subtract = 0x01,
        Negate = 0x02,
        Multiply = 0x03,
        Divide = 0x04,
        Modulo = 0x05,

        And = 0x06,
        Or = 0x07,
        Xor = 0x08,
        Not = 0x09,
        Cmt = 0x0a,

        Lsl = 0x0b,
        Lsr = 0x0c,
        Asl = 0x0d,
        Asr = 0x0e,
        Rotl = 0x0f,
        Rotr = 0x10,

        Compare = 0x11,
        Test = 0x12,
        CmpSet = 0x13,
        TestSet = 0x14,

        Index = 0x15,
        Replace = 0x16,
        ArraySize = 0x17,
        ArrayBuild = 0x18,
        ArraySubset = 0x19,
        ArrayInit = 0x1A,

        /// <summary>
        /// Move and Set keep separate opcodes 0x1b and 0x1c.
        /// </summary>
        Move = 0x1b, // in NXT 2.0 kept Move and Set opcodes would return to one if needed. Done 3/14/08
        Set = 0x1c,

        Flatten = 0x1D,
        Unflatten = 0x1E,

        NumToString = 0x1f,
        StringToNum = 0x20,
        StringCat = 0x21, // Similar to Flatten, except operates on strings.
        StringSubset = 0x22, // Similar to GetArraySubset, except operates on strings.
        /// <summary>
        /// Codes 0x23 and 0x24 are reserved so that later opcodes keep their numbers.
        /// </summary>
        StringToByteArray = 0x23, // A more efficient version of Unflatten for strings, opcode currently missing
        ByteArrayToString = 0x24, // A more efficient version of Flatten for strings, opcode currently missing

        Jump = 0x25,
        BranchCompare = 0x26,
        BranchTest = 0x27,

        SystemCall = 0x28,

        Stop = 0x29,
        FinishClump = 0x2a,
        FinishClumpImmediate = 0x2b,

        Acquire = 0x2C,
        Release = 0x2D,

        SubroutineCall = 0x2E,
        SubroutineReturn = 0x2F,

        SetIn = 0x30,
        SetOut = 0x31,

        GetIn = 0x32,
        GetOut = 0x33,

        Wait = 0x34,

        GetTickCount = 0x35,
        SquareRoot = 0x36,

        /// <summary>
        /// New opcodes go after 0x37 so existing codes stay fixed.
        /// </summary>
        Absolute = 0x37,
    }
}
