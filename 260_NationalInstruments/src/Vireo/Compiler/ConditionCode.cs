using System;

namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// Condition codes used in Vireo Comparison operations
    /// </summary>
    [Serializable]
    enum ConditionCode
    {
        /// <summary>
        /// Members ending in 0 compare a single operand against zero, as used by Compare0 and
        /// TestAndJump.
        /// </summary>
        LessThan,
        GreaterThan,
        LessThanOrEqualTo,
        GreaterThanOrEqualTo,
        EqualTo,
        NotEqualTo,
        LessThan0,
        GreaterThan0,
        LessThanOrEqualTo0,
        GreaterThanOrEqualTo0,
        EqualTo0,
        NotEqualTo0
    }
}
