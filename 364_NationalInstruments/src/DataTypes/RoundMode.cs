namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Defines possible rounding modes which can used together with scaling information to
    /// transform a FPType into a numeric type. <remarks>This is equivalent to the LabVIEW
    /// PDA FiFo's "Double >> Timed Signal" block.</remarks>
    /// </summary>
    public enum RoundMode
    {
        /// <summary>
        /// This rounding mode transforms the floating point value according to the following
        /// mathematical rule: 1.1 >> 1
        /// </summary>
        Down = 0,
        /// <summary>
        /// This rounding mode transforms the floating point value according to the following
        /// mathematical rule: 0.5 >> 1, 1.1 >> 1, -0.5 >> 0, -1.1 >> -1
        /// </summary>
        HalfUp = 1,
        /// <summary>
        /// This rounding mode transforms the floating point value according to the following
        /// mathematical rule: 0.5 >> 0, 1.5 >> 2, 2.5 >> 2, 1.1 >> 1
        /// </summary>
        HalfEven = 2,
        /// <summary>
        /// This rounding mode transforms the floating point value according to the following
        /// mathematical rule: 1.1 >> 2
        /// </summary>
        Up = 3,
        /// <summary>
        /// This rounding mode transforms the floating point value according to the following
        /// mathematical rule: 0.5 >> 0, 1.5 >> 1, 2.5 >> 2, 1.1 >> 1, -0.5 >> 0, -1.5 >> -1, -1.1 >> -1
        /// </summary>
        ToZero = 4,
        /// <summary>
        /// This rounding mode transforms the floating point value according to the following
        /// mathematical rule: 0.5 >> 1, 1.5 >> 2, 2.5 >> 3, 1.1 >> 2, -0.5 >> -1, -1.5 >> -2, -1.1 >> -2
        /// </summary>
        AwayFromZero = 5,
        /// <summary>
        /// This rounding mode transforms the floating point value according to the following
        /// mathematical rule: 0.5 >> 1, 1.5 >> 1, 2.5 >> 3 , 1.1 >> 1
        /// </summary>
        ToOdd = 6
    }
}
