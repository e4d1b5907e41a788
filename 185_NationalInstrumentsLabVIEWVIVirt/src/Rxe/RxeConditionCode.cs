namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe
{
    /// <summary>
    /// The comparison used in an RXE compare or branch command.
    /// </summary>
    /// <threadsafety static="true"/>
    public enum RxeConditionCode
    {
        /// <summary>
        /// Less than
        /// </summary>
        LessThan = 0,

        /// <summary>
        /// Greater than
        /// </summary>
        GreaterThan = 1,

        /// <summary>
        /// Less than or equal to
        /// </summary>
        LessThanOrEqualTo = 2,

        /// <summary>
        /// Greater than or equal to
        /// </summary>
        GreaterThanOrEqualTo = 3,

        /// <summary>
        /// Equal to
        /// </summary>
        EqualTo = 4,

        /// <summary>
        /// Not equal to
        /// </summary>
        NotEqualTo = 5,
    }
}
