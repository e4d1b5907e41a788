namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm
{
    /// <summary>
    /// Supported argument types in the Vivm instruction set. An argument's type determines its
    /// encoding in a Vivm instruction.
    /// </summary>
    public enum ArgType
    {
        /// <summary>
        /// The argument type decides how many bytes the decoder reads, so a wrong type misaligns
        /// every argument that follows.
        /// </summary>
        Integer,            // up to 8 bytes of data
        FloatingPoint32,    // 4 bytes of data
        FloatingPoint64,    // 8 bytes of data
        Object,             // 4 bytes of data representing a memory offset within the VI's global data block
        LocalOffset,        // memory offset relative to the start of the VI's local data block
        GlobalOffset,       // memory offset in 1 or 2 bytes relative to the start of the VI's global data block
        ProgramOffset,      // a 1- or 2-byte relative offset in the VI's code block used to specify a source of control branching
        ClumpIndex,         // a 1-byte index indicating which of a VI's parallel subdiagrams should be woken
        ConditionCode,      // a 1-byte condition code, used by Branch If Compare
        TypeCode,           // 8 bytes of data representing encoding of a LabVIEW type
        /// <summary>
        /// The 0xFF terminator marks the end, so the flattened length is not stored beforehand.
        /// </summary>
        FlattenedData       // flattened data terminated by a special 0xFF byte
    }
}
