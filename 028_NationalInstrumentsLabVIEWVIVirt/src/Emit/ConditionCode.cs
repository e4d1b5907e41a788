namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit
{
    /// <summary>
    /// codes for compares.
    /// </summary>
    public enum ConditionCode
    {
        /// <summary>
        /// condition code for less than.
        /// </summary>
        LessThan,

        /// <summary>
        /// condition code for greater than.
        /// </summary>
        GreaterThan,

        /// <summary>
        /// condition code for less than or equal to.
        /// </summary>
        LessThanOrEqualTo,

        /// <summary>
        /// condition code for greater than or equal to.
        /// </summary>
        GreaterThanOrEqualTo,

        /// <summary>
        /// condition code for equal to.
        /// </summary>
        EqualTo,

        /// <summary>
        /// condition code for not equal to.
        /// </summary>
        NotEqualTo,
    }
}
