namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm
{
    /// <summary>
    /// Comparison conditions used by Branch If Compare
    /// </summary>
    public enum ConditionCode : byte
    {
        // Encoding of conditions requires that the low 3 bits
        // be a mask indicating the comparison and bit 4
        // be used to determine the condition for branching.
        // A condition of "EqualTo" encoded with bit 4 cleared
        // means branch if the two arguments are Unequal while
        // the same condition with bit 4 set means branch if
        // Equal. The program offset is always encoded as the
        // first argument to the command.
        EqualTo = 0,
        NotEqualTo,
        LessThan,
        GreaterThan,
        LessThanOrEqualTo,
        GreaterThanOrEqualTo,

        /// <summary>
        /// A condition is read as value AND EnumMask; for example 0x12 is LessThan with the
        /// branch-if-true bit set.
        /// </summary>
        EnumMask = 0x07,
        /// <summary>
        /// Bit 4, not bit 3, holds the branch flag, leaving bit 3 free between the mask and the
        /// flag.
        /// </summary>
        BranchIfTrueFlag = 0x10
    }
}
