/*
 * Numbers the data types from 0, so Unknown is the enum's default value.
 */
namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies a supported data type.
    /// </summary>
    internal enum SupportedSDCDataType
    {
        Unknown = 0,
        Boolean = 1,
        I32 = 2,
        U32 = 3,
        I64 = 4,
        U64 = 5,
        F64 = 6,
        String = 7,
        GUID = 8,
        /// <summary>
        /// Each vector form is its scalar form plus 8. For example, Boolean 1 gives BooleanVector
        /// 9, and GUID 8 gives GUIDVector 16.
        /// </summary>
        BooleanVector = 9,
        I32Vector = 10,
        U32Vector = 11,
        I64Vector = 12,
        U64Vector = 13,
        F64Vector = 14,
        StringVector = 15,
        GUIDVector = 16
    }
}
